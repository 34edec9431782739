using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ボールの順番: the panels the ball goes through (10 and up: a home goal), its next unit and the shot's target.
/// </summary>
public class BattleBallSequence : ElveVia.CMNBehaviour<BattleBallSequence>
{
	List<int> m_Order = new List<int>();
	BattleUnit m_NextUnit;
	int m_LockOnPanelNo;
	int m_ShotPanelNo;
	Vector3 m_ShotOffset;

	public static List<int> M_Order
	{
		get { return Instance.m_Order; }
	}

	/// <summary>Clears the order, its next unit and its shot.</summary>
	public static void ClearOrder()
	{
		Instance.m_Order.Clear();
		Instance.m_NextUnit = null;
		Instance.m_ShotPanelNo = 0;
		Instance.m_ShotOffset = Vector3.zero;
	}

	public static void SetNextUnit(BattleUnit unit)
	{
		Instance.m_NextUnit = unit;
	}

	public static BattleUnit nextUnit
	{
		get { return Instance.m_NextUnit; }
	}

	public static void SetLockOnPanelNo(int panelNo)
	{
		Instance.m_LockOnPanelNo = panelNo;
	}

	public static int lockOnPanelNo
	{
		get { return Instance.m_LockOnPanelNo; }
	}

	/// <summary>The shot goes to the panel, offset from its centre.</summary>
	public static void SetShotPanel(int panelNo, Vector3 offset)
	{
		Instance.m_ShotPanelNo = panelNo;
		Instance.m_ShotOffset = offset;
	}

	public static int shotPanelNo
	{
		get { return Instance.m_ShotPanelNo; }
	}
}
