/*
 * Serializable save-data containers, all derived from SaveDataBase: a battle snapshot, the
 * player's play data, and a list of user profiles with a selected index. The battle snapshot nests
 * team, unit and trait records, and their constructors pre-create every team and unit slot.
 * SetUnitData fills one unit record from a BattleUnit and builds one trait record per caught trait
 * through SetTraitData. SDUserData creates its user list on demand and moves selectedIdx as users
 * are added or removed.
 */
using System.Collections.Generic;

public class SDBattleInitData : SaveDataBase
{
	public SDBattleInitData()
	{
		// Allocating battleData here means a newly constructed instance has a non-null battleData
		// until something reassigns it.
		this.battleData = new SDBattleInitData.TurnStartBattleData();
	}

	public ResponseData_BattleInit initData;

	public SDBattleInitData.TurnStartBattleData battleData;

	public string appVersion = string.Empty;

	public class TurnStartBattleData : SaveDataBase
	{
		public TurnStartBattleData()
		{
			this.highScoreEventList = new int[14];
			this.m_BattleDropItemUnitList = new List<int>();
			this.m_PanelStatueList = new int[20];
			// Each team slot is filled in the loop below, so callers can index any of the
			// BattleConst.TEAM_NUM teams without checking for null.
			this.m_TeamData = new SDBattleInitData.TurnStartTeamData[BattleConst.TEAM_NUM];
			for (int i = 0; i < BattleConst.TEAM_NUM; i++)
			{
				this.m_TeamData[i] = new SDBattleInitData.TurnStartTeamData();
			}
		}

		public int m_CurrentBattleResult = -1;

		public bool m_IsWaitResponse;

		public int[] m_ActivityPointList = new int[6];

		public int m_ContinueNum;

		public bool m_CurrentBattleIsTimeOut;

		public int[] m_BattleRecord = new int[5];

		public int battleTurnNum;

		public int battleTurnCount;

		public int m_RealMoney;

		public List<int> battleDropItemUnitList = new List<int>();

		public int[] battleStageMissionInfo = new int[6];

		public int[] battleActivateSsCount = new int[6];

		public int[] battleCurbCountList = new int[6];

		public List<int> battleCurbOpUnitId = new List<int>();

		public BattlePhase.Type m_OldATKorDEF;

		public bool m_BattleReturn;

		public int[] highScoreEventList;

		public int m_UseRandomValue;

		public int m_UseRandomAIValue;

		public int m_TurnNum;

		public int m_TurnCount;

		public int m_BallOwnerUnitClogsNo;

		public int[] m_SuccessionPhase = new int[2];

		public SDBattleInitData.TurnStartTeamData[] m_TeamData;

		public List<int> m_BattleDropItemUnitList;

		public int[] m_PanelStatueList;
	}

	public class TurnStartTeamData : SaveDataBase
	{
		/// <summary>
		/// Only m_UnitData is pre-filled here. m_RespawnList and m_TraitList stay null until they
		/// are assigned from outside.
		/// </summary>
		public TurnStartTeamData()
		{
			// Holds exactly BattleConst.MEMBER_NUM unit records, each created in the loop below.
			this.m_UnitData = new SDBattleInitData.TurnStartUnitData[BattleConst.MEMBER_NUM];
			for (int i = 0; i < BattleConst.MEMBER_NUM; i++)
			{
				this.m_UnitData[i] = new SDBattleInitData.TurnStartUnitData();
			}
		}

		public void SetTeamData(int _score, int _cosmo)
		{
			this.m_Score = _score;
			this.m_Cosmo = _cosmo;
		}

		public int m_Score;

		public int m_Cosmo;

		public int[] m_RespawnList;

		public SDBattleInitData.TurnStartUnitData[] m_UnitData;

		public SDBattleInitData.TurnStartTraitData[] m_TraitList;
	}

	public class TurnStartUnitData : SaveDataBase
	{
		/// <summary>
		/// _unit must be non-null, and so must its unitParam and traitCatchList, because each is
		/// read without a check.
		/// </summary>
		public void SetUnitData(BattleUnit _unit)
		{
			this.m_Condition = _unit.unitParam.condition;
			this.m_HpNow = _unit.hpNow;
			this.m_PanelNo = _unit.M_HomePanel;
			this.m_Status = _unit.status;
			this.m_DropTimeCount = _unit.dropTimeCount;
			this.m_StatusLimitTurnList = _unit.statusLimitTurnList;
			this.m_Removed = _unit.removed;
			// Each call replaces any earlier trait array with a new one sized to the unit's
			// current trait list. A unit with no caught traits gets an empty array, not null.
			this.m_TraitList = new SDBattleInitData.TurnStartTraitData[_unit.traitCatchList.Count];
			for (int i = 0; i < _unit.traitCatchList.Count; i++)
			{
				this.m_TraitList[i] = new SDBattleInitData.TurnStartTraitData();
				this.m_TraitList[i].SetTraitData(_unit.traitCatchList[i]);
			}
			this.m_PropertySkillCounts = _unit.propertySkillCounts;
		}

		public int m_Condition;

