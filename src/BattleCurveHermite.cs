using UnityEngine;

/// <summary>
/// エルミート曲線: moves its object from one end point to the other along the tangents at each end, over the given seconds.
/// </summary>
public class BattleCurveHermite : MonoBehaviour
{
	Vector3[] m_EndPtList;
	Vector3[] m_TangentVecList;
	float m_Sec;
	float m_Time;
	bool m_Moving;

	/// Whether it is still on the curve.
	public bool moving { get { return m_Moving; } }

	/// <summary>Starts the move from endPtList[0] to endPtList[1], leaving and arriving along tangentVecList[0] and [1] (CUBIC_PRIME: the one curve).</summary>
	public void SetCurveInfo(Vector3[] endPtList, Vector3[] tangentVecList, Battle.CurveType curveType, float sec)
	{
		m_EndPtList = endPtList;
		m_TangentVecList = tangentVecList;
		m_Sec = sec;
		m_Time = 0f;
		m_Moving = true;
	}

	void Update()
	{
		if (!m_Moving) return;
		m_Time += Time.deltaTime;
		float t = Mathf.Min(1f, m_Time / m_Sec);
		// cubic Hermite basis
		float t2 = t * t;
		float t3 = t2 * t;
		transform.position = m_EndPtList[0] * (2f * t3 - 3f * t2 + 1f) + m_TangentVecList[0] * (t3 - 2f * t2 + t)
			+ m_EndPtList[1] * (-2f * t3 + 3f * t2) + m_TangentVecList[1] * (t3 - t2);
		if (1f <= t) m_Moving = false;
	}
}
