/*
 * Serializable response combining the regulation flag and restricted IDs with the open result,
 * game money, match list and any helper unit swap.
 */
using System;

[System.Serializable]
public class ResponseData_ColosseumOpenMoneyMatch : ResponseData_Base
{
	// 認定戦の制限解除チェック
	public bool regulation_check;
	// バトルタイプの 1 以外が制限される
	public int[] regulation_ids;
	// 開催成功
	public bool open_result;
	// ゲームマネー
	public int game_money;
	// マネーマッチデータ
	public Cosmicball.MoneyMatchData [] moneyMatchArray;
	// ヘルプキャラに編成されているキャラの入替チェック
	public Cosmicball.UnitData helper_change_unit;
}
