using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトルボール: the ball, its owner, its ring and its state.
/// </summary>
public class BattleBall : ElveVia.CMNBehaviour<BattleBall>
{
	/// <summary>The ball's model.</summary>
	[SerializeField]
	GameObject m_Model;
	/// <summary>The ring under the ball's owner.</summary>
	[SerializeField]
	GameObject m_OwnerRing;

	int m_OwnershipUnitClogsNo;
	Battle.BallState m_BallState;
	List<int> m_PassConnectList = new List<int>();

	/// <summary>The ball's owner, team x 10 + unit number.</summary>
	public static int ownershipUnitClogsNo
	{
		get { return Instance.m_OwnershipUnitClogsNo; }
		set { Instance.m_OwnershipUnitClogsNo = value; }
	}

	/// The ball as shown.
	public static Transform BallShow
	{
		get { return Instance.transform; }
	}

	public static void ChangeBallState(Battle.BallState state)
	{
		Instance.m_BallState = state;
	}

	public static void SetBallOwnerRingEnable(bool enable)
	{
		Instance.m_OwnerRing.SafeActive(enable);
	}

	public static void RendererEnable(bool enable)
	{
		Instance.m_Model.SafeActive(enable);
	}

	/// <summary>Ends the passes' links.</summary>
	public static void ResetPassConnectInfo()
	{
		Instance.m_PassConnectList.Clear();
	}
}
