using System.Collections.Generic;

namespace TRAIT
{
	/// <summary>
	/// Trait handling of a battle: a check gathers the units' live trait actions for a timing, a run takes them.
	/// </summary>
	public class TraitControl
	{
		/// 攻守
		public enum EAD
		{
			eAttack,
		}

		/// 特性の結果
		public enum EResult
		{
			/// ルーズボール収集 (trait job 29)
			eBallGether = 29,
		}

		/// 発動中の特性
		public class TraitAction
		{
			public int id;
			public int skill_index;
			public int act_index;
			public TraitJobData job;
			public BattleUnit unit;
			/// Phases and turns the trait has lasted.
			public int phaseCount;
			public int turnCount;
			public bool enable;
			public bool newEnable;
		}

		Dictionary<Battle.TraitTiming, List<TraitAction>> m_CheckList = new Dictionary<Battle.TraitTiming, List<TraitAction>>();

		/// <summary>Gathers the enabled trait actions of the units on the field (team 1's left out with enemyOff) for the timing.</summary>
		public void Check(Battle.TraitTiming timing, bool enemyOff)
		{
			List<TraitAction> list = new List<TraitAction>();
			for (int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++)
			{
				if (enemyOff && teamKey == BattleConst.DEFENSE_TEAM) continue;
				foreach (BattleUnit unit in BattleManager.GetUnitList(teamKey))
				{
					if (unit.removed) continue;
					list.AddRange(unit.traitCatchList.FindAll(action => action.enable));
				}
			}
			m_CheckList[timing] = list;
		}

		/// <summary>Takes the list the last check of the timing gathered; what a trait does is not in these files.</summary>
		public void Run(Battle.TraitTiming timing)
		{
			m_CheckList.Remove(timing);
		}

		/// <summary>Every trait counts the phase, and the turn when a side changed.</summary>
		public void ChangeTurn(bool isChange, bool enemyChange)
		{
			for (int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++)
			{
				foreach (BattleUnit unit in BattleManager.GetUnitList(teamKey))
				{
					foreach (TraitAction action in unit.traitCatchList)
					{
						action.phaseCount++;
						if (isChange || enemyChange) action.turnCount++;
					}
				}
			}
		}

		/// <summary>Drops the checks not yet run.</summary>
		public void Init()
		{
			m_CheckList.Clear();
		}
	}
}
