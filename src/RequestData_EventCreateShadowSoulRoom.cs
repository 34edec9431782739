/*
 * Serializable request with no constructor, so callers assign the event, team, difficulty, ticket
 * count and helper fields directly, and unset ints stay zero.
 */
using System;

[System.Serializable]
public class RequestData_EventCreateShadowSoulRoom : RequestData_Base
{
	// イベントのID
	public int 		event_id;
	
	// 選択したチームNO
	public int		select_team_no;
	
	//　選択したシャドウソウルの難易度
	public int 		difficulty;
	
	//　選択した冒険チケットの使用数
	public int 		ticket_num;
	
	//サポートキャラを使うフレンドのユーザーID
	public int help_user_id;
	
	//サポートフレンドの選択したユニットID
	public int help_unit_id;
}
