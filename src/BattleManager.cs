using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトル管理: the teams' units, the battle's clock, traits, voices, sound, effects, game speed and the turn's commands.
/// </summary>
public class BattleManager : ElveVia.CMNBehaviour<BattleManager>
{
	/// <summary>BGM of the battle.</summary>
	[SerializeField]
	string m_BgmName;
	/// <summary>ボイス</summary>
	[SerializeField]
	BattleVoiceList m_VoiceList;
	/// <summary>コンティニュー画面</summary>
	[SerializeField]
	GameObject m_ContinueDialog;

	BattleEntryUserData[] m_EntryUserList;
	BattleUnit[][] m_UnitList;
	SDBattleInitData.TurnStartBattleData m_TurnStartBattleData;
	TRAIT.TraitControl m_TraitControl = new TRAIT.TraitControl();
	BattleCommand[] m_Commands = new BattleCommand[BattleConst.TEAM_NUM];
	BattleUnit m_AttackUnit;
	float m_PreserveDefaultGameSpeed = 1f;
	float m_DefaultGameSpeed = 1f;
	float m_DefaultBgmVolume;
	TutorialList.Type m_TutorialPhase;

	/// 乱入時, 次のバトル開始特性チェックで相手チームを除く
	public static bool traitEnemyOff;

	/// <summary>Takes the battle's entrants and units; speed and BGM volume start from the player's settings.</summary>
	public static void Setup(BattleEntryUserData[] entryUserList, BattleUnit[][] unitList, SDBattleInitData.TurnStartBattleData turnStartBattleData)
	{
		Instance.m_EntryUserList = entryUserList;
		Instance.m_UnitList = unitList;
		Instance.m_TurnStartBattleData = turnStartBattleData;
		Instance.m_DefaultBgmVolume = SoundPlayer.BgmVolume;
		SDPlayData playData = SaveDataAccessor<SDPlayData>.Data;
		Instance.m_PreserveDefaultGameSpeed = playData != null && playData.high_speed_battle ? 2f : 1f;
		UpdateDefaultGameSpeed();
	}

	void Update()
	{
		BattleTime.Advance(Time.deltaTime);
	}

	//====================================
	/// @name ユニット
	//====================================

	public static BattleUnit GetUnit(int teamKey, int unitNo)
	{
		return Instance.m_UnitList[teamKey][unitNo];
	}

	public static BattleUnit[] GetUnitList(int teamKey)
	{
		return Instance.m_UnitList[teamKey];
	}

	/// 攻撃中のユニット (set by the turn's action)
	public static BattleUnit attackUnit
	{
		get { return Instance.m_AttackUnit; }
	}

	/// 復帰したバトルのターン開始データ
	public static SDBattleInitData.TurnStartBattleData turnStartBattleData
	{
		get { return Instance.m_TurnStartBattleData; }
	}

	/// <summary>Units take their start state: no action, staying on their panels.</summary>
	public static void SetUnitParamBattleStart()
	{
		foreach (BattleUnit unit in AllUnits())
		{
			unit.action = Battle.UnitAction.NONE;
			unit.nextHomePanel = unit.M_HomePanel;
		}
	}

	/// <summary>A unit without HP at the start goes to the outfield.</summary>
	public static void CheckBattleStartHp()
	{
		foreach (BattleUnit unit in AllUnits())
		{
			if (unit.hpNow <= 0) unit.infield = false;
		}
	}

	/// <summary>A resumed battle that was already decided goes on to its end.</summary>
	public static void CheckContinueBattleFinish()
	{
		SDBattleInitData.TurnStartBattleData data = Instance.m_TurnStartBattleData;
		if (data != null && data.m_BattleReturn && 0 <= data.m_CurrentBattleResult)
		{
			Cosmicball.RuntimeData.CurrentBattleResult = data.m_CurrentBattleResult;
			BattlePhase.ChangePhase(BattlePhase.Type.GAME_SET);
		}
	}

	/// <summary>Statuses with turns left count one down; the status ends at zero.</summary>
	public static void CheckTurnCureStatus()
	{
		foreach (BattleUnit unit in AllUnits())
		{
			int[] limits = unit.statusLimitTurnList;
			for (int type = 0; type < limits.Length; type++)
			{
				if (0 < limits[type] && --limits[type] == 0)
				{
					unit.SetStatus((Battle.Status.Type)type, false, false);
				}
			}
		}
	}

	public static void PlayConditionEffect()
	{
		foreach (BattleUnit unit in AllUnits()) unit.conditionEffect = true;
	}

	public static void CloseConditionEffect()
	{
		foreach (BattleUnit unit in AllUnits()) unit.conditionEffect = false;
	}

	// The units still in the battle.
	static List<BattleUnit> AllUnits()
	{
		List<BattleUnit> list = new List<BattleUnit>();
		for (int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++)
		{
			foreach (BattleUnit unit in Instance.m_UnitList[teamKey])
			{
				if (!unit.removed) list.Add(unit);
			}
		}
		return list;
	}

	//====================================
	/// @name 進行
	//====================================

