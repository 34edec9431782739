/*
 * Serializable response with a regulation flag, a battle ID, the entries, a stamina shortage flag
 * and a helper swap check.
 */
using System;

[System.Serializable]
public class ResponseData_EventCreateShadowRoom : ResponseData_Base 
{

	public bool 	regulation_check;

	// 戦闘ID
	public int battle_id;

	//参加ユーザーデータ
	public Cosmicball.EntryData[] entry_users;
	
	//スタミナ不足のフラグ
	public bool stamina_shortage;

	// ヘルプキャラに編成されているキャラの入替チェック
	public Cosmicball.UnitData helper_change_unit;

}
