using UnityEngine;

/// <summary>
/// ターン開始カットイン: the turn and the turn the battle is settled at.
/// </summary>
public class BattleTurnGadget : MonoBehaviour
{
	[SerializeField]
	CMNUILabel m_TurnLabel;
	[SerializeField]
	CMNUILabel m_SettlementTurnLabel;

	public void SetData(int turn, int settlementTurn)
	{
		m_TurnLabel.SafeText(turn.ToString());
		m_SettlementTurnLabel.SafeText(settlementTurn.ToString());
	}
}
