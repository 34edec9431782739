/*
 * Serializable response returning the full friend and pending lists, the newly added friend, the
 * friend count and cap, and friend skill data.
 */
using System;

[System.Serializable]
public class ResponseData_FriendApproval : ResponseData_Base
{
	// フレンドデータ
	public Cosmicball.FriendData[] friendData;

	// 申請中のデータ
	public Cosmicball.FriendData[] requestData;

	// 今回新規で追加されたフレンド
	public Cosmicball.FriendData newFriendData;

	// フレンド数
	public int friendNum;		// 3

	// フレンド最大数
	public int friendMaxNum;		// 50

	public Cosmicball.SkillData[] friendSkillArray;		// フレンドスキルデータ
}