		public int m_HpNow;

		public int m_PanelNo;

		public int m_Status;

		public int m_DropTimeCount;

		public int[] m_StatusLimitTurnList;

		public bool m_Removed;

		public SDBattleInitData.TurnStartTraitData[] m_TraitList;

		public int[] m_PropertySkillCounts;
	}

	public class TurnStartTraitData : SaveDataBase
	{
		/// <summary>
		/// Flattens a TraitAction, its job and its owning unit into plain ints and bools. data.job
		/// and data.unit are dereferenced, so both must be non-null.
		/// </summary>
		public void SetTraitData(TRAIT.TraitControl.TraitAction data)
		{
			this.id = data.id;
			this.skill_index = data.skill_index;
			this.act_index = data.act_index;
			this.jobNo = data.job.jobNo;
			this.jobParam1 = data.job.jobParam1;
			this.jobParam2 = data.job.jobParam2;
			this.jobParam3 = data.job.jobParam3;
			this.jobParam4 = data.job.jobParam4;
			this.jobNext = data.job.jobNext;
			this.teamKey = data.unit.M_TeamKey;
			this.unitNo = data.unit.M_UnitNo;
			this.phaseCount = data.phaseCount;
			this.turnCount = data.turnCount;
			this.enable = data.enable;
			this.newEnable = data.newEnable;
		}

		public int id;

		public int skill_index;

		public int act_index;

		public int jobNo;

		public int jobParam1;

		public int jobParam2;

		public int jobParam3;

		public int jobParam4;

		public int jobNext;

		public int teamKey;

		public int unitNo;

		public int phaseCount;

		public int turnCount;

		public bool enable;

		public bool newEnable;
	}
}

public class SDPlayData : SaveDataBase
{
	public SDPlayData()
	{
	}

	public int unitCount;

	public List<Cosmicball.UnitData> unitList = new List<Cosmicball.UnitData>();

	public int selTeamNo;

	public List<Cosmicball.TeamData> teamList = new List<Cosmicball.TeamData>();

	public int gameMoney;

	public int realMoney;

	public int exchangeMoney;

	public int latest_news_time;

	public bool high_speed_battle;

	public string clubName = string.Empty;
}

public class SDUserData : SaveDataBase
{
	public SDUserData()
	{
	}

	/// <summary>
	/// The field already has an initializer, so the list is created here only if userData has been
	/// set to null since construction.
	/// </summary>
	public SDUserData.UserDataList GetCurrentUserList()
	{
		if (this.userData == null)
		{
			this.userData = new SDUserData.UserDataList();
		}
		return this.userData;
	}

	/// <summary>
	/// The new user becomes the selected one. For example, with two users, selectedIdx becomes 2
	/// and the new entry is appended at index 2 and returned.
	/// </summary>
	public Cosmicball.UserSystemData AddUserData()
	{
		SDUserData.UserDataList currentUserList = this.GetCurrentUserList();
		int count = currentUserList.userList.Count;
		currentUserList.selectedIdx = count;
		currentUserList.userList.Add(new Cosmicball.UserSystemData());
		return currentUserList.userList[currentUserList.selectedIdx];
	}

	/// <summary>
	/// Keeps the selection on the same user when an earlier entry is removed. With [A,B,C] and
	/// selectedIdx 2, deleting 0 sets selectedIdx to 1, which still points at C. Deleting the
	/// selected user resets the selection to 0. selectedIdx is adjusted before RemoveAt runs, so an
	/// out-of-range index still shifts it before the call throws.
	/// </summary>
	public void DeleteUserData(int index)
	{
		SDUserData.UserDataList currentUserList = this.GetCurrentUserList();
		if (index == currentUserList.selectedIdx)
		{
			currentUserList.selectedIdx = 0;
		}
		else if (index < currentUserList.selectedIdx)
		{
			currentUserList.selectedIdx--;
		}
		currentUserList.userList.RemoveAt(index);
	}

	/// <summary>
	/// Never reads from an empty list, because it first adds a default user at index 0. It does not
	/// check whether selectedIdx is below Count when the list is non-empty.
	/// </summary>
	public Cosmicball.UserSystemData user
	{
		get
		{
			SDUserData.UserDataList currentUserList = this.GetCurrentUserList();
			if (currentUserList.userList.Count == 0)
			{
				currentUserList.selectedIdx = 0;
				currentUserList.userList.Add(new Cosmicball.UserSystemData());
			}
			return currentUserList.userList[currentUserList.selectedIdx];
		}
	}

	public FILE_LIST textFileData;

	public SDUserData.UserDataList userData = new SDUserData.UserDataList();

	public Dictionary<string, SDUserData.UserDataList> userDataDictionary = new Dictionary<string, SDUserData.UserDataList>();

	public class UserDataList
	{
		public UserDataList()
		{
		}

		/// <summary>
		/// Index into userList of the active user. AddUserData, DeleteUserData and the user getter
		/// keep it in step with the list.
		/// </summary>
		public int selectedIdx;

		public List<Cosmicball.UserSystemData> userList = new List<Cosmicball.UserSystemData>();
	}
}
