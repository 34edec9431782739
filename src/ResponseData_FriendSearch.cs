/*
 * Serializable response with one found player and the friend skill data.
 */
using System;

[System.Serializable]
public class ResponseData_FriendSearch : ResponseData_Base
{

	// フレンドデータ
	public Cosmicball.FriendData seachFriend;

	public Cosmicball.SkillData[] friendSkillArray;		// フレンドスキルデータ

}
