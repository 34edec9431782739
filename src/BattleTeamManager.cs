using UnityEngine;

/// <summary>
/// チーム管理: each team's score, cosmo, FS gauge and cosmo seal.
/// </summary>
public class BattleTeamManager : ElveVia.CMNBehaviour<BattleTeamManager>
{
	int[] m_Score = new int[BattleConst.TEAM_NUM];
	int[] m_Cosmo = new int[BattleConst.TEAM_NUM];
	int[] m_FsValue = new int[BattleConst.TEAM_NUM];
	int[] m_CosmoSealTurn = new int[BattleConst.TEAM_NUM];
	bool[] m_CosmoSeal = new bool[BattleConst.TEAM_NUM];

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

	public static void UpdateCosmoSeal(int turnNum)
	{
		for (int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++)
		{
			Instance.m_CosmoSeal[teamKey] = turnNum <= Instance.m_CosmoSealTurn[teamKey];
		}
	}

	public static bool IsCosmoSeal(int teamKey)
	{
		return Instance.m_CosmoSeal[teamKey];
	}
}
