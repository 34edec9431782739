using UnityEngine;

/// <summary>
/// チーム管理: each team's score, cosmo, FS gauge and cosmo seal.
/// </summary>
public class BattleTeamManager : ElveVia.CMNBehaviour<BattleTeamManager>
{
	int[] m_Score = new int[BattleConst.TEAM_NUM];
	int[] m_Cosmo = new int[BattleConst.TEAM_NUM];
	int[] m_FsValue = new int[BattleConst.TEAM_NUM];

	/// <summary>The FS gauges start at the first or last attacker's value.</summary>
	public static void Setup(BattleConstValueData value, int firstAttackTeamKey)
	{
		for (int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++)
		{
			Instance.m_FsValue[teamKey] = teamKey == firstAttackTeamKey ? value.fs_point_start_first : value.fs_point_start_last;
		}
	}

	public static void SetTeamData(int teamKey, int score, int cosmo)
	{
		Instance.m_Score[teamKey] = score;
		Instance.m_Cosmo[teamKey] = cosmo;
	}

	public static int GetScore(int teamKey)
	{
		return Instance.m_Score[teamKey];
	}

	public static int GetCosmo(int teamKey)
	{
		return Instance.m_Cosmo[teamKey];
	}

	public static int GetFsValue(int teamKey)
	{
		return Instance.m_FsValue[teamKey];
	}

	/// <summary>A team's cosmo is sealed by a trait, and what a trait does is not in these files: no team is sealed.</summary>
	public static void UpdateCosmoSeal(int turnNum)
	{
	}

	public static bool IsCosmoSeal(int teamKey)
	{
		return false;
	}
}
