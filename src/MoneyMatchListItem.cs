/*
 * Draws one row of a money match list from a Data struct and forwards taps to that row's onClick,
 * passing its match data. The row shows the match name and, when a team is set, the team's name
 * and label. It then shows either the attendant count for slots with no team or match progress for
 * slots with one. The selection highlight follows the selected flag.
 */
using UnityEngine;
using ElveVia;
using Cosmicball;

public class MoneyMatchListItem : ListItemGeneric<MoneyMatchListItem.Data>
{
	public struct Data
	{
		public TeamData team;
		public MoneyMatchData data;
		public bool selected;
		public System.Action<MoneyMatchData> onClick;
	}

	[DisplayName("開催中とか…")]
	[SerializeField]
	private CMNUILabel m_LabelEventPeriod;

	[DisplayName("マッチング名")]
	[SerializeField]
	private CMNUILabel m_LabelName;

	[SerializeField]
	[DisplayName("現在開催人数")]
	private CMNUILabel m_LabelAttendant;

	[SerializeField]
	[DisplayName("選択時に出すオブジェクト")]
	private GameObject m_ObjectSelect;

	[DisplayName("開催中のチームがある時に表示")]
	[SerializeField]
	private GameObject m_ObjectTeam;

	[DisplayName("紐づいているチーム")]
	[SerializeField]
	private CMNUILabel m_LabelTeam;

	protected override void OnItemShow(int index, Data item)
	{
		SetData(item.data, item.team, item.selected);
	}

	protected override void OnItemHide(int index, Data item)
	{
	}

	protected override void OnItemRelease(int index, Data item)
	{
	}

	private void SetData(MoneyMatchData data, TeamData team, bool isSelect)
	{
		// A null match leaves the row's previous contents, including its highlight, unchanged.
		if (data == null)
		{
			return;
		}

		if (m_LabelEventPeriod != null)
		{
			if (team != null && team.name != null)
			{
				m_LabelEventPeriod.enabled = true;
				m_LabelEventPeriod.text = CMNUtil.StrFormat(TextData.GetText("Colosseum", 40102), team.name);
			}
			else
			{
				m_LabelEventPeriod.enabled = false;
			}
		}

		m_ObjectTeam.SafeActive(team != null);
		if (team != null)
		{
			// Team label text ids start at 301001 for team_id 1, so team_id 3 reads entry 301003.
			m_LabelTeam.SafeText(TextData.GetText("Param", 301001 + team.team_id - 1));
		}

		if (m_LabelName != null)
		{
			m_LabelName.text = data.name;
		}
		if (m_LabelAttendant != null)
		{
			// オーナーがいない枠
			if (team == null)
			{
				// A negative owner_num is written back into data as 0 before display.
				if (data.owner_num < 0)
				{
					data.owner_num = 0;
				}
				m_LabelAttendant.text = CMNUtil.StrFormat(TextData.GetText("Colosseum", 40101), data.owner_num.ToString());
			}
			// オーナーがいる枠
			else
			{
				m_LabelAttendant.text = CMNUtil.StrFormat(TextData.GetText("Colosseum", 40107), data.done_match_num.ToString(), data.all_match_num.ToString());
			}
		}
		m_ObjectSelect.SafeActive(isSelect);
	}

	public void OnClick()
	{
		Data itemData = this.ItemData;
		// 個別のクリック
		if (itemData.onClick != null)
		{
			itemData.onClick.Invoke(itemData.data);
		}
	}
}
