/*
 * Serializable response that holds only the mission list data.
 */
using System;

[System.Serializable]
public class ResponseData_GetAchievement : ResponseData_Base
{
	public Cosmicball.MissionListData achievement_list;
}
