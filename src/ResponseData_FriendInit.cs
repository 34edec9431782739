using System;

/// <summary>
/// Response for the friend screen carrying friends, pending requests, team, unit and skill data.
/// </summary>
[System.Serializable]
public class ResponseData_FriendInit : ResponseData_Base
{

	// フレンドデータ
	public Cosmicball.FriendData[] friendData;

	// 申請中のデータ
	public Cosmicball.FriendData[] requestData;

	// フレンド数
	public int friendNum;		// 3

	// フレンド最大数
	public int friendMaxNum;		// 50

	// フレンド申請を駆使する際の固定プレイヤーID
	public string friendID;

	// フレンド申請数の上限
	public int friendLimitMax;

	// プレイヤーデータ
	public Cosmicball.UserData userData;	
	/// <summary>
	/// VMoney information sent with the friend screen.
	/// </summary>
	public Cosmicball.ShopVMoneyData vmoney_data;		// VMoney情報

	//マッチング中のフレンド戦があればTrue
	public bool 	friendMatchFlag;

	// 戦闘中のアバターキャラIDs
	public int avatar_unit_id;

	// avatar unit conditions
	public Cosmicball.UnitConditionUpdateData[] unitCondition;

	// team training updates
	public Cosmicball.TeamTrainingUpdateData[] teamTraining;

	// team menu widget cost
	public Cosmicball.TeamMenuWidgetPayCost teamMenuCost;

	// チーム情報
	public Cosmicball.TeamData[]		teamArray;

	// マネーマッチチーム情報
    public Cosmicball.MoneyMatchTeamInfo teamMoneyMatch;

	// ユニットデータ
	public Cosmicball.UnitData[]		unitArray;	// ユニットID配列
	

	// スキルデータ
	public Cosmicball.SkillData[] skillArray;
	public Cosmicball.SkillData[] friendSkillArray;		// フレンドスキルデータ
	public Cosmicball.SkillParamData[] skillParamArray;		// パラメータUPスキルデータ

	// ユニット合体スペシャル技のコンボ情報データ
	public Cosmicball.UnitSpecialMixCombi[] fusionSpCombiArray;

	// 進化先のユニットデータ
	public Cosmicball.UnitData[] fusionSpUnitArray;

	// ユニット限界突破に使用するゴールドの上限値
	public int teamLimitCost;

	// ユニット所属数の上限値
	public int unitLimit;

	// スキルアイテムデータ
	public Cosmicball.SkillItemData[] skillItems;

	// ユニット収容数の拡張値
	public int unitExtendLimit;
}
