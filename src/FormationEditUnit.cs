/*
 * One selectable unit slot in the formation window. SetData binds unit data and an optional tap
 * callback, and Select shows the pick number with an inside or outside marker. The unit gadget
 * arrives through ReceiveLinkPrefab, which must run before SetData for the unit to be drawn.
 */
using UnityEngine;
using Cosmicball;
using ElveVia;

public class FormationEditUnit : WindowBase
{
	[BeginGroup("選択")]
	[SerializeField]
	[DisplayName("GameObject")]
	private GameObject m_ObjSelect;
	[DisplayName("選択番号")]
	[SerializeField]
	private CMNUILabel m_LabelSelect;
	[DisplayName("選択ポジション")]
	[SerializeField]
	[EndGroup]
	private UISprite m_SpriteSelect;

	private UnitGadget		m_UnitGadget;
	private UnitData		m_UnitData;
	private System.Action<FormationEditUnit>	m_FuncButton;
	private int		m_SelectNumber;

	public int Number
	{
		set
		{
			CMNDebug.Log("SetNumber " + value);
		}
	}

	public UnitData UnitData
	{
		get { return m_UnitData; }
	}

	public int Select
	{
		get { return m_SelectNumber; }
		set
		{
			m_SelectNumber = value;
			if (m_SelectNumber > 0)
			{
				m_ObjSelect.SafeActive(true);
				m_LabelSelect.SafeText(m_SelectNumber.ToString());
				// Picks 1 to 3 use the inside icon and 4 or higher the outside icon; 0 or less
				// hides the marker.
				if( m_SelectNumber <= 3 )
					m_SpriteSelect.spriteName = "Icon_Inside";
				else
					m_SpriteSelect.spriteName = "Icon_Outside";
			}
			else
			{
				m_ObjSelect.SafeActive(false);
			}
		}
	}

	public void ReceiveLinkPrefab(LinkPrefab.SendParam param)
	{
		m_UnitGadget = param.gmo.GetComponentInChildren<UnitGadget>();
	}
	
	public void SetData( UnitData unit, System.Action<FormationEditUnit> func )
	{
		m_ObjSelect.SafeActive(false);
		m_UnitData = unit;
		m_FuncButton = func;
		if (base.collider != null)
		{
			// ボタン関数がなかったらタッチ消す
			base.collider.enabled = (m_FuncButton != null);
		}
		if (m_UnitGadget != null)
		{
			m_UnitGadget.SetData(m_UnitData, null, null, false);
		}
	}
	
	public void OnClickButton()
	{
		// Taps on a unit that already has a number are ignored, so each unit is counted once until
		// Select is reset to 0.
		if (m_FuncButton != null && m_SelectNumber <= 0)
		{
			m_FuncButton(this);
		}
	}
}
