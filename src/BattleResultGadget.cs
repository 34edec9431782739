using UnityEngine;

/// <summary>
/// リザルトギャジェット: the unit that has the last word and its comment.
/// </summary>
public class BattleResultGadget : MonoBehaviour
{
	[SerializeField]
	CMNUILabel m_NameLabel;
	[SerializeField]
	CMNUILabel m_CommentLabel;

	int m_Result;
	Cosmicball.UnitData m_UnitData;

	public void SetData(int result, Cosmicball.UnitData unitData)
	{
		m_Result = result;
		m_UnitData = unitData;
	}

	/// <summary>Shows the unit (the winning side's) with its win comment.</summary>
	public void Open()
	{
		gameObject.SetActive(true);
		m_NameLabel.SafeText(m_UnitData.name);
		m_CommentLabel.SafeText(m_UnitData.battle_win_comment);
	}
}
