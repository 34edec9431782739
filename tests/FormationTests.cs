/*
 * Tests the lineup screen that FormationCase builds, running against a local GameServer reached
 * through HttpRequestManager.BaseUrl. Own units are tapped to number them, and decide or the time
 * limit sends the finished order to the server and then runs the next callback, which only bumps
 * m_Next. Console output is captured after the build, so the server's log of request bodies can be
 * searched for what was sent and how many times. Dispose restores the console and stops the
 * server.
 */
using System;
using System.IO;
using Cosmicball;
using UnityEngine;
using Xunit;

// The lineup screen as the example builds it, against the server stand-in in-process.
public class FormationTests : IDisposable
{
	GameServer m_Server = new GameServer();
	FormationCase.Screen m_Screen;
	int m_Next;
	StringWriter m_Log = new StringWriter();
	TextWriter m_Out = Console.Out;

	public FormationTests()
	{
		EngineHost.Reset();
		m_Server.Start(0);
		HttpRequestManager.BaseUrl = "http://127.0.0.1:" + m_Server.Port + "/";
		RuntimeData.CurrentBattleId = 0;
		m_Screen = FormationCase.Build();
		Console.SetOut(m_Log);
	}

	public void Dispose()
	{
		Console.SetOut(m_Out);
		m_Server.Stop();
	}

	/// <summary>
	/// Single conduct goes through SetDataSingle with stage 3 and an empty array; the other
	/// conducts go through SetData. The own club's units log as ids 101 to 106 in slot order.
	/// </summary>
	void SetData(FormationEditController.Conduct conduct)
	{
		ClubData own = FormationCase.Club("Own", 1, 101, "A", "B", "C", "D", "E", "F");
		ClubData rival = FormationCase.Club("Rival", 2, 201, "G", "H", "I", "J", "K", "L");
		if (conduct == FormationEditController.Conduct.Single) m_Screen.Controller.SetDataSingle(own, rival, () => m_Next++, 3, new int[0]);
		else m_Screen.Controller.SetData(conduct, own, rival, () => m_Next++);
	}

	/// <summary>
	/// Returns the pick number shown on each of the six own slots, where 0 means not picked.
	/// </summary>
	int[] Shown()
	{
		int[] shown = new int[6];
		for (int i = 0; i < 6; i++) shown[i] = m_Screen.Shown(i);
		return shown;
	}

	/// <summary>
	/// Sends a create_room request directly and waits up to 10 s for the answer, so the server
	/// holds a battle before the screen is used.
	/// </summary>
	int CreateRoom()
	{
		HttpMsgPackRequest answer = null;
		HttpRequestManager.Request(HttpRequestDefine.SINGLEMODE_CREATE_ROOM, new RequestData_SingleModeCreateRoom(0, 1, 1, new int[6], null, 0, 0), r => answer = r);
		Host.Run(10f, () => answer != null, 0.01f);
		return answer.GetResponseData<ResponseData_SingleModeCreateRoom>().battle_id;
	}

	[Fact]
	public void TapsNumberOwnUnitsOnceAndResetClears()
	{
		SetData(FormationEditController.Conduct.Single);
		m_Screen.TapOwn(2);
		m_Screen.TapOwn(0);
		m_Screen.TapOwn(2);
		Assert.False(m_Screen.TapRival(0));
		// Taps number slots in pick order, and a second tap on slot 2 keeps its 1, so slot 2 shows
		// 1 and slot 0 shows 2. A rival tap is refused.
		Assert.Equal(new[] { 2, 0, 1, 0, 0, 0 }, Shown());
		m_Screen.TapOwn(1);
		m_Screen.TapOwn(5);
		Assert.Equal("Icon_Inside", m_Screen.Own[1].GetComponentInChildren<UISprite>().spriteName);
		Assert.Equal("Icon_Outside", m_Screen.Own[5].GetComponentInChildren<UISprite>().spriteName);
		// Reset clears every number, and the next tap starts again at 1.
		m_Screen.TapReset();
		Assert.Equal(new int[6], Shown());
		m_Screen.TapOwn(4);
		Assert.Equal(1, m_Screen.Shown(4));
	}

