// Stand-in for the framework's group label: a header label and a value label shown or hidden together.
using UnityEngine;

public class GroupLabel : MonoBehaviour
{
	[SerializeField]
	CMNUILabel m_LabelHeader;
	[SerializeField]
	CMNUILabel m_LabelValue;

	public void SetData(string header, string value)
	{
		m_LabelHeader.SafeText(header);
		m_LabelValue.SafeText(value);
	}

	public void Enable()
	{
		gameObject.SetActive(true);
	}

	/// <summary>Hides the group.</summary>
	public void Disable()
	{
		gameObject.SetActive(false);
	}
}

public static class GroupLabelExtension
{
	/// <summary>SetData that skips a missing group.</summary>
	public static void SafeSetData(this GroupLabel group, string header, string value)
	{
		if (group != null) group.SetData(header, value);
	}

	public static void SafeSetData(this GroupLabel group, string header, int value)
	{
		SafeSetData(group, header, value.ToString());
	}
}