	/// <summary>The first operation phase: the attacking team's side.</summary>
	public static void BattleStart()
	{
		BattlePhase.ChangePhase(BattlePhase.lastAtkTeamKey == BattleConst.OFFENSE_TEAM ? BattlePhase.Type.ATK_OPERATION : BattlePhase.Type.DEF_OPERATION);
	}

	/// <summary>Completing the input fixes each team's command for the turn and starts the action.</summary>
	public static void SetCompleteInputCommand(bool complete)
	{
		if (!complete || !BattlePhase.IsInputtablePhase)
		{
			return;
		}
		for (int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++)
		{
			BattleCommand command = new BattleCommand();
			command.user_id = Instance.m_EntryUserList[teamKey].user_id;
			command.phase_id = (int)BattlePhase.NowPhase;
			command.input_time_out = BattlePhase.restTime <= 0;
			if (teamKey == BattlePhase.lastAtkTeamKey)
			{
				command.last_throw_assgin_panel = BattleBallSequence.lockOnPanelNo;
			}
			// 各ユニットの(入力で動かした)ホームパネル
			for (int unitNo = 0; unitNo < BattleConst.MEMBER_NUM; unitNo++)
			{
				command.home_panel_list[unitNo] = GetUnit(teamKey, unitNo).M_HomePanel;
			}
			Instance.m_Commands[teamKey] = command;
		}
		BattlePhase.ChangePhase(BattlePhase.Type.ACTION_START);
	}

	/// <summary>The team's command for this turn.</summary>
	public static BattleCommand GetReservationCommand(int teamKey)
	{
		return Instance.m_Commands[teamKey];
	}

	/// <summary>Auto battle: the input is completed as it stands.</summary>
	public static void ProceedAutoBattle(BattlePhase.Type phase)
	{
		SetCompleteInputCommand(true);
	}

	public static void RequestTutorialPhase(TutorialList.Type type)
	{
		if (BattleData.isTutorial)
		{
			Instance.m_TutorialPhase = type;
		}
	}

	public static void UpdateCosmoSealInfo(int turnNum)
	{
		BattleTeamManager.UpdateCosmoSeal(turnNum);
	}

	/// <summary>Opens the continue screen.</summary>
	public static void StartContinueProcess()
	{
		Instance.m_ContinueDialog.SafeActive(true);
	}

	//====================================
	/// @name 特性
	//====================================

	/// <summary>The sum of the first parameters of the unit's enabled traits whose job is that result (the traits carry no side, so ead does not narrow it).</summary>
	public static int GetTraitResultParam(BattleUnit unit, TRAIT.TraitControl.EAD ead, TRAIT.TraitControl.EResult result, bool isCheck)
	{
		int sum = 0;
		foreach (TRAIT.TraitControl.TraitAction action in unit.traitCatchList)
		{
			if (action.enable && action.job != null && action.job.jobNo == (int)result) sum += action.job.jobParam1;
		}
		return sum;
	}

	public static void TraitCheck(Battle.TraitTiming timing, bool isLoop, bool isSub, bool enemyOff)
	{
		Instance.m_TraitControl.Check(timing, enemyOff);
	}

	public static void TraitRun(Battle.TraitTiming timing)
	{
		Instance.m_TraitControl.Run(timing);
	}

	public static void TraitChangeTurn(bool isChange, bool enemyChange)
	{
		Instance.m_TraitControl.ChangeTurn(isChange, enemyChange);
	}

	public static void InitTrait()
	{
		Instance.m_TraitControl.Init();
	}

	//====================================
	/// @name 音・演出
	//====================================

	public static void VoicePlay(BattleVoiceList.EVoiceType type)
	{
		Instance.m_VoiceList.Play(type);
	}

	public static void PlayBGM()
	{
		SoundPlayer.PlayBGM(Instance.m_BgmName);
	}

	/// 開始時のBGM音量
	public static float defaultBgmVolume
	{
		get { return Instance.m_DefaultBgmVolume; }
	}

	/// <summary>Plays the effect under parent (none: the battle) at the local position.</summary>
	public ParticleEffectManager.EffectData PlayEffect(string name, Transform parent, Vector3 localPosition, Quaternion rotation, float delay)
	{
		return ParticleEffectManager.Play(name, parent != null ? parent : transform, localPosition, rotation);
	}

	//====================================
	/// @name ゲーム速度
	//====================================

	/// The speed the player chose (1 normal, 2 high).
	public static float PreserveDefaultGameSpeed
	{
		get { return Instance.m_PreserveDefaultGameSpeed; }
	}

	public static float DefaultGameSpeed
	{
		get { return Instance.m_DefaultGameSpeed; }
	}

	/// <summary>Switches the chosen speed between normal and high.</summary>
	public static void PreserveSwitchDefaultGameSpeed()
	{
		Instance.m_PreserveDefaultGameSpeed = 1.5f < Instance.m_PreserveDefaultGameSpeed ? 1f : 2f;
	}

	public static void UpdateDefaultGameSpeed()
	{
		Instance.m_DefaultGameSpeed = Instance.m_PreserveDefaultGameSpeed;
	}

	public static void SetInputPhaseGameSpeed()
	{
		BattleTime.timeScale = Instance.m_DefaultGameSpeed;
	}
}
