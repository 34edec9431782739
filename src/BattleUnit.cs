using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトルユニット: one unit of a team on the field.
/// </summary>
public class BattleUnit : MonoBehaviour
{
	int m_TeamKey;
	int m_UnitNo;
	BattleUnitParamData m_UnitParam;
	int m_HpNow;
	int m_HomePanel;
	int m_NextHomePanel;
	int m_Status;
	int m_DropTimeCount;
	int[] m_StatusLimitTurnList;
	bool m_Removed;
	bool m_Infield = true;
	List<TRAIT.TraitControl.TraitAction> m_TraitCatchList = new List<TRAIT.TraitControl.TraitAction>();
	int[] m_PropertySkillCounts;
	Battle.UnitAction m_Action;
	Battle.UnitState m_Motion;
	bool m_ConditionEffect;
	int m_PanelStatus;

	/// <summary>Sets the unit up from its battle parameters.</summary>
	public void Init(int teamKey, int unitNo, BattleUnitParamData param)
	{
		m_TeamKey = teamKey;
		m_UnitNo = unitNo;
		m_UnitParam = param;
		m_HpNow = param.current_hp;
		m_HomePanel = param.home_panel;
		m_NextHomePanel = param.home_panel;
		// 欠席
		m_Removed = param.is_absent;
		m_StatusLimitTurnList = new int[System.Enum.GetValues(typeof(Battle.Status.Type)).Length];
		m_PropertySkillCounts = new int[param.property_skill_ids != null ? param.property_skill_ids.Length : 0];
	}

	/// <summary>Takes the state of a saved turn start back (the traits are put back by the scene).</summary>
	public void SetTurnStartData(SDBattleInitData.TurnStartUnitData data)
	{
		m_UnitParam.condition = data.m_Condition;
		m_HpNow = data.m_HpNow;
		m_HomePanel = data.m_PanelNo;
		m_NextHomePanel = data.m_PanelNo;
		m_Status = data.m_Status;
		m_DropTimeCount = data.m_DropTimeCount;
		m_StatusLimitTurnList = data.m_StatusLimitTurnList;
		m_Removed = data.m_Removed;
		m_PropertySkillCounts = data.m_PropertySkillCounts;
	}

	public int M_TeamKey { get { return m_TeamKey; } }
	public int M_UnitNo { get { return m_UnitNo; } }
	public BattleUnitParamData unitParam { get { return m_UnitParam; } }

	/// 今いるホームパネル
	public int M_HomePanel
	{
		get { return m_HomePanel; }
		set { m_HomePanel = value; }
	}

	/// 次のアクションで移るホームパネル
	public int nextHomePanel
	{
		get { return m_NextHomePanel; }
		set { m_NextHomePanel = value; }
	}

	/// <summary>Setting the HP shows it again and puts the unit in its idle motion.</summary>
	public int hpNow
	{
		get { return m_HpNow; }
		set
		{
			m_HpNow = value;
			m_Motion = Battle.UnitState.Idle;
		}
	}

	/// 状態異常 (one bit a Battle.Status.Type)
	public int status { get { return m_Status; } }
	public int dropTimeCount { get { return m_DropTimeCount; } }
	/// Turns left of each status.
	public int[] statusLimitTurnList { get { return m_StatusLimitTurnList; } }
	/// 除外 (out of this battle)
	public bool removed { get { return m_Removed; } }

	/// フィールドにいるか
	public bool infield
	{
		get { return m_Infield; }
		set { m_Infield = value; }
	}

	public List<TRAIT.TraitControl.TraitAction> traitCatchList { get { return m_TraitCatchList; } }
	/// Uses of each property skill.
	public int[] propertySkillCounts { get { return m_PropertySkillCounts; } }

	public Battle.UnitAction action
	{
		get { return m_Action; }
		set { m_Action = value; }
	}

	/// The motion playing.
	public Battle.UnitState motion { get { return m_Motion; } }

	/// Whether the condition effect is shown.
	public bool conditionEffect
	{
		get { return m_ConditionEffect; }
		set { m_ConditionEffect = value; }
	}

	/// The status of the panel under the unit, as last taken on.
	public int panelStatus
	{
		get { return m_PanelStatus; }
		set { m_PanelStatus = value; }
	}

	public bool IsStatus(Battle.Status.Type type)
	{
		return (m_Status & (1 << (int)type)) != 0;
	}

	/// <summary>Turns the status on or off; off also ends its turns left.</summary>
	public void SetStatus(Battle.Status.Type type, bool enable, bool noEffect)
	{
		if (enable)
		{
			m_Status |= 1 << (int)type;
		}
		else
		{
			m_Status &= ~(1 << (int)type);
			m_StatusLimitTurnList[(int)type] = 0;
		}
	}

	public void BattleResultMotionStart(Battle.UnitState state)
	{
		m_Motion = state;
	}

	/// <summary>The unit as unit data: its item, name and current HP and condition.</summary>
	public Cosmicball.UnitData ConvertUnitData()
	{
		Cosmicball.UnitData data = new Cosmicball.UnitData();
		data.item_id = m_UnitParam.item_id;
		data.unit_id = m_UnitParam.unit_id;
		data.character_id = m_UnitParam.character_id;
		data.name = m_UnitParam.unit_name;
		data.level = m_UnitParam.level;
		data.hp = m_HpNow;
		data.condition = m_UnitParam.condition;
		return data;
	}
}
