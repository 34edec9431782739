/*
 * Tests the unit edit confirmation dialog that ConfirmCase builds. SetData fills the Before and
 * After panels and picks the message, and the decide and cancel taps report a choice through
 * ButtonFunction and then hide the dialog. The constructor resets engine state and builds a new
 * dialog, so each test starts clean.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The unit edit confirmation dialog as the example builds it.
public class ConfirmTests
{
	ConfirmCase.Dialog m_Dialog;

	public ConfirmTests()
	{
		EngineHost.Reset();
		m_Dialog = ConfirmCase.Build();
	}

	[Fact]
	public void SetDataShowsBothUnitsAndTheTeamMessage()
	{
		// The expected strings follow from the arguments. STR to DEX read one to four above HP.
		// The fifth argument (2, then 3) matches the number of bracketed slots shown before the
		// "-" placeholders, and a named skill fills a bracket in place of "(empty slot)".
		m_Dialog.Controller.SetData(ConfirmCase.Unit("Aya", 105, 0, 100, 2, null, "Quick Step"),
			ConfirmCase.Unit("Aya", 105, 2, 120, 3, "Comet Shot", "Quick Step", null, "Iron Wall"));
		Assert.Equal("Apply these changes to Team B?", m_Dialog.Message.text);
		Assert.Equal("Aya  HP 100  STR 101  AGI 102  VIT 103  DEX 104  special [(empty slot)]  skills [Quick Step] [(empty slot)] - -  helper icon off",
			ConfirmCase.ShowPanel(m_Dialog.Before));
		Assert.Equal("Aya  HP 120  STR 121  AGI 122  VIT 123  DEX 124  special [Comet Shot]  skills [Quick Step] [Iron Wall] [(empty slot)] -  helper icon off",
			ConfirmCase.ShowPanel(m_Dialog.After));

		string before = ConfirmCase.ShowPanel(m_Dialog.Before);
		// With a null before unit, SetData leaves the Before panel and the message as the previous
		// call set them.
		m_Dialog.Controller.SetData(null, ConfirmCase.Unit("Helper", -1, 0, 90, 1, null));
		Assert.Equal(before, ConfirmCase.ShowPanel(m_Dialog.Before));
		Assert.Equal("Apply these changes to Team B?", m_Dialog.Message.text);

		// The two units now differ in their second argument (105 and -1). The message then drops
		// the team name, and the After panel shows one empty slot with the helper icon on.
		m_Dialog.Controller.SetData(ConfirmCase.Unit("Aya", 105, 0, 100, 2, null), ConfirmCase.Unit("Helper", -1, 0, 90, 1, null));
		Assert.Equal("Apply these changes?", m_Dialog.Message.text);
		Assert.EndsWith("skills [(empty slot)] - - -  helper icon on", ConfirmCase.ShowPanel(m_Dialog.After));
	}

	[Fact]
	public void DecideAndCancelReportTheirChoiceAndClose()
	{
		List<int> got = new List<int>();
		// got.Add records each reported value: decide reports 1 and cancel 0, as the final list
		// check shows.
		m_Dialog.Controller.ButtonFunction = got.Add;
		// After a decide, the dialog root and the controller's BackGround are both inactive.
		Assert.True(m_Dialog.TapDecide());
		Assert.False(m_Dialog.Root.activeSelf);
		Assert.False(m_Dialog.Controller.BackGround.activeSelf);

		// A new dialog is built for each tap because the previous one is already closed.
		m_Dialog = ConfirmCase.Build();
		m_Dialog.Controller.ButtonFunction = got.Add;
		m_Dialog.TapCancel();
		Assert.Equal(new[] { 1, 0 }, got);
		Assert.False(m_Dialog.Root.activeSelf);

		// No ButtonFunction is set here, and cancel still closes the dialog.
		m_Dialog = ConfirmCase.Build();
		m_Dialog.TapCancel();
		Assert.False(m_Dialog.Root.activeSelf);
	}
}
