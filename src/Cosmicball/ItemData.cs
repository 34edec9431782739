/*
 * Holds the serializable data records the game client uses for items, skills, serial codes, gacha,
 * clubs, events, training, matches, mail, missions, shops and the world, area and stage map. Most
 * types only hold fields. A few derive values from them: skill equip checks, serial code claim
 * counts, event countdown text, match pool amounts, VIP progress and regulation text. The
 * time-based values compare a stored get_time against a running clock. For SerialCodeGroupData,
 * AreaData and TeamMenuWidgetPayCost, that get_time is stamped by Init or InitTime, so call it as
 * soon as the record arrives.
 */
using UnityEngine;
using System;
using DWLib;

namespace Cosmicball {
	/// <summary>
	/// Base record for anything held in an inventory. SkillItemData, EmblemData, TrainingItemData,
	/// MultiItemData, PresentAttachmentData, MissionRewardData, StampAttachmentData and
	/// ShopGiftBoxItemData all extend it with extra fields.
	/// </summary>
	[Serializable]
	public class ItemData {
		public int item_id;
		public string name;
		public string short_name;
		public int level;
		public int category;
		public int rarity;
		public string description;
		public string resource;
		public int num_max;
		public int num;
		public bool protect;
		public int sell_price;
		public bool isNew;

		/// <summary>
		/// Gives every display string a placeholder literal instead of null, sets resource to empty
		/// and starts level at 1, so UI code can read a fresh instance without null checks.
		/// </summary>
		public ItemData() {
			this.item_id           = 0;
			this.name              = "未設定";
			this.short_name        = "未設定";
			this.level             = 1;
			this.category          = 0;
			this.rarity            = 0;
			this.description       = "未設定";
			this.resource          = string.Empty;
			this.num_max           = 0;
			this.num               = 0;
			this.protect           = false;
			this.sell_price        = 0;
			this.isNew             = false;
		}

		public virtual bool IsProtect {
			get { return protect; }
		}

		public virtual bool IsNew {
			get { return isNew; }
		}

		public virtual bool IsHighRarity {
			get { return rarity >= 0; }
		}
	}

	/// <summary>
	/// Item that installs a unit skill. The cnd_* fields limit which units may equip it, and a
	/// value of 0 in any of them means no limit on that attribute.
	/// </summary>
	[Serializable]
	public class SkillItemData : ItemData {
		public int unit_skill_id;
		public int unit_skill_level;
		public int ability_type;
		public int cnd_species;
		public int cnd_unit_type;
		public int cnd_rarity;
		public int cnd_sex;
		public bool enable_same_ability;
		public bool enable_restore;
		public int restore_cost;
		public bool levelup_material;
		public int get_time;
		/// <summary>
		/// Excluded from serialization, so it is empty after loading until runtime code assigns it.
		/// </summary>
		[NonSerialized]public SkillData install_skill;

		/// <summary>
		/// Runs three gates in order: the unit must be non-null and not a helper, then
		/// CheckCondition, then CheckSameAbility. It is the only entry point that checks for null,
		/// so the two checks assume a real unit when called directly.
		/// </summary>
		public bool IsEquipUnit(UnitData unit) {
			if (unit == null || unit.IsHelper) return false;

			// 装着条件
			if (!CheckCondition(unit)) return false;

			// 同じ特殊能力
			if (!CheckSameAbility(unit)) return false;

			return true;
		}

