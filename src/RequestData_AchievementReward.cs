/*
 * Serializable request with one achievement ID set by the constructor, shaped like
 * RequestData_Achievement.
 */
using System;

[System.Serializable]
public class RequestData_AchievementReward : RequestData_Base
{
	// 進捗を確認するチャレンジミッションのID
	public int achievement_id;

    public RequestData_AchievementReward(int id)
    {
        achievement_id = id;
    }
}
