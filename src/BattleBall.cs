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
	/// <summary>The ball's trail.</summary>
	[SerializeField]
	GameObject m_Trail;

	int m_OwnershipUnitClogsNo;
	Battle.BallState m_BallState;
	List<int> m_PassConnectList = new List<int>();
	/// The frames of the ball's throw: x its start, y its arrival.
	Vector2Int m_ThrowFrameInfo;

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

	/// The ball's model, which spins inside the ball as shown.
	public static Transform BallCore
	{
		get { return Instance.m_Model.transform; }
	}

	/// <summary>The unit (team x 10 + unit number) takes the ball; moveToOwner puts the ball in its hands.</summary>
	public static void ChangeOwnership(int clogsNo, bool moveToOwner)
	{
		Instance.m_OwnershipUnitClogsNo = clogsNo;
		if (moveToOwner)
		{
			BallShow.position = BattleManager.GetUnit(clogsNo / 10, clogsNo % 10).ballGrabTf.position;
		}
	}

	/// <summary>Of the units (team x 10 + unit number), the one nearest the ball.</summary>
	public static int GetCloseUnitClogsNo(int[] clogsNoList)
	{
		int closeClogsNo = -1;
		float closeSqrDist = float.MaxValue;
		foreach (int clogsNo in clogsNoList)
		{
			Vector3 d = BattleManager.GetUnit(clogsNo / 10, clogsNo % 10).unitPosition - BallShow.position;
			float sqrDist = d.x * d.x + d.y * d.y + d.z * d.z;
			if (sqrDist < closeSqrDist)
			{
				closeSqrDist = sqrDist;
				closeClogsNo = clogsNo;
			}
		}
		return closeClogsNo;
	}

	public static void SetTrailEnabled(bool enable)
	{
		Instance.m_Trail.SafeActive(enable);
	}

	/// <summary>The ball is in no throw.</summary>
	public static void ResetBallThrowFrameInfo()
	{
		Instance.m_ThrowFrameInfo = new Vector2Int(0, 0);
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
