using System;

/// <summary>
/// Request that creates a single mode room with the chosen stage, team and unit order.
/// </summary>
[System.Serializable]
public class RequestData_SingleModeCreateRoom : RequestData_Base
{
	// イベントのID
	public int 		event_id;

	//　選択したステージID
	public int 		select_stage_id;

	// 選択したチームNO
	public int		select_team_no;

	// 選択順のユニットID
	public int[]			unit_formation;

	// ブーストID
	public int[]			boost_ids;

	//サポートキャラを使うフレンドのユーザーID
	public int help_user_id;

	//サポートフレンドの選択したユニットID
	public int help_unit_id;

	public RequestData_SingleModeCreateRoom(int eventId, int stageId, int teamNo, int[] formation, int[] boostIds, int helpUserId, int helpUnitId)
	{
		event_id = eventId;
		select_stage_id = stageId;
		select_team_no = teamNo;
		unit_formation = formation;
		boost_ids = boostIds;
		help_user_id = helpUserId;
		help_unit_id = helpUnitId;
	}
}
