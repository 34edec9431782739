using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ショット: the result of the turn's shot, and the player's unit that dealt the most damage.
/// </summary>
public class BattleBallShot : ElveVia.CMNBehaviour<BattleBallShot>
{
	/// The shot's hits.
	List<BattleUnit> m_HitUnitList = new List<BattleUnit>();
	Vector2Int m_MyTeamMaxDamageInfo;

	/// パネルの押し戻し距離
	public static float panelBackDist;

	/// <summary>x: the unit number, y: its damage (set by the shots).</summary>
	public static Vector2Int myTeamMaxDamageInfo
	{
		get { return Instance.m_MyTeamMaxDamageInfo; }
		set { Instance.m_MyTeamMaxDamageInfo = value; }
	}

	public static void ResetResult()
	{
		Instance.m_HitUnitList.Clear();
	}
}
