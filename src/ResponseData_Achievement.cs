/*
 * Serializable response bundling mission progress, the mission list and mailbox data into one
 * reply.
 */
using System;

[System.Serializable]
public class ResponseData_Achievement : ResponseData_Base
{
	// チャレンジミッションの進捗データ
	public Cosmicball.MissionData achievement_data;

	//取得している一覧
	public Cosmicball.MissionListData achievement_list;

	public Cosmicball.MailBoxData mailData;

}
