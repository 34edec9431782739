/*
 * Serializable response pairing the helper friend array with friend skill data, and the
 * counterpart to RequestData_FriendGetHelperList.
 */
using System;

[System.Serializable]
public class ResponseData_FriendGetHelperList : ResponseData_Base
{
    // 前回の要求からオーナー一がかわっていれば配列に、オーナー一がかわっていなければnull
	public Cosmicball.FriendData[] friendData;

	public Cosmicball.SkillData[] friendSkillArray;		// フレンドスキルデータ
}