		/// <summary>
		/// Blocks a duplicate only for a normal skill item that disallows the same ability and
		/// whose unit_skill_id the unit has already learned. Levelup materials always pass.
		/// </summary>
		public bool CheckSameAbility(UnitData unit) {
			if (!levelup_material && !enable_same_ability && unit.IsSkillLearned(unit_skill_id)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true when no enabled condition excludes the unit. The cnd_rarity rule flips
		/// between the two kinds of item.
		/// </summary>
		public bool CheckCondition(UnitData unit) {
			// For a levelup material, cnd_rarity is an upper bound. With cnd_rarity 3, a unit of
			// rarity 4 is rejected (3 < 4) and rarity 2 passes.
			if (levelup_material) {
				if (cnd_rarity > 0 && cnd_rarity < unit.rarity) {
					return false;
				}
			} else {
				// For a normal item, species, unit type and sex must match exactly when set.
				// cnd_rarity is a lower bound here: with cnd_rarity 3, rarity 2 is rejected and
				// rarity 4 passes.
				if (cnd_species > 0 && cnd_species != unit.race) {
					return false;
				}

				if (cnd_unit_type > 0 && cnd_unit_type != unit.job) {
					return false;
				}

				if (cnd_rarity > 0 && cnd_rarity > unit.rarity) {
					return false;
				}

				if (cnd_sex > 0 && cnd_sex != unit.sex) {
					return false;
				}
			}

			return true;
		}
	}

	/// <summary>
	/// Reward entry in a rank result's reward_list that adds the point value at which it is
	/// granted.
	/// </summary>
	[Serializable]
	public class PointRewardItem : ResultItemData {
		public int point;
	}

	[Serializable]
	public class EmblemData : ItemData {
		public int emblem_id;
		public int order_no;
		public string emblem_message;
		public string emblem_resource1;
		public string emblem_resource2;
		public string emblem_resource3;
	}

	/// <summary>
	/// Claim state of one serial code group. The timer is relative to when Init ran, and the count
	/// helpers treat input_count_limit 0 as unlimited.
	/// </summary>
	[Serializable]
	public class SerialCodeGroupData {
		public int serial_code_group_id;
		public string name;
		public int order_no;
		public int input_count_limit;
		public string valid_from;
		public string valid_to;
		public string remain_time_str;
		public int input_count;
		public int time_limit_sec;
		public int get_time;

		/// <summary>
		/// Records the app's uptime in whole seconds as the reference point for TimeLimit. Without
		/// this call, get_time keeps its loaded value and TimeLimit measures from that instead.
		/// </summary>
		public void Init() {
			get_time = (int)Time.realtimeSinceStartup;
		}

		/// <summary>
		/// Seconds left: the limit minus the seconds elapsed since Init. With time_limit_sec 600,
		/// Init at 100 s and a read at 250 s, it returns 450. It is not clamped, so it goes
		/// negative after expiry.
		/// </summary>
		public int TimeLimit {
			get { return time_limit_sec - ((int)Time.realtimeSinceStartup - get_time);}
		}

		/// <summary>
		/// 受け取り済み関連
		/// </summary>
		public bool IsReceived {
			// Always false for an unlimited group. Otherwise it is true once input_count reaches
			// or passes the limit.
			get {
				if (!IsEnableCountLimit) return false;
				return input_count >= input_count_limit;
			}
		}

		public bool IsEnableCountLimit {
			get { return input_count_limit > 0; }
		}

		/// <summary>
		/// True while claims remain. With limit 3, a count of 2 gives 1 &gt; 0, so true; a count of
		/// 3 gives false.
		/// </summary>
		public bool IsEnableInputCount {
			get {
				if (!IsEnableCountLimit) return true;	// 受取制限が無い場合は無条件に true
				return (input_count_limit - input_count) > 0;
			}
		}

		/// <summary>
		/// 受取数表示判定
		/// </summary>
		public bool IsEnableCountView
		{
			// Shows the count only for limited groups that still have claims left. An unlimited
			// group hides it even though enableCount reads 1.
			get { 
				if (!IsEnableCountLimit) return false;
				return this.enableCount > 0;
			}
		}

		/// <summary>
		/// Remaining claims. Unlimited groups report 1, and exhausted groups report 0 rather than a
		/// negative number. With limit 3 and count 1, it returns 2. With count 4,
		/// IsEnableInputCount is false, so it returns 0.
		/// </summary>
		public int enableCount {
			get { 
				// 受取数制限
				if (!IsEnableCountLimit) return 1;
				// 受取済みの場合
				if (!IsEnableInputCount) return 0;

				// 受取数制限の残数
				return input_count_limit - input_count;
			}
		}

		/// <summary>
		/// Exact string comparison against a fixed literal, so any variation in remain_time_str
		/// reads as a timed group.
		/// </summary>
		public bool IsIndefinite {
			get { return remain_time_str == "無期限"; }
		}
	}

	[Serializable]
	public class SerialCodeResult {
		public int input_count;
		public ItemData item;
	}

	[Serializable]
	public class ShopData {
	}

	/// <summary>
	/// Balances kept as three separate fields as received. vmoney_total is stored, not computed
	/// from the other two.
	/// </summary>
	public class VMoneyData {
		public int vmoney_charge;
		public int vmoney_free;
		public int vmoney_total;
	}

	public class GMoneyData {
		public int gmoney_charge;
		public int gmoney_free;
		public int gmoney_total;
	}

	/// <summary>
	/// One gacha schedule. GachaButton holds the price, play counts and limits for each draw
	/// option, and GachaUnit holds the unit pool with a parallel establishment array and a rarity.
	/// </summary>
	[Serializable]
	public class GachaData {
		public class GachaButton {
			public int gacha_id;
			public bool gacha_bonus;
			public int unavailable_reason;
			public int payment_id;
			public ItemData item;
			public int price;
			public int has_num;
			public int play_count_max;
			public int play_count_min;
			public int draw_count;
			public int limit_count_total;
			public int limit_count_daily;
			public int count_total;
			public int count_daily;
			public int play_count;
		}

		public class GachaUnit {
			public UnitData[] unit;
			public int[] establishment;
			public int rarity;
		}

		public int gacha_schedule_id;
		public int gacha_payment_group_id;
		public int order_no;
		public string valid_from;
		public string valid_to;
		public GachaBannerData[] banner_list;
		public int banner_id;
		public string gacha_name;
		public string subject;
		public string body;
		public string resource;
		public LotteryProbability[] lottery_probability;
		public GachaButton[] available_button;
		public GachaUnit available_unit;
	}

	[Serializable]
	public class GachaBannerData {
		public string resource;
		public string text;
		public string market_text;
	}

	[Serializable]
	public class LotteryProbability {
		public int rarity;
		public int percent;
		public string name;
	}

	[Serializable]
	public class GachaResultData {
		public ItemData item;
		public UnitData unit;
	}

	[Serializable]
	public class FriendData : UserData {
		public int friend_user_id;
		public string last_login_datetime;
		public string request_time;
		public string support_time;
		public string friend_code;
		public UnitData[] unit_list;
		public UnitData captain_unit;
		public string club_name;
		public int training_num;
		public int rank;
		public string rank_name;
		public bool supprot_possible;
		public bool is_request_vs;
		public int user_rank;
		public bool support_has_been;
		public bool is_friend;
	}

	/// <summary>
	/// Club shown in matches. emblem_id selects the active entry from emblems.
	/// </summary>
	[Serializable]
	public class ClubData {
		public string name;
		public TeamData team;
		public EmblemData[] emblems;
		public Color32 color;
		public int emblem_id;

		/// <summary>
		/// Reads 0 when no team is attached, so callers can test for 0 instead of checking team for
		/// null.
		/// </summary>
		public int TeamId {
			get { return team != null ? team.team_id : 0; }
		}
		/// <summary>
		/// Linear scan that returns the first emblem whose emblem_id matches, skipping null
		/// entries. It returns null when emblems is null or nothing matches.
		/// </summary>
		public EmblemData CurrentEmblem {
			get {
				if (emblems != null) {
					foreach (EmblemData emblem in emblems) {
						if (emblem == null) continue;
						if (emblem.emblem_id == emblem_id) return emblem;
					}
				}
				return null;
			}
		}
	}

	[Serializable]
	public class EntryData {
		public int user_id;
		public int group_no;
		public ClubData club_data;
		public int battle_count;
		public int win_count;
		public int lose_count;
		public int rating_pt;
		public int rating_id;
	}
	/// <summary>
	/// Input for the versus screen, built from either a pair of entries or a pair of clubs. Each
	/// constructor nulls the other pair, so the reader must check which pair is set.
	/// </summary>
	public class VsScreenData
	{
		public MatchingController.Conduct	conduct;
		[NonSerialized]
		public EntryData					ownEntryData;
		[NonSerialized]
		public EntryData					rivalEntryData;
		[NonSerialized]
		public ClubData						ownClubData;
		[NonSerialized]
		public ClubData						rivalClubData;

		/// <summary>
		/// Entry form. Both club fields stay null, so club details have to come through the
		/// entries' club_data.
		/// </summary>
		public VsScreenData(MatchingController.Conduct con, EntryData own, EntryData rival)
		{
			this.conduct		= con;

			this.ownEntryData	= own;
			this.rivalEntryData	= rival;

			this.ownClubData	= null;
			this.rivalClubData	= null;
		}

		/// <summary>
		/// Club form. Both entry fields stay null, so battle counts and ratings are unavailable on
		/// this path.
		/// </summary>
		public VsScreenData(MatchingController.Conduct con, ClubData own, ClubData rival)
		{
			this.conduct		= con;

			this.ownClubData	= own;
			this.rivalClubData	= rival;

			this.ownEntryData	= null;
			this.rivalEntryData	= null;
		}
	}

	[Serializable]
	public class StoryData {
		public int story_id;
		public string title;
		public string body;
		public string body_ed;
	}

	[Serializable]
	public class StoryCommandData {
		public int command;
		public string param1;
		public string param2;
		public string param3;
		public string text;
	}

	[Serializable]
	public class TalkStoryData {
		public int story_id;
		public int story_type;
		public StoryCommandData[] commands;
	}

	[Serializable]
	public class TrainingItemData : ItemData {
		public int get_time;
	}

	/// <summary>
	/// Arena banner state. The server status code and the remaining time, measured from get_time,
	/// are turned into the banner's notice text.
	/// </summary>
	[Serializable]
	public class ColosseumBannerData {
		public int type;
		public bool isResBanner;
		public string banner;
		public bool isOpen;
		public string message;
		public string webTitle;
		public string openUrl;
		public bool isComingSoon;
		public int eventId;
		public int eventStatus;
		public int eventLeftTimer;
		public int get_time;

		//-----------------------------------------------------------
		public AppDefine.EEventStatus GetEventStatus() {
			// Maps the raw status codes 100, 200, 201 and 300 to enum values. Any other code,
			// including 0, gives None.
			if (this.eventStatus == 100) {
				return AppDefine.EEventStatus.Announce;		// お知らせ(告知中)
			} else if (this.eventStatus == 200) {
				return AppDefine.EEventStatus.Open;			// オープン(開催中)
			} else if (this.eventStatus == 201) {
				return AppDefine.EEventStatus.Interval;		// 休憩中(ランキング集計中)
			} else if (this.eventStatus == 300) {
				return AppDefine.EEventStatus.Close;		// クローズ(終了)
			}
			return AppDefine.EEventStatus.None;				// 開催情報なし
		}

		// 独自知らせ文章がない時はバナータイプに従った文章を付ける
		public string GetMessage() {
			// A server-supplied message always wins. The countdown text is built only when message
			// is null or empty.
			if (!string.IsNullOrEmpty(this.message)) {
				return this.message;
			}

			// Remaining seconds are eventLeftTimer minus the time elapsed since get_time. With
			// eventLeftTimer 3600, get_time 1000 and nowTime 3590, it gives 3600 - 2590 = 1010.
			int leftTime = this.eventLeftTimer - (CMNUtil.nowTime - this.get_time);
			// Any positive remainder under a minute is raised to 60 so the text never shows zero
			// minutes while time is left. Negative values are floored at 0.
			if (0 < leftTime && leftTime < 60) leftTime = 60;
			else if (leftTime <= 0) leftTime = 0;

			// Banner type selects the wording set. Any type other than 0 or 1 gets no text.
			if (this.type == 0) {	// イベントタイプだったら
				return GetEventMessage(leftTime);
			} else if (this.type == 1) {	// レーティングマッチタイプだったら
				return GetRatingMessage(leftTime);
			}
			return null;
		}

		/// <summary>
		/// Picks the day-format text or the hour-and-minute text from the remaining time. Interval
		/// has no case here, so it falls through to null along with None.
		/// </summary>
		private string GetEventMessage(int leftTime)
		{
			switch (GetEventStatus())
			{
				case AppDefine.EEventStatus.None:		// イベントが開催されていない(通常アリーナ)
					return null;
				case AppDefine.EEventStatus.Announce:	// イベント開始まで
					// The strict > sends exactly 86400 seconds to the hour-and-minute text for
					// Announce. The Open case below uses >= and shows it in days instead.
					if (leftTime > 86400) {	// 24時間以上
						return CMNUtil.StrFormat(TextData.GetText(
							"Colosseum", 40800), new string[]{ CMNUtil.StrDay(leftTime) });
					} else {
						// The minute argument is the remainder within the current hour. For 5430
						// seconds, StrHour receives 5430 and StrMinute receives 5430 % 3600 =
						// 1830.
						return CMNUtil.StrFormat(TextData.GetText(
							"Colosseum", 40801), new string[]{
								CMNUtil.StrHour(leftTime, true),
								CMNUtil.StrMinute(leftTime % 3600, true) });
					}
				case AppDefine.EEventStatus.Open:		// 開催中
					if (leftTime >= 86400) {
						return CMNUtil.StrFormat(TextData.GetText(
							"Colosseum", 40802), new string[]{ CMNUtil.StrDay(leftTime) });
					} else {
						return CMNUtil.StrFormat(TextData.GetText(
							"Colosseum", 40803), new string[]{
								CMNUtil.StrHour(leftTime, true),
								CMNUtil.StrMinute(leftTime % 3600, true) });
					}
				case AppDefine.EEventStatus.Close:		// イベント終了
					return TextData.GetText("Colosseum", 40804);
			}
			return null;
		}

		/// <summary>
		/// Same layout as GetEventMessage but with its own text IDs, and it also covers Interval
		/// with its own day and hour texts.
		/// </summary>
		private string GetRatingMessage(int leftTime) {
			switch (GetEventStatus()) {
				case AppDefine.EEventStatus.None:			// 未開催

					return null;
				case AppDefine.EEventStatus.Announce:		// 開催告知
					if (leftTime > 86400) {	// 24時間以上
						return CMNUtil.StrFormat(TextData.GetText(
							"Colosseum", 40810), new string[]{ CMNUtil.StrDay(leftTime) });
					} else {
						return CMNUtil.StrFormat(TextData.GetText(
							"Colosseum", 40811), new string[]{
								CMNUtil.StrHour(leftTime, true),
								CMNUtil.StrMinute(leftTime % 3600, true) });
					}
				case AppDefine.EEventStatus.Interval:		// 開催前 休憩中
					if (leftTime > 86400) {	// 24時間以上
						return CMNUtil.StrFormat(TextData.GetText(
							"Colosseum", 40812), new string[]{ CMNUtil.StrDay(leftTime) });
					} else {
						return CMNUtil.StrFormat(TextData.GetText(
							"Colosseum", 40813), new string[]{
								CMNUtil.StrHour(leftTime, true),
								CMNUtil.StrMinute(leftTime % 3600, true) });
					}
				case AppDefine.EEventStatus.Open:			// 開催中
					if (leftTime >= 86400) {
						return CMNUtil.StrFormat(TextData.GetText(
							"Colosseum", 40814), new string[]{ CMNUtil.StrDay(leftTime) });
					} else {
						return CMNUtil.StrFormat(TextData.GetText(
							"Colosseum", 40815), new string[]{
								CMNUtil.StrHour(leftTime, true),
								CMNUtil.StrMinute(leftTime % 3600, true) });
					}
				case AppDefine.EEventStatus.Close:			// 開催終了
					return TextData.GetText("Colosseum", 40816);
			}
			return null;
		}
	}

	/// <summary>
	/// One training course. A course is active while team_id is positive, and completion is read
	/// from the attached team's CompleteTime.
	/// </summary>
	[Serializable]
	public class TrainingData {
		public int training_id;
		public int order_no;
		public string name;
		public string short_name;
		public string description;
		public int get_money;
		public int cost_type;
		public int cost;
		public string time;
		public int second;
		public int type;
		public string resource;
		public bool isNew;
		public bool locked;
		public int item_id;
		public int item_num;
		public int valid_from;
		public int valid_to;
		public string[] abilityArray;
		public int team_id;
		public string complete_date;
		public int complete_sec;
		/// <summary>
		/// Both references are excluded from serialization and must be assigned after loading.
		/// CompleteTime depends on team being set.
		/// </summary>
		[NonSerialized]public TrainingItemData map_item;
		[NonSerialized]public TeamData team;

		//----------------------------------------------------------------------------------------
		public int CompleteTime {
			get {
				// Reads 0 when team is unassigned. IsCompleted then reports true for any course
				// with team_id > 0, so assign team before asking.
				if (team == null) return 0;
				return team.CompleteTime;
			}
		}

		public bool IsPeriod {
			get { return valid_to > 0; }
		}

		public string Period {
			get {
				// Joins the month-day text and the hour-minute text for valid_to scaled by 60,
				// then appends a fixed suffix. It is only meaningful when IsPeriod is true.
				return CMNUtil.StrDateMD_Local(valid_to * 60) + CMNUtil.StrDateTimeHM_Local(valid_to * 60) + "まで";
			}
		}

		public bool IsTraining {
			get { return team_id > 0; }
		}

		public bool IsCompleted {
			get {
				if (!IsTraining) {
					return false;
				}
				// Complete when the team's remaining time is zero or below. Courses that are not
				// running never count as complete.
				return CompleteTime <= 0;					
			}
		}

		public bool IsEvent {
			get {
				return type == 3;
			}
		}

		public bool IsNew {
			get { return isNew; }
		}
	}

	[Serializable]
	public class TrainingQuickCostData {
		public int time;
		public int cost;

		/// <summary>
		/// Returns the stored cost whatever leftTm is passed in.
		/// </summary>
		public int GetCost(int leftTm) {
			return cost;
		}
	}

	/// <summary>
	/// Costs for team menu actions. get_time records when each copy was stamped, so the newer of
	/// two copies can be chosen.
	/// </summary>
	[Serializable]
	public class TeamMenuWidgetPayCost {
		public int team_extend;
		public int recover;
		public TrainingQuickCostData quick_cost;
		public int team_max_num;

		/// <summary>
		/// Not serialized, so a freshly loaded copy holds 0 until InitTime runs and loses any
		/// comparison against a stamped copy.
		/// </summary>
		[NonSerialized]int get_time;
		public void InitTime() {
			this.get_time = (int)Time.realtimeSinceStartup;
		}

		/// <summary>
		/// Returns whichever argument is non-null if the other is null, otherwise the one with the
		/// larger get_time. A tie returns p2.
		/// </summary>
		static public TeamMenuWidgetPayCost GetNewInfo(TeamMenuWidgetPayCost p1, TeamMenuWidgetPayCost p2) {
			if (p2 == null) return p1;
			if (p1 == null) return p2;

			if (p1.get_time > p2.get_time) return p1;
			return p2;
		}
	}

	[Serializable]
	public class ColosseumData {
		public int colosseum_id;
		public int mode;
		public string name;
		public string short_name;
		public string desc;
		public int valid_from;
		public int valid_to;
		public string regulation_text;
		public string resource;
		public string reward_url;
		public MultiItemData[] reward_data;
		public int rank;
		public string rank_name;
		public int point_next;
		public int reward_point_next;
		public int point;
		public int point_season;
		public int is_top_rank;
		public int place;
		public int season_id;
		public int period_id;
		public int status;
		public RegulationData[] regulation_data;
		public ConfigData config_data;
		public int get_time;


		/// <summary>
		/// valid_to 0 means the arena has no end, so no period is shown.
		/// </summary>
		public bool IsPeriod {
			get { return valid_to > 0; }
		}

		public string Period {
			get {
				// Formats both ends with the same formatter and joins them with a full-width
				// tilde.
				string begin = CMNUtil.StrDateMDTimeHM(valid_from);
				string end = CMNUtil.StrDateMDTimeHM(valid_to);
				return begin + "～" + end;
			}
		}

		public string Regulation {
			get { return RegulationData.GetText(regulation_data); }
		}
	}

	[Serializable]
	public class MoneyMatchData {
		public int stage_id;
		public string name;
		public int owner_num;
		public int team_id;
		public int valid_from;
		public int valid_to;
		public int open_money;
		public int challenge_money;
		public string regulation_text;
		public int all_match_num;
		public RegulationData[] regulation_data;
		public ConfigData config_data;
		public int left_money;
		public int get_money;
		public int done_match_num;
		public bool enable_open;

		public string Regulation {
			get { return RegulationData.GetText(regulation_data); }
		}
	}

	[Serializable]
	public class MoneyMatchResult {
		public int stage_id;
		public int team_id;
		public int open_money;
		public int left_pool_money;
		public int get_money;
		public int win_num;
		public int lose_num;

		/// <summary>
		/// Pool amount shown after match idx. It steps linearly from open_money at idx 0 to
		/// left_pool_money after the last of win_num + lose_num matches.
		/// </summary>
		public int GetLeftPoolMoney(int idx) {
			int miss_money = open_money - left_pool_money;
			// With no matches played, it returns the final pool directly and avoids dividing by
			// zero.
			if (win_num + lose_num <= 0) return left_pool_money;
			// Integer arithmetic truncates. With open 1000, left 400 and 3 matches, the loss is
			// 600, so idx 1 gives 800, idx 2 gives 600 and idx 3 gives 400. A large miss_money
			// times idx can overflow int.
			return open_money - (miss_money * idx / (win_num + lose_num));
		}
	}

	[Serializable]
	public class BattleLogData {
		public string op_user_name;
		public string battle_start_time;
		public int room_type;
		public int result;
		public UnitData[] my_unit_array;
		public UnitData[] op_unit_array;

		public string Date {
			get {
				string format = "yyyy-MM-dd HH:mm:ss";
				// The start time must match the exact pattern or ParseExact throws. A null format
				// provider means the current culture is used.
				return System.DateTime.ParseExact(this.battle_start_time, format, null).ToString("yyyy/MM/dd HH:mm");
			}
		}
	}

	[Serializable]
	public class ShadowEventInitData {
		public int event_id;
		public int event_type;
		public string resource_html;
		public string valid_from;
		public string valid_to;
		public int current_point;
		public int ranking_position;
		public int next_reward_point;
		public ItemData next_reward_data;
		public int regulation_stage_id;
		public RegulationData[] regulation_data;
		public SoulEventInitData soul_data;
		public LeagueEventInitData league_data;

		public string Regulation {
			get { return RegulationData.GetText(regulation_data); }
		}
	}

	[Serializable]
	public class SoulEventInitData {
		public int ticket_item_id;
		public int have_ticket_num;
		public int[] ticket_num_list;
		public SoulEventStageData[] stage_list;
		public ShopStoreProduct[] shop_item_list;
	}

	[Serializable]
	public class SoulEventStageData {
		public int difficulty;
		public int condition;
		public string text;
	}

	[Serializable]
	public class LeagueEventInitData {
		public string banner_resource;
		public string league_rank;
		public int left_win_count;
		public bool is_top_league;
		public string finish_current;
		public string start_next;
		public string display_start_next;
		public LeagueEventTeamData[] rival_list;
	}

	[Serializable]
	public class LeagueEventTeamData : TeamData {
		public string team_name;
		public EmblemData emblem;
		public int result;
	}

	[Serializable]
	public class ResultAfterUnitData : UnitData {
		public int[] process_exp_from;
		public int[] process_exp_to;
	}

	[Serializable]
	public class ResultRankData {
		public int	current_rank;
		public string	current_rank_name;
		public int	current_point;
		public int	current_point_total;
		public int	before_rank;
		public string	before_rank_name;
		public int	before_point;
		public int	before_point_total;
		public PointRewardItem[] reward_list;
	}

	[Serializable]
	public class ResultUserLevelData : LevelData {
		public int[] process_exp_from;
		public int[] process_exp_to;
		public bool is_friend_frame;
		public int before_friend_num;
		public int after_friend_num;
	}

	[Serializable]
	public class UserVipData {
		public int	level;
		public int	value;
		public int	from_value;
		public int	next_value;

		/// <summary>
		/// Progress fraction between the current and next VIP level. With from 100, next 300 and
		/// value 250, it gives 150 / 200 = 0.75. It returns 0 when there is no progress or the
		/// range is empty, and it is not capped at 1.
		/// </summary>
		public float	GetValue() {
			if (this.value - this.from_value <= 0 || this.next_value - this.from_value <= 0) return 0;
			return (float)(this.value - this.from_value) / (float)(this.next_value - this.from_value);
		}
	}

	[Serializable]
	public class VipData
	{
		public int level;
		public string text;
	}
	
	[Serializable]
	public class VoiceData {
		public int voice_id;
		public int voice_group_id;
		public int voice_type;
		public int wait_time;
		public string resource;
		public string word;
	}

	[Serializable]
	public class RatingRankData
	{
		public int rank;
		public string name;
		public int point_from;
		public int point_to;
	}

	[Serializable]
	public class BoostData
	{
		public int boost_id;				// イベントID
		public string name;					// イベント名
		public string description;			// イベント説明
		public string resource;				// バナーhtml
		public ItemData cost_item;			// 消費アイテム
	}

	[Serializable]
	public class MultiItemData : ItemData
	{
		public UnitData unit_data;
		public EmblemData emblem_data;
	}
	
	[Serializable]
	public class MenuData
	{
		public int request_num;
		public bool free_gacha;
		public string[] banner_data;
	}

	[Serializable]
	public class RadarChartParam {
		public int max_hp;
		public int max_str;
		public int max_vit;
		public int max_agi;
		public int max_dex;
	}

	[Serializable]
	public class RouletteSelectedSkill {
		public int ability_id;
		public int ability_level;
		public RouletteSelectedSkill(int id, int level) {
			this.ability_id = id;
			this.ability_level = level;
		}
	}

	[Serializable]
	public class UnitMixRouletteInfo {
		/// <summary>
		/// Result codes run Fail = 0 through UltimateSuccess = 4, matching the integer stored in
		/// result.
		/// </summary>
		public enum ERouletteResultIdx {
			Fail = 0,
			Success,
			GreatSuccess,
			SuperSuccess,
			UltimateSuccess,
		}
		public int result;
		public int[] rate;
	}

	[Serializable]
	public class UnitMixRouletteResult {
		public UnitMixRouletteInfo fusionRoulette;
		public UnitMixRouletteInfo plusRoulette;
		public UnitMixRouletteInfo abilityRoulette;
		public SkillData newAbility;
		public SkillData[] installAbilities;
	}

	[Serializable]
	public class UnitSpecialMixCombi {
		public int base_id;
		public int material_id;
		public int result_id;
		public int roulette_cost;
		public int try_num;
	}

	[Serializable]
	public class MenuWidgetButton {
		[DisplayName("遷移したいシーン名")]
		public string	change_scene;
	}

	[Serializable]
	public class GachaPrize
	{
		public UnitData[] prizeUnitArray;
		public int main_frame;
		public int pre_effect;
		public int post_effect;
	}
	
	[Serializable]
	public class MailBoxData {
		public int mailbox_id;
		public int page;
		public int page_max;
		public int mail_num;
		public MailData[] mail_list;
		public int unit_num;
		public int unit_limit;
		public bool exist_new_mail;
	}

	[Serializable]
	public class MailData {
		public int mail_id;
		public int mail_type;
		public int sender_id;
		public int read_type;
		public string sender_name;
		public string subject;
		public string body;
		public string warning;
		public PresentAttachmentData[] attachment;
		public string sent_date;
	}

	[Serializable]
	public class PresentAttachmentData : ItemData {
		public int mail_id;
		public int has_num;
		public UnitData unit_data;
		public EmblemData emblem_data;
	}

	[Serializable]
	public class MissionListData {
		public MissionData[] daily;		// 本日中にこなさなければならないミッション
		public MissionData[] nowPlay;   // 進行中のミッション
		public MissionData[] receipt;	// 達成してて、報酬が受け取れるミッション
		public MissionData[] finish;	// 達成済のミッション
	}

	[Serializable]
	public class MissionData {
		public int mission_id;
		public string mission_title;
		public string mission_text;
		public int mission_status_id;
		public MissionStatusData mission_status_data;		// クリア状況データ
		public MissionRewardData[] reward_data;				// 報酬データ配列
		public string external_id;							// 外部リーチ
	}

	[Serializable]
	public class MissionStatusData {
		public int mission_value;			// プレイ回数
		public int mission_target_value;	// 目標値
	}
	
	[Serializable]
	public class MissionRewardData : ItemData
	{
		public UnitData unit_data;
		public EmblemData emblem_data;
	}

	[Serializable]
	public class StampData
	{
		public int stamp_id;
		public int rare_resources;
		public StampAttachmentData[] attachment;

		/// <summary>
		/// Reports 0 when attachment is null, so callers can loop on the count without a null
		/// check.
		/// </summary>
		public int ItemCount {
			get { return this.attachment != null ? this.attachment.Length : 0; }
		}
	}
	
	[Serializable]
	public class StampAttachmentData : ItemData
	{
		public int status;
		public UnitData	unitData;
		public EmblemData	emblemData;
	}

	[Serializable]
	public class HomeBannerData
	{
		public int event_id;
		public string resource;
		public string scene_name;
		public string menu_id;
	}

	[Serializable]
	public class HomeRatingData
	{
		public string name;
		public int status;
		public string valid_from;
		public string valid_to;
		public string scene_name;
		public string menu_id;
	}

	[Serializable]
	public class HomeEventData : HomeBannerData
	{
		public string name;
		public int status;
		public string valid_from;
		public string valid_to;
		public int time_left;
		public int event_type;
		public string event_type_name;
	}

	public class ShopStoreProduct
	{
		public string product_id;
		public int shop_product_id;
		public int shop_schedule_id;
		public int shop_payment_id;
		public int item_id;
		public int item_category;
		public int item_num_max;
		public int rarity;
		public int num;
		public int bonus_num;
		public int bonus_vip;
		public int possession;
		public string title;
		public string confirm_text;
		public string limit_text;
		public string valid_to;
		public string bonus_text;
		public string resource_goods;
		public int price;
		public string resource_cost;
		public string cost_name;
		public int has_num;
		public int cost_item_category;
		public SkillItemData skill_item;
		public int unavailable_reason;
		public int vip_level;
	}
	
	public class ShopStoneItem
	{
		public int shop_goods_id;
		public int item_id;
		public int price;
		public string title;
		public string limit_text;
		public string bonus_text;
		public string resource;
	}
	
	public class ShopVMoneyData
	{
		public int vmoney_charge;
		public int vmoney_free;
		public int vmoney_total;
	}

	public class ShopGiftBoxData
	{
		public int shop_product_id;
		public int shop_schedule_id;
		public int shop_payment_id;
		public int buy_num;
		public string effect_days;
		public int effect_dates;
		public int price;
		public string resource_cost;
		public string cost_name;
		public int has_num;
		public int cost_item_category;
		public int unavailable_reason;
		public ShopGiftBoxItemData[] items;
	}

	public class ShopGiftBoxItemData : ItemData
	{
		public UnitData unit_data;
		public EmblemData emblem_data;
	}

	/// <summary>
	/// World kinds for world_type. Only the event kind has a helper property.
	/// </summary>
	[Serializable]
	public class WorldData {
		public const int WORLD_STORY = 1;		// 冒険世界
		public const int WORLD_EVENT = 2;		// イベント(降臨クエスト)世界
		public const int WORLD_TECHNICAL = 3;	// 特訓世界

		public int world_id;
		public int world_type;
		public MapData[] map_list;

		public bool IsEvent {
			get { return this.world_type == WORLD_EVENT; }
		}
	}

	[Serializable]
	public class MapData {
		public int map_id;
		public string name;
		public int difficulty_type;
		public AreaData[] area_list;
		public LastActionHistoryData user_last_action_data;
		public int last_area_id;
		public int last_stage_id;
	}

	[Serializable]
	public class AreaData {
		public int area_id;
		public string name;
		public string valid_from;
		public string valid_to;
		public StageData[] stage_list;
		public bool is_unlock;
		public bool is_new;
		public bool mission_complete;
		public string resource_html;
		public int get_time;

		/// <summary>
		/// Stamps the uptime in seconds into get_time. TimeLimit below reads the device clock
		/// instead and does not use this value.
		/// </summary>
		public void Init() {
			get_time = (int)Time.realtimeSinceStartup;
		}

		/// <summary>
		/// Seconds until valid_to by the device clock at read time. DateTime.Parse
		/// throws on an empty valid_to, so check IsPeriod first.
		/// </summary>
		public int TimeLimit {
			get {
				var now = DateTime.Now;
				var timeLimit = DateTime.Parse(valid_to);
				return (int)(timeLimit - now).TotalSeconds;
			}
		}

		public string Number(int subID = 0) {
			// Area label from area_id offset by subID. With area_id 12 and subID 10, the number
			// shown is 2. A subID larger than area_id gives a negative number.
			return string.Format("エリア{0:D}", area_id - subID);
		}

		public string Name {
			get { return this.name; }
		}
		
		public bool IsPeriod {
			get { return valid_to != string.Empty; }
		}

		public string Resource {
			// Asset name padded to at least four digits. Area 7 gives planet0007, and area 12345
			// keeps all five digits.
			get { return string.Format("planet{0:D4}", area_id); }
		}

		public bool IsUnLocked {
			get { return is_unlock; }
		}
		
		/// <summary>
		/// Linear search that returns the first stage with the given id, skipping null entries, or
		/// null if none matches. stage_list must be non-null, since foreach over null throws.
		/// </summary>
		public StageData GetStage(int stage_id) {
			foreach (StageData stage in stage_list) {
				if (stage == null)
					continue;
				
				if (stage.stage_id == stage_id)
					return stage;
			}
			
			return null;
		}
	}

	[Serializable]
	public class StageData {
		public int area_id;
		public int stage_id;
		public int story_id;
		public int get_exp;
		public int type;
		public int need_stamina;
		public string name;
		public bool is_unlock;
		public bool is_new;
		public bool clear_flg;
		public bool is_story;
		public bool is_get_first_reward;
		public RegulationData[] regulation_data;
		public ConfigData config_data;
		public ItemData[] first_reward_list;
		public ItemData[] reward_list;
		public ActionHistoryData action_data;
		public StageMissionData stage_mission_data;
		public int sync_level;
		public ClubData npc_team_data;
	
		public string Number {
			// Label built as area-stage after a fixed prefix. Area 3, stage 5 gives 3-5.
			get { return string.Format("ステージ{0:D}-{1:D}", area_id, stage_id); }
		}
		
		public string Name {
			get { return this.name; }
		}
		
		public bool IsUnLocked {
			get { return is_unlock; }
		}
		
		public bool IsNew {
			get { return is_new; }
		}
		
		public bool IsCleared {
			get { return clear_flg; }
		}

		public string Regulation {
			get { return RegulationData.GetText(regulation_data); }
		}
	}

	[Serializable]
	public class RegulationData {
		public int regulation_id;
		public int seq;
		public int order;
		public int type;
		public int param1;
		public int param2;
		public int param3;
		public int param4;
		public int param5;
		public string text;

		/// <summary>
		/// Builds regulation text for display. An empty or null array yields one fallback text.
		/// Otherwise each entry's text goes through the same template and is followed by a newline,
		/// so the result ends with a newline.
		/// </summary>
		public static string GetText(RegulationData[] regulation_data) {
			string	text = string.Empty;
			if (regulation_data == null || regulation_data.Length == 0) {
				return TextData.GetText("SingleMode", 90605);
			}
			for (int i = 0; i < regulation_data.Length; i ++) {
				// Every element must be non-null because its text is read directly. Two entries
				// produce two template lines.
				text += CMNUtil.StrFormat(TextData.GetText("Colosseum", 40501), new string[] { regulation_data[i].text } );
				text += "\n";
			}
			return text;
		}
	}

	[Serializable]
	public class ConfigData {
		public int input_limit_time;
		public int pass_limit_num;
		public int shot_power_base;
		public int battle_start_point;
		public int battle_close_point;
		public int fs_point_max;
		public int fs_point_min;
		public int fs_point_start_first;
		public int fs_point_start_last;
		public int turn_max;
	}

	[Serializable]
	public class RewardData {
	}

	[Serializable]
	public class ActionHistoryData {
		public bool clear_flg;
		public int action_num;
		public int win_num;
		public int lose_num;
		public int retire_num;
	}
	
	[Serializable]
	public class LastActionHistoryData {
		public int world_id;
		public int map_id;
		public int area_id;
		public int stage_id;
		public string modified;
	}
}
