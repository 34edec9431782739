/*
 * Serializable response reporting the successfully received mails, the refreshed mailbox, VMoney
 * and user data, newly owned units and skill items, skill tables and the mission list.
 */
using System;

[System.Serializable]
public class ResponseData_HomeReceivePresent : ResponseData_Base
{
	public Cosmicball.MailData[]	mail_list_success;			// 受取に成功したメール一覧
	public Cosmicball.MailBoxData	mailData;					// メール情報
	public Cosmicball.ShopVMoneyData vmoney_data;				// VMoney情報
	public Cosmicball.UserData		userData;					//プレイヤーデータ
	public Cosmicball.UnitData[]	addUnitArray;				// 新規所持ユニット
	public Cosmicball.SkillData[] skillArray;					// スキルデータ
	public Cosmicball.SkillParamData[] skillParamArray;			// パラメータUPスキルデータ
	public Cosmicball.SkillItemData[] addSkillItemArray;		// 新規所持スキルアイテム
	public Cosmicball.MissionListData achievement_list;			// チャレンジミッションリスト
}
