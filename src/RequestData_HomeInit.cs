using System;

/// <summary>
/// Request for the home screen; useTeamCache asks the server to reuse team data fetched before.
/// </summary>
[System.Serializable]
public class RequestData_HomeInit : RequestData_Base
{
    // 前回取得したチームデータを使用
    public bool useTeamCache;

    public bool isTrainingTeam;

    // avatar unit condition update/get request
    public int[] conditionRequestUnitIds;
}
