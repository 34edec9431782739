/*
 * Tests the debug overlay by reading the texts each frame draws from GUI.DrawnTexts and clicking
 * drawn buttons through GUI.Click, which take effect a frame later. A local GameServer serves the
 * tutorial clear request, and HttpRequestManager.BaseUrl points at the port it reports. Each mode
 * change is recorded through m_ChangeModeFunction. Console output is captured where the test waits
 * on server log lines, and Dispose stops the server after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Cosmicball;
using UnityEngine;
using Xunit;

// The debug display as the example builds it; the tutorial clear against the server stand-in in-process.
public class DebugDispTests : IDisposable
{
	GameServer m_Server = new GameServer();
	AppDebugDisp m_Disp;
	List<AppDebugDisp.EDisplayMode> m_Modes = new List<AppDebugDisp.EDisplayMode>();

	public DebugDispTests()
	{
		EngineHost.Reset();
		// The URL on the next line is built from the port the server reports after starting.
		m_Server.Start(0);
		HttpRequestManager.BaseUrl = "http://127.0.0.1:" + m_Server.Port + "/";
		RuntimeData.UserId = 0;
		m_Disp = DebugCase.Build();
		m_Disp.m_ChangeModeFunction = mode => m_Modes.Add(mode);
		// One half-second frame runs before each test so a first draw exists; the FPS label then
		// reads 2.0, one frame per 0.5 s.
		EngineHost.RunFrame(0.5f);
	}

	public void Dispose()
	{
		m_Server.Stop();
	}

	// The click acts on the next frame; returns what the frame after draws.
	IReadOnlyList<string> Click(string text)
	{
		Assert.True(GUI.Click(text));
		EngineHost.RunFrame(0.5f);
		EngineHost.RunFrame(0.5f);
		return GUI.DrawnTexts;
	}

	[Fact]
	public void ModeButtonCyclesThroughTheModes()
	{
		// Index 0 is the FPS label, index 1 the memory line, and index 2 the mode button, which is
		// labelled with the current mode.
		Assert.Equal(new[] { "FPS:2.0", "Normal" }, new[] { GUI.DrawnTexts[0], GUI.DrawnTexts[2] });
		Assert.StartsWith("Mem:", GUI.DrawnTexts[1]);
		// Each click advances the mode one step: Normal to Detail to Custom and back to Normal.
		Assert.Equal("Detail", Click("Normal")[2]);
		Assert.Equal("Custom", Click("Detail")[2]);
		Assert.Equal("Normal", Click("Custom")[2]);
		Assert.Equal(new[] { AppDebugDisp.EDisplayMode.Detail, AppDebugDisp.EDisplayMode.Custom, AppDebugDisp.EDisplayMode.Normal }, m_Modes);
	}

	[Fact]
	public void EachModeShowsTheUserAndItsOwnPart()
	{
		int custom = 0;
		m_Disp.m_EventDrawCustom += () => custom++;
		// The logged line, like the Clear Cache button, is drawn only in Detail mode.
		ElveVia.CMNDebug.Log("log line");
		Assert.Contains("UserID:---", GUI.DrawnTexts);
		Assert.DoesNotContain("Clear Cache", GUI.DrawnTexts);
		// A user id of 0 draws as "---". Setting 7 before the click makes the next draw show it.
		RuntimeData.UserId = 7;
		IReadOnlyList<string> detail = Click("Normal");
		Assert.Contains("UserID:7", detail);
		Assert.Contains("log line", detail);
		Assert.Contains("Clear Cache", detail);
		Assert.Equal(0, custom);
		IReadOnlyList<string> shown = Click("Detail");
		Assert.Contains("UserID:7", shown);
		Assert.DoesNotContain("Clear Cache", shown);
		// Click runs two frames after the mode becomes Custom, and each frame raises the custom
		// draw event once, so the count reaches 2.
		Assert.Equal(2, custom);
	}

	[Fact]
	public void MenuClearsLogCachesSaveDataAndQuits()
	{
		ElveVia.CMNDebug.Log("old line");
		RuntimeData.dictTeamDataCache = new Dictionary<int, TeamData>();
		SaveDataAccessor<SDPlayData>.Data = new SDPlayData();
		// Save writes savedata/SDPlayData.json under the base directory, which Clear SaveData must
		// delete.
		SaveDataAccessor.Save(typeof(SDPlayData));
		string file = Path.Combine(AppContext.BaseDirectory, "savedata", "SDPlayData.json");
		Assert.True(File.Exists(file));
		Assert.Contains("old line", Click("Normal"));

		Assert.DoesNotContain("old line", Click("Clear ConsoleLog"));
		Click("Clear Cache");
		Assert.Null(RuntimeData.dictTeamDataCache);
		Click("Clear SaveData");
		Assert.False(File.Exists(file));
		Assert.Null(SaveDataAccessor<SDPlayData>.Data);
		Assert.False(EngineHost.HasQuit);
		Click("Quit Application");
		Assert.True(EngineHost.HasQuit);
	}

	[Fact]
	public void TutorialClearBecomesTheQuitPromptOnlyAfterSuccess()
	{
		// This is the fixed text of the quit prompt that replaces the TutorialClear button after a
		// successful send.
		const string prompt = "Tutorial状況をサーバーに送りました。\nアプリ終了します。";
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			Click("Normal");
			// an unknown path: the server answers 404
			string url = HttpRequestManager.BaseUrl;
			HttpRequestManager.BaseUrl = url + "missing/";
			Click("TutorialClear");
			// The test waits up to about 4 s for the server to log the 404, then runs frames so
			// the failed answer is handled; the button must still be there afterwards.
			for (int i = 0; i < 400 && !log.ToString().Contains("-> 404"); i++) Thread.Sleep(10);
			for (int i = 0; i < 20; i++) { Thread.Sleep(10); EngineHost.RunFrame(0.5f); }
			Assert.Contains("TutorialClear", GUI.DrawnTexts);

			HttpRequestManager.BaseUrl = url;
			Click("TutorialClear");
			// Frames keep running for up to about 4 s until the prompt appears.
			for (int i = 0; i < 400 && !GUI.DrawnTexts.Contains(prompt); i++) { Thread.Sleep(10); EngineHost.RunFrame(0.5f); }
			Assert.DoesNotContain("TutorialClear", GUI.DrawnTexts);
			// The captured server log shows the body sent for the tutorial progress step.
			Assert.Contains("tutorial/set_progress {\"step\":2}", log.ToString());
			Click(prompt);
			Assert.True(EngineHost.HasQuit);
		}
		finally
		{
			Console.SetOut(console);
		}
	}

	[Fact]
	public void DisableResetsTheModeAndHides()
	{
		Click("Normal");
		// Disable hides the object, so nothing is drawn. After reactivation the mode is back to
		// Normal, even though the earlier click moved it to Detail.
		m_Disp.Disable();
		Assert.False(m_Disp.gameObject.activeSelf);
		EngineHost.RunFrame(0.5f);
		Assert.Empty(GUI.DrawnTexts);
		m_Disp.gameObject.SetActive(true);
		EngineHost.RunFrame(0.5f);
		Assert.Equal("Normal", GUI.DrawnTexts[2]);
	}
}
