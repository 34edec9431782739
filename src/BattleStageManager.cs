using UnityEngine;

/// <summary>
/// ステージ管理: each team's panels (0-9) with their statuses and effects, and the cosmo each team holds on the field.
/// </summary>
public class BattleStageManager : ElveVia.CMNBehaviour<BattleStageManager>
{
	public const int PANEL_NUM = 10;

	int[] m_PanelStatus = new int[BattleConst.TEAM_NUM * PANEL_NUM];
	Battle.PanelEffectType[] m_PanelEffect = new Battle.PanelEffectType[BattleConst.TEAM_NUM * PANEL_NUM];
	int[] m_CosmoField = new int[BattleConst.TEAM_NUM];

	/// <summary>The statuses of every panel, team 0's then team 1's.</summary>
	public static int[] panelStatusList
	{
		get { return Instance.m_PanelStatus; }
		set { Instance.m_PanelStatus = value; }
	}

	public static bool IsStatus(int teamKey, int panelNo, int status)
	{
		return (Instance.m_PanelStatus[teamKey * PANEL_NUM + panelNo] & status) != 0;
	}

	/// <summary>Sets the effect of the panel, or of all the team's panels.</summary>
	public static void SetPanelEffect(int teamKey, int panelNo, Battle.PanelEffectType effect)
	{
		for (int i = 0; i < PANEL_NUM; i++)
		{
			if (panelNo == (int)Battle.PanelEffectType.ALL || panelNo == i)
			{
				Instance.m_PanelEffect[teamKey * PANEL_NUM + i] = effect;
			}
		}
	}

	/// <summary>The team's field shows the cosmo it holds.</summary>
	public static void UpdateCosmoField(int teamKey)
	{
		Instance.m_CosmoField[teamKey] = BattleTeamManager.GetCosmo(teamKey);
	}

	/// <summary>Each unit on the field takes on the status of its panel.</summary>
	public static void PanelStatusInfectCheckAllUnit()
	{
		for (int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++)
		{
			foreach (BattleUnit unit in BattleManager.GetUnitList(teamKey))
			{
				if (unit.removed || !unit.infield) continue;
				unit.panelStatus = Instance.m_PanelStatus[teamKey * PANEL_NUM + unit.M_HomePanel];
			}
		}
	}
}
