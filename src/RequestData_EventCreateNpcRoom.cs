using System;

/// <summary>
/// Request that creates an event room against NPCs; unit_formation holds up to 5 triples, so at
/// most 15 values.
/// </summary>
[System.Serializable]
public class RequestData_EventCreateNpcRoom : RequestData_Base
{
	// イベントのID
	public int 		event_id;

	//　選択したステージID
	public int 		select_stage_id;

	// 選択したチームNO
	public int		select_team_no;

	// ユニットの配置情報 3つで1ペアを構成 [X座標,Y座標,ユニットID] ... （最大5ペア）
	public int[]			unit_formation;

	// 消費コスト設定 [0] == skill 5のコスト,   [4] == skill1のコスト
	// 五本目の枠は初期種族
	public int[]			boost_ids;

	//サポートキャラを使うフレンドのユーザーID
	public int help_user_id;

	//サポートフレンドの選択したユニットID
	public int help_unit_id;
}
