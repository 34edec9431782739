/*
 * Serializable response with a regulation flag, a battle ID, the participant entries and a
 * possible helper unit swap.
 */
using System;

[System.Serializable]
public class ResponseData_ColosseumEntryFriendMatch : ResponseData_Base
{
	// 認定戦の制限解除チェック
	public bool regulation_check;

	// 戦闘ID
	public int 							battle_id;
	//参加ユーザーデータ
	public Cosmicball.EntryData[] 		entry_users;

	// ヘルプキャラに編成されているキャラの入替チェック
	public Cosmicball.UnitData helper_change_unit;
}
