using UnityEngine;

/// <summary>
/// カメラ管理: the camera moves to one of its set positions.
/// </summary>
public class BattleCameraManager : ElveVia.CMNBehaviour<BattleCameraManager>
{
	/// <summary>0: the action's view, 1: the operation's view.</summary>
	[SerializeField]
	Vector3[] m_Positions;

	public static void MoveStart(int type)
	{
		Instance.transform.position = Instance.m_Positions[type];
	}
}
