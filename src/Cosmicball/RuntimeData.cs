/*
 * Keeps session-wide values in static fields behind static properties, so every scene reads and
 * writes the same state for the life of the process. Several setters (user name, currencies,
 * stamina and level) also push the new value to a CaptionWidget or UserInfoWidget found through
 * WidgetEngine, and only store it when no such widget exists. Battle counters are arrays and lists
 * that ResetBattleRuntimeData recreates. Team and skill caches are public dictionaries that
 * ClearCacheTeamData sets back to null. Sub-tutorial progress is a bitmask read with
 * IsSubTutorialView and extended with SubTutorialViewEnd.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Cosmicball
{
	public class RuntimeData {
		//ユーザーID
		static uint m_UserId = 0;
		public static uint UserId
		{
			get
			{
				return m_UserId;
			}
			set
			{
				m_UserId = value;
			}
		}

		//ユーザー名
		static string m_UserName = string.Empty;
		public static string UserName
		{
			get
			{
				return m_UserName;
			}
			set
			{
				// Null is stored as an empty string, so UserName never returns null and the
				// caption never receives null from here.
				m_UserName = value ?? string.Empty;

				// The widget is looked up on every assignment. When it is absent, only the stored
				// value changes, and this class does not update the widget later.
				CaptionWidget captionWidget = WidgetEngine.GetWidget<CaptionWidget>();
				if (captionWidget != null)
				{
					captionWidget.ClubName = m_UserName;
				}
			}
		}

		//-------------------------------
		//認証トークン
		static string m_AuthToken = string.Empty;
		public static string AuthToken
		{
			get
			{
				return m_AuthToken;
			}
			set
			{
				m_AuthToken = value;
			}
		}

		//-------------------------------
		static bool m_VoiceFlag = false;
		public static bool VoiceFlag
		{
			get
			{
				return m_VoiceFlag;
			}
			set
			{
				m_VoiceFlag = value;
			}
		}

		//-------------------------------
		//ゲーム通貨
		static int m_GameMoney = 0;
		public static int GameMoney
		{
			get
			{
				return m_GameMoney;
			}
			set
			{
				// This follows the same pattern as RealMoney and ExchangeMoney: store the value,
				// then mirror it to UserInfoWidget if one is found. There is no range check, so
				// negative values are kept.
				m_GameMoney = value;

				UserInfoWidget widget = WidgetEngine.GetWidget<UserInfoWidget>();
				if (widget != null)
				{
					widget.GameMoney = m_GameMoney;
				}
			}
		}

		//*結集石
		static int m_RealMoney = 0;
		public static int RealMoney
		{
			get
			{
				return m_RealMoney;
			}
			set
			{
				m_RealMoney = value;

				UserInfoWidget widget = WidgetEngine.GetWidget<UserInfoWidget>();
				if (widget != null)
				{
					widget.RealMoney = m_RealMoney;
				}
			}
		}
		/// <summary>
		/// Returns true when value exceeds the stored balance; for example, with a balance of 100,
		/// a value of 150 gives true and a value of 100 gives false.
		/// </summary>
		public static bool CheckRealMoney(int value)
		{
			return value > m_RealMoney;
		}

		//-------------------------------
		// 交換ポインがProfile上にないのでMessageResourceにて取得した際にはこちらにセット
		static int m_ExchangeMoney = 0;
		public static int ExchangeMoney
		{
			get
			{
				return m_ExchangeMoney;
			}
			set
			{
				m_ExchangeMoney = value;

				UserInfoWidget widget = WidgetEngine.GetWidget<UserInfoWidget>();
				if (widget != null)
				{
					widget.ExchangeMoney = m_ExchangeMoney;
				}
			}
		}

		//-------------------------------
		static StaminaData m_StaminaData = new StaminaData();
		public static StaminaData Stamina
		{
			get
			{
				return m_StaminaData;
			}
			set
			{
				// The reference is stored as given, so later changes to the passed StaminaData
				// object are visible through Stamina.
				m_StaminaData = value;
				CaptionWidget captionWidget = WidgetEngine.GetWidget<CaptionWidget>();
				if (captionWidget != null)
				{
					captionWidget.Stamina = m_StaminaData;
				}
			}
		}

		//-------------------------------
		static LevelData m_LevelData = new LevelData();
		public static LevelData Level
		{
			get
			{
				return m_LevelData;
			}
			set
			{
				m_LevelData = value;
				CaptionWidget captionWidget = WidgetEngine.GetWidget<CaptionWidget>();
				if (captionWidget != null)
				{
					captionWidget.Level = m_LevelData;
				}
			}
		}

		static int m_PlayGachaID = 0;
		public static int PlayGachaID
		{
			get
			{
				return m_PlayGachaID;
			}
			set
			{
				m_PlayGachaID = value;
			}
		}

		//-------------------------------
		static int m_PlayGachaButtonID = 0;
		public static int PlayGachaButtonID
		{
			get
			{
				return m_PlayGachaButtonID;
			}
			set
			{
				m_PlayGachaButtonID = value;
			}
		}


		#region stamp
		static bool m_StampLook = false;
		public static bool StampLook
		{
			get
			{
				return m_StampLook;
			}
			set
			{
				m_StampLook = value;
			}
		}

		#endregion

		#region Unit

		static int m_UnitFilter = 0;
		public static int UnitFilter
		{
			get
			{
				return m_UnitFilter;
			}
			set
			{
				m_UnitFilter = value;
			}
		}

		static int m_UnitLimitBreakFilter = 0;
		public static int UnitLimitBreakFilter
		{
			get
			{
				return m_UnitLimitBreakFilter;
			}
			set
			{
				m_UnitLimitBreakFilter = value;
			}
		}

		//デフォルトフィルターを全てオフに変更、新しくトレーニングのフィルターもかえるならお願いします⇒
		public static void ClearUnitFilter()
		{
			// Both masks are cleared to zero and then every value from RARITY1 to RARITY8 is ORed
			// in. After this call each mask holds exactly the union of those eight values and no
			// other bits.
			UnitFilter = 0;
			/*下記保存されている情報をオフにする*/
			// レアリティはトレーニングの処理変更により一時的にオフ
			UnitFilter |= ((int)GetEMDataNo.RARITY1);
			UnitFilter |= ((int)GetEMDataNo.RARITY2);
			UnitFilter |= ((int)GetEMDataNo.RARITY3);
			UnitFilter |= ((int)GetEMDataNo.RARITY4);
			UnitFilter |= ((int)GetEMDataNo.RARITY5);
			UnitFilter |= ((int)GetEMDataNo.RARITY6);
			UnitFilter |= ((int)GetEMDataNo.RARITY7);
			UnitFilter |= ((int)GetEMDataNo.RARITY8);
			
			UnitLimitBreakFilter = 0;
			/*下記保存されている情報をオフにする*/
			// レアリティはトレーニングの処理変更により一時的にオフ
			UnitLimitBreakFilter |= ((int)GetEMDataNo.RARITY1);
			UnitLimitBreakFilter |= ((int)GetEMDataNo.RARITY2);
			UnitLimitBreakFilter |= ((int)GetEMDataNo.RARITY3);
			UnitLimitBreakFilter |= ((int)GetEMDataNo.RARITY4);
			UnitLimitBreakFilter |= ((int)GetEMDataNo.RARITY5);
			UnitLimitBreakFilter |= ((int)GetEMDataNo.RARITY6);
			UnitLimitBreakFilter |= ((int)GetEMDataNo.RARITY7);
			UnitLimitBreakFilter |= ((int)GetEMDataNo.RARITY8);
		}

		static bool m_UnitOrder = true;
		public static bool UnitOrder
		{
			get
			{
				return m_UnitOrder;
			}
			set
			{
				m_UnitOrder = value;
			}
		}

		static int m_UnitSort = 0;
		public static int UnitSort
		{
			get
			{
				return m_UnitSort;
			}
			set
			{
				m_UnitSort = value;
			}
		}

		static int m_AlbumUnitSort;
		public static int AlbumUnitSort
		{
			get
			{
				return m_AlbumUnitSort;
			}
			set
			{
				m_AlbumUnitSort = value;
			}
		}
		static bool m_AlbumUnitOrder = true;
		public static bool AlbumUnitOrder
		{
			get
			{
				return m_AlbumUnitOrder;
			}
			set
			{
				m_AlbumUnitOrder = value;
			}
		}

		static SkillItemData m_SelectSkillItem = null;
		public static SkillItemData SelectSkillItem
		{
			get
			{
				return m_SelectSkillItem;
			}
			set
			{
				m_SelectSkillItem = value;
			}
		}

		static UnitData m_SelectUnit = null;
		public static UnitData SelectUnit
		{
			get
			{
				return m_SelectUnit;
			}
			set
			{
				m_SelectUnit = value;
			}
		}
		
		static bool m_IsSelectUniqueSkill = false;
		public static bool IsSelectUniqueSkill
		{
			get
			{
				return m_IsSelectUniqueSkill;
			}
			set
			{
				m_IsSelectUniqueSkill = value;
			}
		}

		#endregion

		#region Emblem

		static bool m_EmblemOrder = true;
		public static bool EmblemOrder
		{
			get
			{
				return m_EmblemOrder;
			}
			set
			{
				m_EmblemOrder = value;
			}
		}

		static int m_EmblemSort = 0;
		public static int EmblemSort
		{
			get
			{
				return m_EmblemSort;
			}
			set
			{
				m_EmblemSort = value;
			}
		}

		#endregion

		#region Training

		static int m_TrainingFilter = 0;
		public static int TrainingFilter
		{
			get
			{
				return m_TrainingFilter;
			}
			set
			{
				m_TrainingFilter = value;
			}
		}
		public static void ClearTrainingFilter()
		{
			// Unlike ClearUnitFilter, this leaves no bits set.
			TrainingFilter = 0;
		}

		static bool m_TrainingOrder = true;
		public static bool TrainingOrder
		{
			get
			{
				return m_TrainingOrder;
			}
			set
			{
				m_TrainingOrder = value;
			}
		}

		static int m_TrainingSort = 0;
		public static int TrainingSort
		{
			get
			{
				return m_TrainingSort;
			}
			set
			{
				m_TrainingSort = value;
			}
		}

		#endregion

		#region SkillItem

		static int m_SkillItemFilter = 0;
		public static int SkillItemFilter
		{
			get
			{
				return m_SkillItemFilter;
			}
			set
			{
				m_SkillItemFilter = value;
			}
		}
		public static void ClearSkillItemFilter()
		{
			SkillItemFilter = 0;
		}

		static bool m_SkillItemOrder = true;
		public static bool SkillItemOrder
		{
			get
			{
				return m_SkillItemOrder;
			}
			set
			{
				m_SkillItemOrder = value;
			}
		}

		static int m_SkillItemSort = 0;
		public static int SkillItemSort
		{
			get
			{
				return m_SkillItemSort;
			}
			set
			{
				m_SkillItemSort = value;
			}
		}

		#endregion

		#region offline
		//チュートリアルフラグ
		static int m_SubTutorialFlag = 0xffffff;
		/// <summary>
		/// This property is write-only, so reads go through IsSubTutorialView. Assigning it
		/// replaces the whole mask, including bits set by SubTutorialViewEnd.
		/// </summary>
		public static int SubTutorialFlag
		{
			set
			{
				m_SubTutorialFlag = value;
			}
		}
		public static bool IsSubTutorialView(SubTutorialManager.EType type)
		{
			// The bit number is the enum's integer value: type 3 tests mask 1 << 3 = 8. C# uses
			// only the low five bits of the shift count for int, so values of 32 or more wrap
			// around to low bits.
			int mask = (1 << (int)type);
			return ((m_SubTutorialFlag & mask) != 0);
		}

		//チュートリアル終了フック
		public static void SubTutorialViewEnd(SubTutorialManager.EType type)
		{
			int mask = (1 << (int)type);
			// This only ever sets the bit. Nothing here clears a single type; only a full
			// SubTutorialFlag assignment can do that.
			m_SubTutorialFlag |= mask;
		}

		//-------------------------------
		//バトル情報系
		//初期化
		public static void ResetBattleRuntimeData()
		{
			// Recreates every battle counter with fixed lengths (6, 5, 6, 6, 6 and 14) and sets
			// the result back to -1. CurrentBattleId, the helper fields and VsData are left as
			// they were.
			CurrentBattleResult = -1;
			m_ActivityPointList = new int[6];
			m_BattleRecord = new int[5];
			m_CurrentBattleIsTimeOut = false;
			battleTurnNum = 0;
			battleTurnCount = 0;
			battleDropItemUnitList = new List<int>();
			battleStageMissionInfo = new int[6];
			battleActivateSsCount = new int[6];
			battleCurbCountList = new int[6];
			battleCurbOpUnitId = new List<int>();
			BattleHighScoreEventInfo = new int[14];
		}

		// バトル
		static int m_CurrentBattleId = 0;  // StageDataのID
		public static int CurrentBattleId
		{
			get
			{
				return m_CurrentBattleId;
			}
			set
			{
				m_CurrentBattleId = value;
			}

		}

		//ヘルプID
		static int m_HelperUserId = 0;
		public static int HelperUserId
		{
			get
			{
				return m_HelperUserId;
			}
			set
			{
				m_HelperUserId = value;
			}
		}

		//ヘルプユニットID
		static int m_HelperUnitId = 0;
		public static int HelperUnitId
		{
			get
			{
				return m_HelperUnitId;
			}
			set
			{
				m_HelperUnitId = value;
			}
		}

		//ヘルプユニット
		static UnitData m_HelperUnit = null;
		public static UnitData HelperUnit
		{
			get
			{
				return m_HelperUnit;
			}
			set
			{
				m_HelperUnit = value;
			}
		}

		// バトル勝敗
		static int m_CurrentBattleResult = -1;
		/// <summary>
		/// -1 is both the initial value and the value that ResetBattleRuntimeData restores.
		/// </summary>
		public static int CurrentBattleResult
		{
			get
			{
				return m_CurrentBattleResult;
			}
			set
			{
				m_CurrentBattleResult = value;
			}
		}

		static int[] m_ActivityPointList = new int[6];
		public static int[] ActivityPointList
		{
			get
			{
				return m_ActivityPointList;
			}
		}

		public static void ResetActivityPointList()
		{
			m_ActivityPointList = new int[6];
		}

		public static void AddActivityPoint(int unitNo, int addPoint)
		{
			// With the default six-entry array, unitNo must be 0 to 5 or an
			// IndexOutOfRangeException is thrown. After SetActivityPointList, the bound is that
			// array's length.
			m_ActivityPointList[unitNo] += addPoint;
		}

		public static void SetActivityPointList(int[] _activityPointList)
		{
			// The caller's array itself is stored, so later AddActivityPoint calls change that
			// same array. Passing null makes AddActivityPoint throw.
			m_ActivityPointList = _activityPointList;
		}

		static int[] m_BattleRecord = new int[5];
		public static int[] BattleRecord
		{
			get
			{
				return m_BattleRecord;
			}
		}

		public static void ResetBattleRecord()
		{
			m_BattleRecord = new int[5];
		}

		public static void AddBattleRecord(int recordDataKey)
		{
			// recordDataKey indexes the five-entry array, so valid keys are 0 to 4 unless
			// SetBattleRecord has put in an array of another length.
			m_BattleRecord[recordDataKey]++;
		}

		public static void SetBattleRecord(int[] _battleRecord)
		{
			m_BattleRecord = _battleRecord;
		}

		// 制限時間内最後まで進行したかどうか
		static bool m_CurrentBattleIsTimeOut;
		public static bool CurrentBattleIsTimeOut
		{
			get
			{
				return m_CurrentBattleIsTimeOut;
			}
			set
			{
				m_CurrentBattleIsTimeOut = value;
			}
		}

		// バトル合計ターン数
		static int battleTurnNum;
		public static int BattleTurnNum
		{
			get
			{
				return battleTurnNum;
			}
			set
			{
				battleTurnNum = value;
			}
		}

		// バトルターンカウント
		static int battleTurnCount;
		public static int BattleTurnCount
		{
			get
			{
				return battleTurnCount;
			}
			set
			{
				battleTurnCount = value;
			}
		}

		// ドロップアイテム
		static List<int> battleDropItemUnitList = new List<int>();
		public static List<int> BattleDropItemUnitList
		{
			get
			{
				// Only this battle list is recreated when null, so assigning null and reading it
				// back gives a new empty list. The other battle arrays and lists return null if
				// null was stored.
				if (battleDropItemUnitList == null)
				{
					battleDropItemUnitList = new List<int>();
				}

				return battleDropItemUnitList;
			}
			set
			{
				battleDropItemUnitList = value;
			}
		}

		// ステージミッション情報
		static int[] battleStageMissionInfo = new int[6];
		public static int[] BattleStageMissionInfo
		{
			get
			{
				return battleStageMissionInfo;
			}
			set
			{
				battleStageMissionInfo = value;
			}
		}

		// ss発動数
		static int[] battleActivateSsCount = new int[6];
		public static int[] BattleActivateSsCount
		{
			get
			{
				return battleActivateSsCount;
			}
			set
			{
				battleActivateSsCount = value;
			}
		}

		// ステージ毎の掣肘回数
		static int[] battleCurbCountList = new int[6];
		public static int[] BattleCurbCountList
		{
			get
			{
				return battleCurbCountList;
			}
			set
			{
				battleCurbCountList = value;
			}
		}

		// 掣肘発動マスターIDのリスト
		static List<int> battleCurbOpUnitId = new List<int>();
		public static List<int> BattleCurbOpUnitId
		{
			get
			{
				return battleCurbOpUnitId;
			}
			set
			{
				battleCurbOpUnitId = value;
			}
		}
		#endregion

		// 試合前のデータ
		static VsScreenData vsData = null;
		public static VsScreenData VsData
		{
			get
			{
				return vsData;
			}
			set
			{
				vsData = value;
			}
		}

		/// <summary>
		/// Because this is a public field, ResetBattleRuntimeData replaces it with a new 14-entry
		/// array, and any reference held elsewhere keeps the old one.
		/// </summary>
		public static int[] BattleHighScoreEventInfo = new int[14];

		public static RadarChartParam radarChartParam;

		#region team
		// チームデータキャッシュ
		/// <summary>
		/// ロビー表示チームデータ・インデックスはpartyNoを想定
		/// 出てくるキャラクターが違うだけ
		/// </summary>
		public static Dictionary<int, TeamData> dictTeamDataCache = null;

		/// <summary>
		/// チームに設定されてる対象ユニット
		/// </summary>
		public static Dictionary<int, UnitData> dictUnitDataCache = null;
		
		//全てのキャラクターに対応したスキル情報
		public static Dictionary<SkillDataKey, SkillData> dictSkillDataCache = null;
		
		// キャラクター毎に割り当てられる効果パラメータ
		public static Dictionary<int, SkillParamData> dictSkillParamDataCache = null;

		/// <summary>
		/// スキルアイだんのサーバー情報
		/// </summary>
		public static Dictionary<int, SkillItemData> dictSkillItemDataCache = null;

		// ユニットの掛け合わせの組合せ情報
		public static List<UnitSpecialMixCombi> listSpecialMixCombi = null;

		// 掛け合わせユニット情報
		public static Dictionary<int, UnitData> dictSpecialMixUnit = null;

		//----------------------------
		//シーン固有チェック
		public static bool IsExistsCacheTeamData
		{
			get
			{
				// Checks only the team dictionary; the unit and skill caches may still be null or
				// filled, independently of it.
				return (dictTeamDataCache != null);
			}
		}

		//シーン固有キャッシュ削除
		public static void ClearCacheTeamData(bool clearUnitCache = true)
		{
			//個別に削除
			dictTeamDataCache = null;	//共通キャッシュにしないのであれば、個別に削除してください
			// Passing false keeps dictUnitDataCache, while the skill, skill-item and mix caches
			// below are cleared on every call.
			if (clearUnitCache)
			{
				dictUnitDataCache = null;	//ユニットキャッシュを削除するかどうか。削除すると選択中のチームで設定してるユニットが飛びます
			}

			//メニューに帰った場合にチームキャッシュはクリアいたします
			//ただしSkillクラスで個別に使用している場合がありユニットキャッシュと併用してます
			dictSkillDataCache = null;		//skill情報
			dictSkillParamDataCache = null;	//skillparam情報

			dictSkillItemDataCache = null;	//スキルアイテム情報

			listSpecialMixCombi = null;		//特殊掛け合わせのデータ
			dictSpecialMixUnit = null;		//特殊掛け合わせの掛け合わせユニットデータ
		}

		#endregion

		#region multi-battle
		//フレンド申請数
		static int requestFriendNum = 0;
		public static int RequestFriendNum
		{
			get
			{
				return requestFriendNum;
			}
			set
			{
				requestFriendNum = value;
			}
		}
		#endregion

		static bool freeGacha;
		public static bool FreeGacha
		{
			get
			{
				return freeGacha;
			}
			set
			{
				freeGacha = value;
			}
		}


		#region menu_banner
		static HomeBannerData[] menuBannerData = null;
		public static HomeBannerData[] MenuBannerData
		{
			get
			{
				return menuBannerData;
			}
			set
			{
				menuBannerData = value;
			}
		}
		#endregion

		#region static data
		static bool lobiBreak = false;
		public static bool LobiBreak
		{
			get
			{
				return lobiBreak;
			}
			set
			{
				lobiBreak = value;
			}
		}
		#endregion


		static int unitLimit;
		public static int UnitLimit
		{
			get
			{
				return unitLimit;
			}
			set
			{
				unitLimit = value;
			}
		}
	}
}
