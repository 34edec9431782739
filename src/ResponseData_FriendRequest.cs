/*
 * Serializable response returning the updated friend and pending lists, the requested player's
 * data, the friend count and cap, and friend skill data.
 */
using System;

[System.Serializable]
public class ResponseData_FriendRequest : ResponseData_Base
{

	// フレンドデータ
	public Cosmicball.FriendData[] friendData;

	// 申請中のデータ
	public Cosmicball.FriendData[] requestData;

	// 検索でヒットしたプレイヤー
	public Cosmicball.FriendData requestFriendData;

	// フレンド数
	public int friendNum;		// 3

	// フレンド最大数
	public int friendMaxNum;		// 50

	public Cosmicball.SkillData[] friendSkillArray;		// フレンドスキルデータ
}
