/*
 * Serializable response shaped like ResponseData_FriendDelete, carrying the updated lists, the
 * counts and friend skill data.
 */
using System;

[System.Serializable]
public class ResponseData_FriendDenial : ResponseData_Base
{
	// フレンドデータ
	public Cosmicball.FriendData[] friendData;

	// 申請中のデータ
	public Cosmicball.FriendData[] requestData;

	// フレンド数
	public int friendNum;		// 3

	// フレンド最大数
	public int friendMaxNum;		// 50

	public Cosmicball.SkillData[] friendSkillArray;		// フレンドスキルデータ
}
