using UnityEngine;
using Cosmicball;

/// <summary>
/// Shows a club by its name.
/// </summary>
public class ClubGadget : MonoBehaviour
{
	[DisplayName("クラブ名")]
	[SerializeField]
	private CMNUILabel m_LabelName;

	public void SetData(ClubData club)
	{
		m_LabelName.SafeText(club != null ? club.name : string.Empty);
	}
}
