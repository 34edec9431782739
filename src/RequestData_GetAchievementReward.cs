/*
 * Serializable request with no fields, unlike RequestData_AchievementReward, which carries an ID.
 */
using System;

[System.Serializable]
public class RequestData_GetAchievementReward : RequestData_Base
{

    public RequestData_GetAchievementReward()
    {
    }

}
