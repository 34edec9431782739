// Stand-in for the framework's common button: a tappable object with a caption label.
using UnityEngine;

public class CmnButton : MonoBehaviour
{
	[SerializeField]
	CMNUILabel m_Label;

	public string Text
	{
		set { SetText(value); }
	}

	public void SetText(string text)
	{
		m_Label.SafeText(text);
	}

	/// <summary>Shows or hides the button.</summary>
	public void Active(bool active)
	{
		gameObject.SetActive(active);
	}

	/// <summary>An enabled button takes taps: its collider is on.</summary>
	public void Enable()
	{
		SetEnable(true);
	}

	public void Disable()
	{
		SetEnable(false);
	}

	void SetEnable(bool enable)
	{
		Collider col = GetComponent<Collider>();
		if (col != null) col.enabled = enable;
	}
}
