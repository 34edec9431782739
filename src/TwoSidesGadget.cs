using UnityEngine;

/// <summary>
/// A part with two looks, one for each side; Switching shows one and hides the other.
/// </summary>
public class TwoSidesGadget : MonoBehaviour
{
	[DisplayName("true側")]
	[SerializeField]
	private GameObject m_ObjTrue;

	[DisplayName("false側")]
	[SerializeField]
	private GameObject m_ObjFalse;

	public void Switching(bool value)
	{
		m_ObjTrue.SafeActive(value);
		m_ObjFalse.SafeActive(!value);
	}
}
