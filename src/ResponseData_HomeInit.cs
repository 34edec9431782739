using System;

/// <summary>
/// Response for the home screen carrying mail, missions, teams, units, tutorial and roulette state.
/// </summary>
[System.Serializable]
public class ResponseData_HomeInit : ResponseData_Base
{
    public Cosmicball.UserData		userData;			//プレイヤーデータ
	public Cosmicball.MailBoxData	mailData;			//メール情報
	public Cosmicball.MissionListData	missionData;		//ミッション情報	
	public Cosmicball.StampData stampData;				// スタンプ情報
	public Cosmicball.HomeBannerData[] bannerData;		//補助バナー
	/// <summary>
	/// Count of new notices for the home screen.
	/// </summary>
	public int info_new_num;
	public int latest_news_time;
	public Cosmicball.ShopVMoneyData vmoney_data;		// VMoney情報
	public Cosmicball.GMoneyData gmoney_data;			// GMoney情報
	/// <summary>
	/// Warning flag shown for player-versus-player play.
	/// </summary>
	public bool pvp_warning;							//対人戦2日避けゲットの警告
	public int event_id;		//イベントのID
	public Cosmicball.VoiceData[]	voiceArray;						// ボイスデータ
	public int friend_request_num;			// フレンド申請数
	/// <summary>
	/// ID of the avatar character currently in battle.
	/// </summary>
	public int avatar_unit_id;		// 戦闘中のアバターキャラID番号

	// チーム情報
	public Cosmicball.TeamData[]		teamArray;

	// マネーマッチチーム情報
	public Cosmicball.MoneyMatchTeamInfo teamMoneyMatch;

	// ユニットデータ
	public Cosmicball.UnitData[]		unitArray;	// ユニットID配列

	// スキルデータ
	public Cosmicball.SkillData[] skillArray;		// スキルデータ
	public Cosmicball.SkillParamData[] skillParamArray;		// パラメータUPスキルデータ

	// ユニット合体スペシャル技のコンボ情報データ
	public Cosmicball.UnitSpecialMixCombi[] fusionSpCombiArray;

	// 進化先のユニットデータ
	public Cosmicball.UnitData[] fusionSpUnitArray;

	// ユニット育成レーダー値
	public Cosmicball.RadarChartParam radarChartParam;

	// ユニット限界突破に使用するゴールドの上限値
	public int teamLimitCost;

	// ユニット所属数の上限値
	public int unitLimit;

	// ユニット収容数の拡張値
	public int unitExtendLimit;

	/// <summary>
	/// ID of a battle that has not finished yet, which the client can resign through the single
	/// battle resign request.
	/// </summary>
	public int not_finished_battle_id;	// まだ終わってない戦闘情報

	// avatar unit conditions
	public Cosmicball.UnitConditionUpdateData[] unitCondition;

	// team training updates
	public Cosmicball.TeamTrainingUpdateData[] teamTraining;

	// team menu widget cost
	public Cosmicball.TeamMenuWidgetPayCost teamMenuCost;

	// スキルアイテムデータ
	public Cosmicball.SkillItemData[] skillItems;

	// チュートリアル進行度  
	public int tutorial_step;				// 0: プロローグ	1: バトル終了から開始

	// サブチュートリ
	public int sub_tutorial;		// 0:未起動 / 1:スキルアイテム / 2:タイトルキャラ / 3:ガチャ

	// メニュー開放状況
	public Cosmicball.MenuData menu_data;

	// ゲリラレイド募集時間
	public int guerrillaLeftTime;
	
	
	/*
	 * ここから下はユニット合体前提条件の進化ルーレット情報
	 */

	// 進行状況
	// 0 : スタート時のままガチャで進行していない
	// 1 : 資格はあるが誰も進化させていない(ルーレットを始めていない)
	// 2 : ルーレット進行中
	// 3 : 作ったキャラが不合格
	// 4 : 作ったキャラが合格していれば当たり => 進行状況が4でユニットデータがかえってくれば達成
	public int roulettePhase;
	
	// ルーレット中ユニットの情報
	public Cosmicball.UnitData rouletteUnit;
	
	// ルーレットの結果
	public Cosmicball.UnitMixRouletteResult rouletteResult;
	
	// ルーレットを回し直すコスト
	public int rouletteRetryCost;

	// イベント中かどうか
	public bool event_open;
	
	// 評価データ
	public Cosmicball.HomeRatingData rating_data;
	
	// 音声のvoice_flg情報
	public bool voice_flg;
	
}
