/*
 * Fills a three-label info window with fixed text entries, captions a linked button, and closes
 * the window when that button is clicked.
 */
using UnityEngine;
using Cosmicball;
using ElveVia;

public class FormationEditInfoController : WindowBase
{
	[SerializeField]
	[DisplayName("タイトル")]
	private CMNUILabel m_LabelTitle;
	[DisplayName("メッセージ1")]
	[SerializeField]
	private CMNUILabel m_LabelMessage1;
	[DisplayName("メッセージ2")]
	[SerializeField]
	private CMNUILabel m_LabelMessage2;

	public void SetData()
	{
		m_LabelTitle.SafeText(TextData.GetText("SingleMode", 90400));
		m_LabelMessage1.SafeText(TextData.GetText("SingleMode", 90401));
		m_LabelMessage2.SafeText(TextData.GetText("SingleMode", 90402));
	}

	public void CloseLinkPrefab(LinkPrefab.SendParam param)
	{
		// Takes the first CMNUILabel under the linked object, so the button's text must sit in its
		// hierarchy.
		CMNUILabel label = param.gmo.GetComponentInChildren<CMNUILabel>();
		label.SafeText(TextData.GetText("System", 10100));
	}
	
	public void OnClickButton()
	{
		Close(false);
	}
}
