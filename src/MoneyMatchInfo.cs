/*
 * Renders the detail panel for one money match slot and routes its three buttons back to the
 * caller through settable actions. SetData fills the name and attendant count, then branches on
 * team_id. A positive id shows the owner view with match progress and the end button; otherwise
 * the challenger view with a hold button is shown. The buttons arrive through ReceiveLinkPrefab
 * and must be linked before SetData, which uses them without null checks. The rule button opens a
 * dialog with the slot's regulation text.
 */
using UnityEngine;
using ElveVia;
using Cosmicball;

public class MoneyMatchInfo : CMNBehaviour
{
	[SerializeField]
	[DisplayName("マッチング名")]
	private CMNUILabel m_LabelName;

	[SerializeField]
	[DisplayName("現在開催人数")]
	private CMNUILabel m_LabelAttendant;

	[SerializeField]
	[DisplayName("マニー情報１のオブジェクト")]
	private GameObject m_ObjectMoney1;

	[SerializeField]
	[DisplayName("マニー情報１のタイトル")]
	private CMNUILabel m_LabelMoney1Title;

	[SerializeField]
	[DisplayName("マニー情報１の値")]
	private CMNUILabel m_LabelMoney1Value;

	[SerializeField]
	[DisplayName("マニー情報２のオブジェクト")]
	private GameObject m_ObjectMoney2;

	[SerializeField]
	[DisplayName("マニー情報２のタイトル")]
	private CMNUILabel m_LabelMoney2Title;

	[SerializeField]
	[DisplayName("マニー情報２の値")]
	private CMNUILabel m_LabelMoney2Value;

	[SerializeField]
	[DisplayName("現在終了済みの試合数")]
	private CMNUILabel m_LabelMatchNum;

	private CmnButton m_ButtonChallenge;
	private CmnButton m_ButtonHold;
	private CmnButton m_ButtonEndNow;

	private MoneyMatchData m_Data;
	/// <summary>
	/// Teams keyed by int; IsAlreadyOpen scans its values, so it must be set before
	/// SetChallengerData runs.
	/// </summary>
	private System.Collections.Generic.Dictionary<int, TeamData> m_DictTeam;

	public System.Action<MoneyMatchData> ClickButtonChallenge { private get; set; }
	public System.Action<MoneyMatchData> ClickButtonHold { private get; set; }
	public System.Action<MoneyMatchData> ClickEndNow { private get; set; }

	public void SetData(MoneyMatchData data, System.Collections.Generic.Dictionary<int, TeamData> dictTeam)
	{
		m_Data = data;
		m_DictTeam = dictTeam;
		if (data == null)
		{
			// A null slot is still stored, so later button clicks pass null to the handlers, while
			// labels and buttons stay as they were.
			return;
		}

		if (m_LabelName != null)
		{
			m_LabelName.text = data.name;
		}

		if (m_LabelAttendant != null)
		{
			if (data.owner_num < 0)
			{
				// A negative attendant count is written back into data as 0, not only clamped for
				// display.
				data.owner_num = 0;
			}
			m_LabelAttendant.text = CMNUtil.StrFormat(TextData.GetText("Colosseum", 40101), data.owner_num.ToString());
		}

		if (data.team_id > 0)
		{
			SetOwnerData(data);
		}
		else
		{
			SetChallengerData(data);
		}
	}

	private void SetOwnerData(MoneyMatchData data)
	{
		m_ButtonChallenge.Active(true);
		m_ButtonHold.Active(false);
		m_ButtonEndNow.Active(true);

		// The owner view enables challenge only at owner_num 2 or more; the challenger view
		// enables it at 1 or more.
		if (data.owner_num <= 1)
		{
			m_ButtonChallenge.Disable();
		}
		else
		{
			m_ButtonChallenge.Enable();
		}

		if (m_LabelMatchNum != null)
		{
			m_LabelMatchNum.enabled = true;
			m_LabelMatchNum.text = CMNUtil.StrFormat(TextData.GetText("Colosseum", 40107), data.done_match_num.ToString(), data.all_match_num.ToString());
		}

		// 全試合の終了が完了しているか
		if (data.done_match_num >= data.all_match_num)
		{
			m_ButtonEndNow.SetText(TextData.GetText("Colosseum", 40111));
		}
		else
		{
			m_ButtonEndNow.SetText(TextData.GetText("Colosseum", 40110));
		}

		// チャレンジマニー／試合に残るマニー
		if (m_LabelMoney1Title != null)
		{
			m_LabelMoney1Title.text = TextData.GetText("Colosseum", 40103);
		}
		if (m_LabelMoney2Title != null)
		{
			m_LabelMoney2Title.text = TextData.GetText("Colosseum", 40105);
		}
		if (m_LabelMoney1Value != null)
		{
			m_LabelMoney1Value.text = CMNUtil.StrFormat(TextData.GetText("Colosseum", 40116), data.challenge_money.ToString());
		}
		if (m_LabelMoney2Value != null)
		{
			m_LabelMoney2Value.text = CMNUtil.StrFormat(TextData.GetText("Colosseum", 40116), data.left_money.ToString());
		}
	}

