using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトル入力: the home panels at the start of the input, the drawn move lines, the input lock and the FS gauge shown.
/// </summary>
public class BattleInput : ElveVia.CMNBehaviour<BattleInput>
{
	[SerializeField]
	CMNUILabel m_FsGaugeLabel;

	int[,] m_HomePanelList = new int[BattleConst.TEAM_NUM, BattleConst.MEMBER_NUM];
	List<GameObject> m_MoveLineList = new List<GameObject>();
	bool m_Lock;
	int m_TurnStartFsValue;

	/// <summary>Takes each unit's home panel and the player's FS as the input starts.</summary>
	public static void SetHomePanelInfo()
	{
		for (int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++)
		{
			for (int unitNo = 0; unitNo < BattleConst.MEMBER_NUM; unitNo++)
			{
				Instance.m_HomePanelList[teamKey, unitNo] = BattleManager.GetUnit(teamKey, unitNo).M_HomePanel;
			}
		}
		Instance.m_TurnStartFsValue = BattleTeamManager.GetFsValue(BattleConst.OFFENSE_TEAM);
	}

	public static void ClearHomePanelInfo()
	{
		System.Array.Clear(Instance.m_HomePanelList, 0, Instance.m_HomePanelList.Length);
	}

	/// <summary>The unit's home panel when the input started.</summary>
	public static int homePanelList(int teamKey, int unitNo)
	{
		return Instance.m_HomePanelList[teamKey, unitNo];
	}

	/// ターン開始時のFSゲージ
	public static int turnStartFsValue
	{
		get { return Instance.m_TurnStartFsValue; }
	}

	public static void ClearMoveLine()
	{
		foreach (GameObject line in Instance.m_MoveLineList)
		{
			Destroy(line);
		}
		Instance.m_MoveLineList.Clear();
	}

	public static void LockOnClear()
	{
		BattleBallSequence.SetLockOnPanelNo(0);
	}

	public static void SetLock(bool isLock)
	{
		Instance.m_Lock = isLock;
	}

	/// <summary>The input's data ends with its phase: the move lines and the turn-start FS.</summary>
	public static void ClearInputPhaseData()
	{
		ClearMoveLine();
		Instance.m_TurnStartFsValue = 0;
	}

	/// <summary>Shows the player's FS gauge.</summary>
	public static void UpdateFsGauge()
	{
		Instance.m_FsGaugeLabel.SafeText(BattleTeamManager.GetFsValue(BattleConst.OFFENSE_TEAM).ToString());
	}
}
