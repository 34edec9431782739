// Stand-in for the framework's countdown timer: counts down in game time, shows the seconds left and raises m_EndEvent at zero.
using UnityEngine;

public class CountDownTimer : MonoBehaviour
{
	[SerializeField]
	CMNUILabel m_LabelCount;

	public System.Action m_EndEvent;

	float m_Rest;
	bool m_Counting;

	/// <summary>Starts counting down from count seconds.</summary>
	public void SetCount(int count)
	{
		m_Rest = count;
		m_Counting = true;
		m_LabelCount.SafeText(count.ToString());
	}

	void Update()
	{
		if (!m_Counting) return;
		m_Rest -= Time.deltaTime;
		if (m_Rest <= 0f)
		{
			m_Rest = 0f;
			m_Counting = false;
		}
		m_LabelCount.SafeText(((int)System.Math.Ceiling(m_Rest)).ToString());
		if (!m_Counting && m_EndEvent != null)
		{
			m_EndEvent();
		}
	}
}
