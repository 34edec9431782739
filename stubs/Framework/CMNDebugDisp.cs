// Stand-in for the framework's debug display base: frame rate, memory, runtime, the console log and the debug menu's actions.
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class CMNDebugDisp : ElveVia.CMNBehaviour
{
	/// <summary>While set, the console log fills the screen in place of the display.</summary>
	[SerializeField]
	bool m_ConsoleWindow;

	/// <summary>Draws the console window while it is open; true when it did.</summary>
	protected bool DrawConsoleWindow()
	{
		if (!m_ConsoleWindow)
		{
			return false;
		}
		GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height));
		DrawConsoleLog(GUI.skin.box);
		if (GUILayout.Button("Close", GUI.skin.button))
		{
			m_ConsoleWindow = false;
		}
		GUILayout.EndArea();
		return true;
	}

	/// <summary>Frames per second, from the last frame's time.</summary>
	protected void DrawFPS(GUIStyle style)
	{
		GUILayout.Label(string.Format("FPS:{0:F1}", Time.deltaTime > 0f ? 1f / Time.deltaTime : 0f), style);
	}

	/// <summary>The runtime's managed memory in use.</summary>
	protected void DrawMemory(GUIStyle style)
	{
		GUILayout.Label(string.Format("Mem:{0:F1}MB", GC.GetTotalMemory(false) / 1048576f), style);
	}

	/// <summary>The system and runtime the app runs on.</summary>
	protected void DrawProfile(GUIStyle style)
	{
		GUILayout.Label(RuntimeInformation.OSDescription + " / " + RuntimeInformation.FrameworkDescription, style);
	}

	/// <summary>What CMNDebug.Log wrote, one line each.</summary>
	protected void DrawConsoleLog(GUIStyle style)
	{
		foreach (string line in ElveVia.CMNDebug.s_LogList)
		{
			GUILayout.Label(line, style);
		}
	}

	protected void ClearConsoleLog()
	{
		ElveVia.CMNDebug.s_LogList.Clear();
	}

	/// <summary>Drops the data cached for the session (teams, units, skills).</summary>
	protected void ClearCache()
	{
		Cosmicball.RuntimeData.ClearCacheTeamData();
	}

	protected void ClearSaveData()
	{
		SaveDataAccessor.DeleteAll();
	}

	protected void QuitApplication()
	{
		Application.Quit();
	}

	/// <summary>Hides the display.</summary>
	public virtual void Disable()
	{
		gameObject.SetActive(false);
	}
}
