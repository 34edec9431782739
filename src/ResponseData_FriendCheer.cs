/*
 * Serializable response returning refreshed friend lists and counts, the recovery time shortened
 * in total and per friend, and user, VMoney and earlier stamina data.
 */
using System;

[System.Serializable]
public class ResponseData_FriendCheer : ResponseData_Base
{
	// フレンドデータ
	public Cosmicball.FriendData[] friendData;

	// 申請中のデータ
	public Cosmicball.FriendData[] requestData;

	// 回復時間に加算された時間（応援した回数分）
	public int shortenSecTotal;

	// 回復時間に加算された時間（1フレンドあたり）
	public int shortenSec;

	// フレンド数
	public int friendNum;		// 3

	// フレンド最大数
	public int friendMaxNum;		// 50

	public Cosmicball.SkillData[] friendSkillArray;		// フレンドスキルデータ

	// プレイヤーデータ
	public Cosmicball.UserData userData;	
	public Cosmicball.ShopVMoneyData vmoney_data;		// VMoney情報
	/// <summary>
	/// This holds the stamina state sitting beside the updated userData, and it has no comment of
	/// its own.
	/// </summary>
	public Cosmicball.StaminaData stamina_before;
}
