/*
 * Tests the money match info panel and the list rows that MoneyMatchCase builds. SetData takes a
 * match and the team list and sets the buttons, labels and money values. The challenge, hold and
 * end-now buttons pass the current match to their delegates, and the rule button opens a
 * regulation dialog. Buttons are read back as strings of label, active and disabled state.
 */
using System.Collections.Generic;
using Cosmicball;
using UnityEngine;
using Xunit;

// The money match panel and list rows as the example builds them.
public class MoneyMatchTests
{
	MoneyMatchCase.Panel m_Panel;

	public MoneyMatchTests()
	{
		EngineHost.Reset();
		m_Panel = MoneyMatchCase.Build();
	}

	string Button(string name)
	{
		return MoneyMatchCase.ShowButton(m_Panel.Button(name));
	}

	[Fact]
	public void OwnerViewEnablesChallengeOnlyWithOthersAndShowsEndNow()
	{
		// The last two arguments give the "Matches: done/total" label; this match also yields 500
		// and 1200 money.
		MoneyMatchData owned = MoneyMatchCase.Match("Cup", 1, 2, 2, 5);
		m_Panel.Info.SetData(owned, MoneyMatchCase.Teams(owned));
		Assert.Equal("[Challenge] on", Button("BtnChallenge"));
		Assert.Equal("off", Host.OnOff(m_Panel.Button("BtnHold")));
		Assert.Equal("[End now] on", Button("BtnEndNow"));
		Assert.Equal("Matches: 2/5", m_Panel.Labels["MatchNum"].text);
		Assert.Equal("500 money", m_Panel.Labels["Money1Value"].text);
		Assert.Equal("1200 money", m_Panel.Labels["Money2Value"].text);

		// With 5 of 5 played, challenge is disabled and end-now reads All matches done.
		m_Panel.Info.SetData(MoneyMatchCase.Match("Cup", 1, 1, 5, 5), MoneyMatchCase.Teams(owned));
		Assert.Equal("[Challenge] on disabled", Button("BtnChallenge"));
		Assert.Equal("[All matches done] on", Button("BtnEndNow"));
	}

	[Fact]
	public void ChallengerViewHoldsOnlyWhenNoTeamHostsAndClampsParticipants()
	{
		// The participant count −2 shows as 0, and owner_num itself is set to 0.
		MoneyMatchData open = MoneyMatchCase.Match("League", 0, -2, 0, 5);
		// Teams built from a hosted Cup match disable hold and challenge; with Teams(null) both
		// are enabled.
		m_Panel.Info.SetData(open, MoneyMatchCase.Teams(MoneyMatchCase.Match("Cup", 1, 2, 0, 5)));
		Assert.Equal("[Hold] on disabled", Button("BtnHold"));
		Assert.Equal("[Challenge] on disabled", Button("BtnChallenge"));
		Assert.Equal("off", Host.OnOff(m_Panel.Button("BtnEndNow")));
		Assert.Equal("Participants: 0", m_Panel.Labels["Attendant"].text);
		Assert.Equal(0, open.owner_num);
		Assert.False(m_Panel.Labels["MatchNum"].enabled);
		Assert.Equal("Open money", m_Panel.Labels["Money2Title"].text);
		Assert.Equal("3000 money", m_Panel.Labels["Money2Value"].text);

		m_Panel.Info.SetData(MoneyMatchCase.Match("League", 0, 1, 0, 5), MoneyMatchCase.Teams(null));
		Assert.Equal("[Hold] on", Button("BtnHold"));
		Assert.Equal("[Challenge] on", Button("BtnChallenge"));
	}

	[Fact]
	public void ButtonsPassTheMatchAndRuleOpensItsRegulation()
	{
		List<MoneyMatchData> got = new List<MoneyMatchData>();
		m_Panel.Info.ClickButtonChallenge = got.Add;
		m_Panel.Info.ClickButtonHold = got.Add;
		m_Panel.Info.ClickEndNow = got.Add;
		MoneyMatchData owned = MoneyMatchCase.Match("Cup", 1, 2, 0, 5, "No helpers");
		m_Panel.Info.SetData(owned, MoneyMatchCase.Teams(null));
		m_Panel.Tap("BtnChallenge", "OnClickButtonChallenge");
		m_Panel.Tap("BtnEndNow", "OnClickButtonEndNow");
		MoneyMatchData open = MoneyMatchCase.Match("League", 0, 1, 0, 5);
		m_Panel.Info.SetData(open, MoneyMatchCase.Teams(null));
		m_Panel.Tap("BtnHold", "OnClickButtonHold");
		// Each button passes the match that SetData set last.
		Assert.Equal(new[] { owned, owned, open }, got);

		m_Panel.TapRule();
		Assert.True(m_Panel.Dialog.gameObject.activeInHierarchy);
		Assert.Equal("Rules", m_Panel.Dialog.Title);
		// A match without regulations shows "No regulation". After closing and one frame, a
		// regulation list shows each entry as "- text" followed by a line break.
		Assert.Equal("No regulation", m_Panel.Dialog.Message);
		m_Panel.Dialog.Close(true);
		EngineHost.RunFrame(0.1f);
		m_Panel.Info.SetData(owned, MoneyMatchCase.Teams(null));
		m_Panel.TapRule();
		Assert.Equal("- No helpers\n", m_Panel.Dialog.Message);
	}

	[Fact]
	public void NoMatchPassesNullAndOpensNoRule()
	{
		MoneyMatchData got = new MoneyMatchData();
		m_Panel.Info.ClickButtonChallenge = data => got = data;
		// With no match, challenge passes null to its delegate and the rule button opens no
		// dialog.
		m_Panel.Info.SetData(null, MoneyMatchCase.Teams(null));
		m_Panel.Info.OnClickButtonChallenge();
		m_Panel.TapRule();
		Assert.Null(got);
		Assert.Null(m_Panel.Dialog);
	}

	[Fact]
	public void RowShowsItsMatchAndClickPassesIt()
	{
		MoneyMatchCase.RegisterRow();
		MoneyMatchData owned = MoneyMatchCase.Match("Cup", 3, 2, 1, 4);
		MoneyMatchData open = MoneyMatchCase.Match("League", 0, -1, 0, 5);
		MoneyMatchData clicked = null;
		MoneyMatchListItem[] rows = MoneyMatchCase.ShowList(new GameObject("List"),
			new MoneyMatchListItem.Data { team = MoneyMatchCase.Teams(null)[2], data = owned, selected = true, onClick = data => clicked = data },
			new MoneyMatchListItem.Data { data = open });
		// The owned row shows its match count, host line, team B and selection; the open row hides
		// its period, team and selection.
		Assert.Equal("  row \"Cup\" \"Matches: 1/4\"  period \"Hosted by Novas\"  team on \"B\"  select on", MoneyMatchCase.ShowRow(rows[0]));
		Assert.Equal("  row \"League\" \"Participants: 0\"  period hidden  team off \"\"  select off", MoneyMatchCase.ShowRow(rows[1]));
		Host.Tap(rows[0].gameObject, rows[0].gameObject, "OnClick");
		Assert.Same(owned, clicked);
		// This row has no onClick set, and calling OnClick here is expected not to throw.
		rows[1].OnClick();
	}
}
