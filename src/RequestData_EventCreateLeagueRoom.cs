/*
 * Serializable request with no constructor, so callers fill its five int fields directly, and any
 * left unset stay zero.
 */
using System;

[System.Serializable]
public class RequestData_EventCreateLeagueRoom : RequestData_Base
{
	// イベントのID
	public int 		event_id;

	// 選択したチームNO
	public int		select_team_no;

	// どのプレイヤーを選んだか
	public int		target_user_id;

	//サポートキャラを使うフレンドのユーザーID
	public int help_user_id;

	//サポートフレンドの選択したユニットID
	public int help_unit_id;
}
