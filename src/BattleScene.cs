/*
 * Sets up a battle from the saved init data when the scene starts. It resets the runtime data and
 * clock, loads the constants and comments, builds two teams of six units under the battle manager,
 * and hands them over with the saved turn data. Setup has to come before Resume, because Resume
 * finds units through BattleManager.GetUnit. When the save marks a returned battle, Resume
 * restores turns, ball owner, panels, team scores and each unit's state and traits. Only then is
 * the team manager set up with BattlePhase.lastAtkTeamKey, and the phase moved to BATTLE_READY.
 */
using UnityEngine;

/// <summary>
/// バトルシーン: starts the saved battle, or resumes its saved turn.
/// </summary>
public class BattleScene : AppScene
{
	/// 復帰したバトルか (cleared once the battle is ready)
	public static bool ComebackBattle;

	/// 対戦で相手のコマンド待ちか (set by the multi-play exchange)
	public static bool isCommandWaiting;

	void Start()
	{
		SDBattleInitData save = SaveDataAccessor<SDBattleInitData>.Data;
		ResponseData_BattleInit init = save.initData;
		Cosmicball.RuntimeData.ResetBattleRuntimeData();
		BattleTime.Reset();
		// Later reads of BattleConst's input time limit and settlement turn come from this data.
		BattleConst.SetConstValue(init.const_value);
		BattleData.SetBattleCommentList(init.battle_comment_list);

		// 両チームのユニット
		BattleUnit[][] unitList = new BattleUnit[BattleConst.TEAM_NUM][];
		for (int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++)
		{
			unitList[teamKey] = new BattleUnit[BattleConst.MEMBER_NUM];
			for (int unitNo = 0; unitNo < BattleConst.MEMBER_NUM; unitNo++)
			{
				// Names run Unit00 to Unit05 for team 0 and Unit10 to Unit15 for team 1.
				GameObject unitObject = new GameObject("Unit" + teamKey + unitNo);
				unitObject.transform.parent = BattleManager.Instance.transform;
				unitList[teamKey][unitNo] = unitObject.AddComponent<BattleUnit>();
				// unit_param_list is indexed by team, then unit, and must hold six entries for
				// each team.
				unitList[teamKey][unitNo].Init(teamKey, unitNo, init.unit_param_list[teamKey][unitNo]);
			}
		}
		BattleManager.Setup(init.entry_user_list, unitList, save.battleData);
		BattlePhase.Instance.SetRestTimeFunction(BattleUiManager.SetRestTimeSlider, BattleUiManager.SetRestTimeText);

		if (save.battleData.m_BattleReturn)
		{
			Resume(save.battleData);
			ComebackBattle = true;
		}
		BattleTeamManager.Setup(init.const_value, BattlePhase.lastAtkTeamKey);
		BattlePhase.ChangePhase(BattlePhase.Type.BATTLE_READY);
	}

	/// <summary>Takes the saved turn start back: turns, succession, last side, the ball's owner (whose team attacks), panels, teams and units.</summary>
	void Resume(SDBattleInitData.TurnStartBattleData data)
	{
		BattlePhase.SetTurnNum(data.m_TurnNum);
		BattlePhase.SetTurnCount(data.m_TurnCount);
		BattlePhase.SetSuccessionPhase(data.m_SuccessionPhase[0], data.m_SuccessionPhase[1]);
		BattlePhase.oldATKorDEF = data.m_OldATKorDEF;
		BattleBall.ownershipUnitClogsNo = data.m_BallOwnerUnitClogsNo;
		// The owner number is team x 10 + unit, so owner 13 makes team 1 the first attacker.
		BattlePhase.SetFirstAttackTeamKey(data.m_BallOwnerUnitClogsNo / 10);
		BattleStageManager.panelStatusList = data.m_PanelStatueList;
		for (int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++)
		{
			SDBattleInitData.TurnStartTeamData teamData = data.m_TeamData[teamKey];
			BattleTeamManager.SetTeamData(teamKey, teamData.m_Score, teamData.m_Cosmo);
			for (int unitNo = 0; unitNo < BattleConst.MEMBER_NUM; unitNo++)
			{
				SDBattleInitData.TurnStartUnitData unitData = teamData.m_UnitData[unitNo];
				BattleUnit unit = BattleManager.GetUnit(teamKey, unitNo);
				unit.SetTurnStartData(unitData);
				// A unit saved without traits skips the rebuild and keeps whatever its catch list
				// already holds.
				if (unitData.m_TraitList == null)
				{
					continue;
				}
				foreach (SDBattleInitData.TurnStartTraitData trait in unitData.m_TraitList)
				{
					TRAIT.TraitControl.TraitAction action = new TRAIT.TraitControl.TraitAction();
					action.id = trait.id;
					action.skill_index = trait.skill_index;
					action.act_index = trait.act_index;
					action.job = new TRAIT.TraitJobData();
					action.job.jobNo = trait.jobNo;
					action.job.jobParam1 = trait.jobParam1;
					action.job.jobParam2 = trait.jobParam2;
					action.job.jobParam3 = trait.jobParam3;
					action.job.jobParam4 = trait.jobParam4;
					action.job.jobNext = trait.jobNext;
					// A trait's owner may be any unit, of either team, since every unit exists
					// before Resume runs.
					action.unit = BattleManager.GetUnit(trait.teamKey, trait.unitNo);
					action.phaseCount = trait.phaseCount;
					action.turnCount = trait.turnCount;
					action.enable = trait.enable;
					action.newEnable = trait.newEnable;
					unit.traitCatchList.Add(action);
				}
			}
		}
	}
}