	private void SetChallengerData(MoneyMatchData data)
	{
		m_ButtonChallenge.Active(true);
		m_ButtonHold.Active(true);
		m_ButtonEndNow.Active(false);

		// Hold is disabled while any team in the dictionary already has a money match.
		if (IsAlreadyOpen())
		{
			m_ButtonHold.Disable();
		}
		else
		{
			m_ButtonHold.Enable();
		}

		if (data.owner_num <= 0)
		{
			m_ButtonChallenge.Disable();
		}
		else
		{
			m_ButtonChallenge.Enable();
		}

		if (m_LabelMatchNum != null)
		{
			// The challenger view hides the progress label.
			m_LabelMatchNum.enabled = false;
		}

		// チャレンジマニー／試合に残るマニー
		if (m_LabelMoney1Title != null)
		{
			m_LabelMoney1Title.text = TextData.GetText("Colosseum", 40103);
		}
		if (m_LabelMoney2Title != null)
		{
			m_LabelMoney2Title.text = TextData.GetText("Colosseum", 40104);
		}
		if (m_LabelMoney1Value != null)
		{
			m_LabelMoney1Value.text = CMNUtil.StrFormat(TextData.GetText("Colosseum", 40116), data.challenge_money.ToString());
		}
		if (m_LabelMoney2Value != null)
		{
			m_LabelMoney2Value.text = CMNUtil.StrFormat(TextData.GetText("Colosseum", 40116), data.open_money.ToString());
		}
	}

	public void ReceiveLinkPrefab(LinkPrefab.SendParam param)
	{
		// Each linked object is checked against the three names in turn; the first match stores
		// the component and sets its caption, and the later checks are skipped.
		if (param.SetComponentToObjectWithNameCheck(ref m_ButtonChallenge, "BtnChallenge"))
		{
			m_ButtonChallenge.SetText(TextData.GetText("Colosseum", 40108));
		}
		else if (param.SetComponentToObjectWithNameCheck(ref m_ButtonHold, "BtnHold"))
		{
			m_ButtonHold.SetText(TextData.GetText("Colosseum", 40109));
		}
		else if (param.SetComponentToObjectWithNameCheck(ref m_ButtonEndNow, "BtnEndNow"))
		{
			m_ButtonEndNow.SetText(TextData.GetText("Colosseum", 40110));
		}
	}

	public void OnClickButtonChallenge()
	{
		if (this.ClickButtonChallenge != null)
		{
			this.ClickButtonChallenge(m_Data);
		}
	}

	public void OnClickButtonHold()
	{
		if (this.ClickButtonHold != null)
		{
			this.ClickButtonHold(m_Data);
		}
	}

	public void OnClickButtonEndNow()
	{
		if (this.ClickEndNow != null)
		{
			this.ClickEndNow(m_Data);
		}
	}

	/// <summary>
	/// 対戦枠ルール表示.
	/// </summary>
	public void OnClickRule()
	{
		if (m_Data == null)
		{
			return;
		}

		var goUIRoot = ElveVia.SceneBase.Instance.Panel2D();
		// ダイアログ作成
		var dialog = AppDialog.GetDialog(AppDialog.EDialogSize.eL, AppDialog.EDialogType.eClose, "MoneyMatchRule",
			goUIRoot != null ? goUIRoot.transform : null);

		string title = TextData.GetText("Colosseum", 40408);
		string message = m_Data.Regulation;
		// An empty or missing regulation falls back to a fixed text entry.
		if (string.IsNullOrEmpty(message))
			message = CMNUtil.StrFormat(TextData.GetText("SingleMode", 90605));

		dialog.SetData(title, message, null);
		dialog.Open();
	}

	/// <summary>
	/// 全チーム内からオープン中の枠をさがす.
	/// </summary>
	private bool IsAlreadyOpen()
	{
		// Any one team with a non-null moneyMatchInfo answers true; an empty dictionary answers
		// false.
		foreach (TeamData team in m_DictTeam.Values)
		{
			if (team.moneyMatchInfo != null)
			{
				return true;
			}
		}
		return false;
	}
}