	[Fact]
	public void DecideSingleCreatesRoomInPickOrderAndRunsNext()
	{
		SetData(FormationEditController.Conduct.Single);
		m_Screen.TapOwn(5);
		m_Screen.TapOwn(1);
		m_Screen.TapDecide();
		// Decide numbers the unpicked slots after the picked ones in slot order. Slots 5 and 1
		// keep 1 and 2, then slots 0, 2, 3 and 4 get 3 to 6. The logged formation lists units in
		// that order: 106, 102, 101, 103, 104, 105.
		Assert.Equal(new[] { 3, 2, 4, 5, 6, 1 }, Shown());
		Assert.False(m_Screen.Decide.activeSelf || m_Screen.Reset.activeSelf);
		Assert.True(m_Screen.Wait.activeSelf);
		Assert.Equal(0, m_Next);	// the answer comes on a later frame
		Host.Run(10f, () => m_Next > 0, 0.01f);
		Assert.Equal(1, m_Next);
		// The server's first room gets battle id 1, which is stored in RuntimeData.
		Assert.Equal(1, RuntimeData.CurrentBattleId);
		Assert.Contains("singlemode/create_room {\"event_id\":0,\"select_stage_id\":3,\"select_team_no\":1,\"unit_formation\":[106,102,101,103,104,105]", m_Log.ToString());
		// the time limit passing after a decide sends no second room
		Host.Run(30f);
		Assert.Equal(1, m_Next);
		// Splitting on the marker and subtracting one counts its occurrences in the log.
		Assert.Equal(1, m_Log.ToString().Split("create_room {").Length - 1);
	}

	[Fact]
	public void FailedCreateRoomLeavesWaitMarkerOn()
	{
		SetData(FormationEditController.Conduct.Single);
		// With the server stopped, decide still hides the buttons but never gets an answer, so
		// next never runs and the battle id stays 0.
		m_Server.Stop();
		m_Screen.TapDecide();
		Host.Run(3f);
		Assert.Equal(0, m_Next);
		Assert.Equal(0, RuntimeData.CurrentBattleId);
		Assert.True(m_Screen.Wait.activeSelf);
		Assert.False(m_Screen.Decide.activeSelf);
	}

	[Fact]
	public void DecideMatchingUpdatesFormationThenPollsEveryTenSecondsUntilStart()
	{
		// Two rooms give one battle whose formation the screen sends and a second one that starts
		// without a formation.
		int battle = CreateRoom();
		int other = CreateRoom();
		RuntimeData.CurrentBattleId = battle;
		SetData(FormationEditController.Conduct.Matching);
		m_Screen.TapDecide();
		// The polls ask for the battle current at each round: one without a formation yet.
		RuntimeData.CurrentBattleId = other;
		Host.Run(10f, () => Polls() == 1, 0.01f);
		float first = Time.time;
		Host.Run(2f);
		// Storing a formation for the other battle between polls lets the second poll find it
		// ready.
		HttpMsgPackRequest stored = null;
		HttpRequestManager.Request(HttpRequestDefine.COLOSSEUM_UPDATE_BATTLE_FORMATION, new RequestData_ColosseumUpdateBattleFormation(other, new int[6]), r => stored = r);
		Host.Run(7f, () => stored != null, 0.01f);
		Assert.NotNull(stored);
		Assert.Equal(0, m_Next);
		Host.Run(10f, () => Polls() == 2);
		// The second poll comes about 10 s after the first.
		Assert.InRange(Time.time - first, 9.9f, 10.3f);
		Host.Run(10f, () => m_Next > 0, 0.01f);
		Host.Run(30f);
		Assert.Equal(1, m_Next);
		// Once next has run, no more polls are sent during a further 30 s.
		Assert.Equal(2, Polls());
		// The update carries the battle id that was current at decide, and with no taps the units
		// keep slot order.
		Assert.Contains("colosseum/update_battle_formation {\"battle_id\":" + battle + ",\"unit_formation\":[101,102,103,104,105,106]}", m_Log.ToString());
	}

	int Polls()
	{
		return m_Log.ToString().Split("wait_ready_polling {").Length - 1;
	}

	[Fact]
	public void TimeLimitDecidesCurrentPicks()
	{
		SetData(FormationEditController.Conduct.Single);
		m_Screen.TapOwn(3);
		// The limit falls between 29.5 s and 30.5 s. The tapped slot 3 gets 1, and the others
		// follow in slot order.
		Host.Run(29.5f);
		Assert.False(m_Screen.Wait.activeSelf);
		Host.Run(1f);
		Assert.True(m_Screen.Wait.activeSelf);
		Assert.Equal(new[] { 2, 3, 4, 1, 5, 6 }, Shown());
	}

	[Fact]
	public void InfoWindowShowsTextsAndClosesOnItsButton()
	{
		FormationEditInfoController info = FormationCase.BuildInfo();
		info.SetData();
		// The title comes from the text data entry 90400 of SingleMode.
		Assert.Equal(ElveVia.TextData.GetText("SingleMode", 90400), FormationCase.Text(info.gameObject, "Title"));
		Assert.NotEqual("", FormationCase.Text(info.gameObject, "Message2"));
		GameObject close = info.transform.FindChild("ButtonClose/ButtonClose").gameObject;
		Assert.Equal("OK", FormationCase.Text(close, "Label"));
		// The tap sends OnClickButton to the info window, which then hides itself.
		Host.Tap(close, info.gameObject, "OnClickButton");
		Assert.False(info.gameObject.activeSelf);
	}
}
