/*
 * Serializable request pairing a stage ID with a team number, which the constructor takes in that
 * order, stage first.
 */
using System;

[System.Serializable]
public class RequestData_ColosseumCloseMoneyMatch : RequestData_Base
{

	// 選択したステージID
	public int select_stage_id;
	// 出撃させるチームオーダー
	public int select_team_no;

    public RequestData_ColosseumCloseMoneyMatch(int stage, int team)
    {
        select_stage_id = stage;
        select_team_no = team;
    }
}
