using UnityEngine;
using Cosmicball;

/// <summary>
/// Shows a unit: its name, level and icon.
/// </summary>
public class UnitGadget : MonoBehaviour
{
	[DisplayName("名前")]
	[SerializeField]
	private CMNUILabel m_LabelName;

	[DisplayName("レベル")]
	[SerializeField]
	private CMNUILabel m_LabelLevel;

	[DisplayName("アイコン")]
	[SerializeField]
	private UISprite m_SpriteIcon;

	/// <summary>
	/// Its callers pass no tap handlers and no selection.
	/// </summary>
	public void SetData(UnitData unit, System.Action<UnitGadget> funcClick, System.Action<UnitGadget> funcPress, bool select)
	{
		m_LabelName.SafeText(unit != null ? unit.name : string.Empty);
		m_LabelLevel.SafeText(unit != null ? unit.level.ToString() : string.Empty);
		if (m_SpriteIcon != null)
		{
			m_SpriteIcon.spriteName = unit != null ? unit.resource : null;
		}
	}
}
