/*
 * Serializable response returning the money match list, the match result and the current game
 * money.
 */
using System;


[System.Serializable]
public class ResponseData_ColosseumCloseMoneyMatch : ResponseData_Base
{
	// マネーマッチデータ
	public Cosmicball.MoneyMatchData []	moneyMatchArray;
	// マネーマッチ結果
	public Cosmicball.MoneyMatchResult	matchResult;
	// ゲームマネー
	public int game_money; 
}
