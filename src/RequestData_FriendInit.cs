using System;

/// <summary>
/// Request for the friend screen; useTeamCache asks the server to reuse team data fetched before.
/// </summary>
[System.Serializable]
public class RequestData_FriendInit : RequestData_Base
{
	// 前回取得したチームデータを使用
	public bool useTeamCache;

	public bool isTrainingTeam;

	// avatar unit condition update/get request
	public int[] conditionRequestUnitIds;
}
