// The debug display: shows it over a scene, clicks its mode button through Normal, Detail, Custom and its menu (console log, caches, save data, tutorial clear, quit); prints what each frame draws.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cosmicball;
using UnityEngine;

public static class DebugCase
{
	/// <summary>The scene with its UI root (1136x640) and the debug display over it.</summary>
	public static AppDebugDisp Build()
	{
		Screen.width = 1136;
		Screen.height = 640;
		UIRoot root = new GameObject( "UI Root" ).AddComponent<UIRoot>();
		root.minimumWidth = 1136;
		root.activeHeight = 640;
		new GameObject( "Scene" ).AddComponent<DWLib.SceneBase>().m_UIRoot = root;
		return new GameObject( "AppDebugDisp" ).AddComponent<AppDebugDisp>();
	}

	public static int Run( string[] args )
	{
		EngineHost.Reset();
		RuntimeData.UserId = 0;
		ElveVia.CMNDebug.Log( "boot" );
		ElveVia.CMNDebug.Log( "home init" );

		AppDebugDisp disp = Build();
		disp.m_ChangeModeFunction = mode => Console.WriteLine( "  m_ChangeModeFunction(" + mode + ")" );
		// What the game draws on the custom page.
		disp.m_EventDrawCustom += () => GUILayout.Label( "custom page" );
		Frame( "start, no user" );
		RuntimeData.UserId = 1001;
		Frame( "user 1001 logged in" );

		Click( "Normal" );
		Click( "Clear ConsoleLog" );
		ElveVia.CMNDebug.Log( "after clear" );
		Frame( "one line logged" );

		RuntimeData.dictTeamDataCache = new Dictionary<int, TeamData>();
		RuntimeData.dictUnitDataCache = new Dictionary<int, UnitData>();
		Console.WriteLine( "  team cache: " + RuntimeData.IsExistsCacheTeamData + ", unit cache: " + ( RuntimeData.dictUnitDataCache != null ) );
		Click( "Clear Cache" );
		Console.WriteLine( "  team cache: " + RuntimeData.IsExistsCacheTeamData + ", unit cache: " + ( RuntimeData.dictUnitDataCache != null ) );

		SaveDataAccessor<SDPlayData>.Data = new SDPlayData();
		SaveDataAccessor.Save( typeof( SDPlayData ) );
		Console.WriteLine( "  saved files: " + SavedFiles() );
		Click( "Clear SaveData" );
		Console.WriteLine( "  saved files: " + SavedFiles() + ", play data read back: " + ( SaveDataAccessor<SDPlayData>.Data != null ) );

		// TUTORIAL_SET_PROGRESS goes to the server stand-in; its answer arrives on a later frame.
		Click( "TutorialClear" );
		Host.Run( 5f, () => !GUI.DrawnTexts.Contains( "TutorialClear" ) );
		Frame( "after the server's answer (" + HttpRequestManager.BaseUrl + ")" );

		Click( "Detail" );
		Click( "Custom" );
		Click( "Normal" );

		disp.Disable();
		Console.WriteLine( "Disable: overlay " + Host.OnOff( disp.gameObject ) );
		Frame( "hidden" );
		disp.gameObject.SetActive( true );
		Frame( "shown again" );

		Click( "Normal" );
		string quit = GUI.DrawnTexts.FirstOrDefault( text => text.StartsWith( "Tutorial" ) && text != "TutorialClear" ) ?? "Quit Application";
		Click( quit );
		Console.WriteLine( "  quit, host loop ended: " + EngineHost.HasQuit );
		return 0;
	}

	// The button acts on the next frame; the frame after shows the outcome.
	static void Click( string text )
	{
		Console.WriteLine( "click \"" + text.Replace( "\n", "\\n" ) + "\"" + ( GUI.Click( text ) ? "" : ": no such button" ) );
		EngineHost.RunFrame( 0.02f );
		if( !EngineHost.HasQuit ) Frame( null );
	}

	static string SavedFiles()
	{
		string[] files = Directory.GetFiles( Path.Combine( AppContext.BaseDirectory, "savedata" ) );
		return files.Length == 0 ? "none" : string.Join( ", ", files.Select( Path.GetFileName ) );
	}

	static void Frame( string title )
	{
		EngineHost.RunFrame( 0.02f );
		if( title != null ) Console.WriteLine( title );
		Console.WriteLine( "  drawn: " + string.Join( " | ", GUI.DrawnTexts ).Replace( "\n", "\\n" ) );
	}
}
