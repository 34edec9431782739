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
	Battle.CurbType m_CurbType;
	bool m_OutEnable;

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
		m_StatusLimitTurnList = new int[(int)System.Linq.Enumerable.Max((Battle.Status.Type[])System.Enum.GetValues(typeof(Battle.Status.Type))) + 1];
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

	/// 内野にいるか (false: 外野)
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

	/// Team x 10 + unit number.
	public int clogsNo { get { return m_TeamKey * 10 + m_UnitNo; } }

	/// 自爆スパイク (set by the attack that gives it)
	public Battle.CurbType curbType
	{
		get { return m_CurbType; }
		set { m_CurbType = value; }
	}

	/// アウト確定 (the unit goes out at the end of the action)
	public bool outEnable
	{
		get { return m_OutEnable; }
		set { m_OutEnable = value; }
	}

	public Vector3 unitPosition { get { return transform.position; } }

	/// Where the unit holds the ball: the unit itself.
	public Transform ballGrabTf { get { return transform; } }

	/// <summary>The unit turns to face target over frames battle frames from startFrame.</summary>
	public void TurnBegin(Vector3 target, int frames, int startFrame)
	{
		Vector3 dir = target - unitPosition;
		float toYaw = (float)(System.Math.Atan2(dir.x, dir.z) * 180.0 / System.Math.PI);
		StartCoroutine(Turn(transform.eulerAngles.y, toYaw, frames, startFrame));
	}

	System.Collections.IEnumerator Turn(float fromYaw, float toYaw, int frames, int startFrame)
	{
		// the short way round
		float delta = ((toYaw - fromYaw) % 360f + 540f) % 360f - 180f;
		while (true)
		{
			float rate = Mathf.Min(1f, (float)(BattleTime.currentBattleFrame - startFrame) / frames);
			transform.eulerAngles = new Vector3(0f, fromYaw + delta * rate, 0f);
			if (1f <= rate) yield break;
			yield return null;
		}
	}

	/// <summary>The unit goes to its idle motion (one idle motion, with the ball or without).</summary>
	public void SetIdleState(bool withBall)
	{
		m_Motion = Battle.UnitState.Idle;
	}

	/// <summary>The unit is moved to position over frames battle frames.</summary>
	public void ForceMoveBegin(int frames, Vector3 position, Battle.ForceMoveType type)
	{
		StartCoroutine(ForceMove(transform.position, position, frames, BattleTime.currentBattleFrame));
	}

	System.Collections.IEnumerator ForceMove(Vector3 from, Vector3 to, int frames, int startFrame)
	{
		while (true)
		{
			float rate = Mathf.Min(1f, (float)(BattleTime.currentBattleFrame - startFrame) / frames);
			transform.position = from + (to - from) * rate;
			if (1f <= rate) yield break;
			yield return null;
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
