// The battle: saves a battle of two teams of six, builds the battle scene, runs ready, start and the operation phases
// (the attack runs out of time), then game set, finish, comment and continue or result, printing what changes.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Build, Show, Changed and the path helpers share the static fields below, so Build has to run
/// before any Step or Show, since every lookup starts from s_Root.
/// </summary>
public static class BattleCase
{
	/// <summary>
	/// Root of the built battle scene. Every path in Show, On, Enabled and Text is relative to it,
	/// so those paths follow the child names Build gives.
	/// </summary>
	static GameObject s_Root;
	static BattleUiManager s_Ui;
	/// <summary>
	/// The AudioSource on the Voice object, fetched once the BattleVoiceList is on it. Show prints
	/// its clip name, or "-" while there is no clip.
	/// </summary>
	static AudioSource s_Voice;
	/// <summary>
	/// The last printed value for each report key. Changed compares against it so that each key is
	/// printed only when its value differs from the previous one. It is not cleared in Run.
	/// </summary>
	static Dictionary<string, string> s_Shown = new Dictionary<string, string>();

	/// <summary>
	/// Runs the whole battle in fixed order and returns 0 on every path. The outcome depends only
	/// on args[1]: "win" sets the result to 1, and anything else, or no second argument, sets it to
	/// 0.
	/// </summary>
	public static int Run( string[] args )
	{
		bool win = args.Length > 1 && args[1] == "win";
		EngineHost.Reset();
		// The played sound-effect list is emptied here because Show drains and prints it, so stale
		// entries would appear in the first report.
		ElveVia.SEPlayer.Played.Clear();
		BattleData.enableContinue = true;
		Console.WriteLine( "save: a battle of two teams of six, 15 s to input, 20 turns; normal speed" );
		// Both save records are written before Build, which activates the scene only at its end.
		// Each Data assignment is followed by its own Save call.
		SaveDataAccessor<SDBattleInitData>.Data = NewBattle();
		SaveDataAccessor.Save( typeof( SDBattleInitData ) );
		SaveDataAccessor<SDPlayData>.Data = new SDPlayData();
		SaveDataAccessor.Save( typeof( SDPlayData ) );
		Build();

		// With no seconds given, Step's default of 30 s bounds the wait for ATK_OPERATION: up to
		// 300 frames of 0.1 s.
		Step( "start", () => BattlePhase.NowPhase == BattlePhase.Type.ATK_OPERATION );
		Console.WriteLine( "-- the attack runs out of time" );
		// The 20 s bound (200 frames) is longer than the 15 s input_limit_time that NewBattle
		// saves, so the input time can run out inside the wait for ACTION_START.
		Step( "attack", () => BattlePhase.NowPhase == BattlePhase.Type.ACTION_START, 20f );
		Console.WriteLine( "auto shot: next unit " + BattleBallSequence.nextUnit.name + ", lock-on panel " + BattleBallSequence.lockOnPanelNo + " (shot panel " + BattleBallSequence.shotPanelNo + ")" );
		PrintCommands();

		Console.WriteLine( "-- the action (not here) hands the ball over: ChangePhase(ACTION_BALL), then ChangePhase(DEF_OPERATION)" );
		// The two phase changes are made by hand, in the order ACTION_BALL then DEF_OPERATION, in
		// place of an action sequence.
		BattlePhase.ChangePhase( BattlePhase.Type.ACTION_BALL );
		BattlePhase.ChangePhase( BattlePhase.Type.DEF_OPERATION );
		// With done null, Step runs exactly 1 s, which is ten frames of 0.1 s.
		Step( "defence", null, 1f );
		Console.WriteLine( "-- drag unit 2 from panel 3 to panel 7, decide" );
		// NewBattle put unit 2 on home_panel 2 + 1 = 3. Writing M_HomePanel directly stands in for
		// the drag to panel 7.
		BattleManager.GetUnit( 0, 2 ).M_HomePanel = 7;
		BattleManager.SetCompleteInputCommand( true );
		// 0.1 s gives exactly one frame after the decision.
		Step( "action", null, 0.1f );
		PrintCommands();
		// The report shows each of the player's units with its current and next home panel. Unit 4
		// was saved with is_absent set, which is printed here as "(absent)" when its removed flag
		// is set.
		for( int unitNo = 0; unitNo < BattleConst.MEMBER_NUM; unitNo++ )
		{
			BattleUnit unit = BattleManager.GetUnit( 0, unitNo );
			Console.WriteLine( "  " + unit.name + ": panel " + unit.M_HomePanel + " -> " + unit.nextHomePanel + ( unit.action == Battle.UnitAction.MOVE ? " MOVE" : "" ) + ( unit.removed ? " (absent)" : "" ) );
		}

		Console.WriteLine( "-- the speed button: high speed" );
		BattleManager.PreserveSwitchDefaultGameSpeed();
		Console.WriteLine( "-- the action ends the battle (not here): " + ( win ? "won" : "lost" ) + ", unit 3 dealt the most damage; ChangePhase(GAME_SET)" );
		// The result code is 1 for a win and 0 for a loss.
		Cosmicball.RuntimeData.CurrentBattleResult = win ? 1 : 0;
		// x is unit 3, as the console line above says, and y is the damage value stored with it.
		BattleBallShot.myTeamMaxDamageInfo = new Vector2Int( 3, 250 );
		BattlePhase.ChangePhase( BattlePhase.Type.GAME_SET );
		// Show is called once straight after the phase change, so the GAME_SET state is printed
		// before any frame runs.
		Show();
		Console.WriteLine( "activity points " + string.Join( ",", Cosmicball.RuntimeData.ActivityPointList ) + "; enemies on the field " + Cosmicball.RuntimeData.BattleHighScoreEventInfo[5] );
		// Up to 3 s (30 frames) for the game set to reach FINISH_DIRECTION.
		Step( "game set", () => BattlePhase.NowPhase == BattlePhase.Type.FINISH_DIRECTION, 3f );
		Console.WriteLine( "saved high speed: " + SaveDataAccessor<SDPlayData>.Data.high_speed_battle + "; speed now x" + BattleManager.PreserveDefaultGameSpeed + ", BGM volume " + SoundPlayer.BgmVolume );
		Console.WriteLine( "motions: team 0 " + BattleManager.GetUnit( 0, 0 ).motion + ", team 1 " + BattleManager.GetUnit( 1, 0 ).motion );
		Console.WriteLine( "-- a tap after 1 s" );
		// A full second with no condition, then a single mouse-down. The next Step gives it one
		// 0.1 s frame to reach COMMENT_CUT_IN.
		Step( "finish", null, 1f );
		Input.SetMouseButtonDown();
		Step( "tap", () => BattlePhase.NowPhase == BattlePhase.Type.COMMENT_CUT_IN, 0.1f );
		// The >= compares enum values, so any phase ordered at or after CONTINUE_CHECK ends the
		// wait, whether that is continue or result.
		Step( "comment", () => BattlePhase.NowPhase >= BattlePhase.Type.CONTINUE_CHECK, 3f );
		return 0;
	}

	// Two teams of six on panels 1-6, the player's unit 4 absent.
	internal static SDBattleInitData NewBattle()
	{
		// The server-style init response is built inside the save record, and only initData is
		// filled.
		SDBattleInitData save = new SDBattleInitData();
		ResponseData_BattleInit init = new ResponseData_BattleInit();
		init.entry_user_list = new BattleEntryUserData[] { new BattleEntryUserData { user_id = 101, user_name = "Player" }, new BattleEntryUserData { user_id = 202, user_name = "Rival" } };
		init.unit_param_list = new BattleUnitParamData[2][];
		for( int teamKey = 0; teamKey < 2; teamKey++ )
		{
			init.unit_param_list[teamKey] = new BattleUnitParamData[6];
			for( int unitNo = 0; unitNo < 6; unitNo++ )
			{
				// item_id = 1000 + teamKey * 10 + unitNo, so team 0 runs 1000 to 1005 and team 1
				// runs 1010 to 1015. Only unit 0 of each team (1000 and 1010) matches an entry in
				// battle_comment_list below. Each home_panel is unitNo + 1, giving panels 1 to 6,
				// and is_absent is true only for team 0 unit 4.
				init.unit_param_list[teamKey][unitNo] = new BattleUnitParamData { item_id = 1000 + teamKey * 10 + unitNo, unit_name = ( teamKey == 0 ? "Ace" : "Rival" ) + unitNo, current_hp = 100, hp = 100, home_panel = unitNo + 1, is_absent = teamKey == 0 && unitNo == 4 };
			}
		}
		// Matches the saved turn limit of 20 and the 15 s input time that Run prints.
		init.const_value = new BattleConstValueData { turn_max = 20, input_limit_time = 15, fs_point_start_first = 50, fs_point_start_last = 40 };
		init.battle_comment_list = new List<BattleComment>
		{
			new BattleComment { item_id = 1000, battle_start_comment = "Let's go!", battle_win_comment = "We did it!" },
			new BattleComment { item_id = 1010, battle_start_comment = "Bring it on.", battle_win_comment = "Too easy." },
		};
		save.initData = init;
		return save;
	}

	// The battle scene as its prefab: managers on the root, ball, camera, voices, UI and the gadget links below.
	public static void Build()
	{
		// BattleStart gets BattleReady and BattleFight children. Show reads them as
		// BattleStart/BattleStart/BattleReady: the link object first, then an instance of the same
		// name below it.
		Host.Prefab( "BattleStart", root => { Host.Make( "BattleReady", root ); Host.Make( "BattleFight", root ); } );
		Host.Prefab( "ResultGameSet", root => { } );
		foreach( string name in new[] { "BattleAttackTurn", "BattleDefenseTurn", "BattleExtraAttackTurn" } )
		{
			// Each turn cut-in has Turn and Max labels, and Show prints them as turn/max for the
			// attack and defence cut-ins.
			Host.Prefab( name, root => Host.Add<BattleTurnGadget>( root, "m_TurnLabel", Label( "Turn", root ), "m_SettlementTurnLabel", Label( "Max", root ) ) );
		}
		// the result gadget is saved closed
		EngineHost.RegisterPrefab( "BattleResultGadget", () =>
		{
			// The factory returns the root inactive, with its Name and Comment labels set by
			// reflection.
			GameObject root = new GameObject( "BattleResultGadget" );
			root.SetActive( false );
			root.AddComponent<BattleResultGadget>();
			EngineHost.SetField( root.GetComponent<BattleResultGadget>(), "m_NameLabel", Label( "Name", root ) );
			EngineHost.SetField( root.GetComponent<BattleResultGadget>(), "m_CommentLabel", Label( "Comment", root ) );
			return root;
		} );

		// The root stays inactive while its components are added. Unity defers Awake on an
		// inactive object, so nothing wakes before the SetActive(true) at the end.
		s_Root = Host.Make( "Battle" );
		s_Root.SetActive( false );
		GameObject voiceObj = Host.Make( "Voice", s_Root );
		List<CmnVoiceList.VoiceInfo> voices = new List<CmnVoiceList.VoiceInfo>();
		// One clip per enum name, in enum order. Each clip is 44100 samples at 44100 Hz, so it
		// lasts 1 s, and its name is the enum name that Show prints as "voice".
		foreach( string type in Enum.GetNames( typeof( BattleVoiceList.EVoiceType ) ) )
		{
			voices.Add( new CmnVoiceList.VoiceInfo { m_Clips = new[] { AudioClip.Create( type, 44100, 1, 44100, false ) } } );
		}
		BattleVoiceList voiceList = Host.Add<BattleVoiceList>( voiceObj, "m_VoiceArray", voices.ToArray() );
		s_Voice = voiceObj.GetComponent<AudioSource>();
		GameObject ball = Host.Make( "Ball", s_Root );
		Host.Add<BattleBall>( ball, "m_Model", Host.Make( "Model", ball ), "m_OwnerRing", Host.Make( "OwnerRing", ball ) );
		// Two fixed camera positions are handed to the camera manager.
		Host.Add<BattleCameraManager>( Host.Make( "Camera", s_Root ), "m_Positions", new[] { new Vector3( 0f, 10f, -5f ), new Vector3( 0f, 6f, -8f ) } );
		GameObject ui = Host.Make( "UI", s_Root );

		Host.Add<BattleScene>( s_Root );
		Host.Add<BattlePhase>( s_Root );
		Host.Add<BattleManager>( s_Root, "m_BgmName", "bgm_battle", "m_VoiceList", voiceList, "m_ContinueDialog", Host.Make( "ContinueDialog", s_Root ) );
		// The continue dialog starts hidden, and Show reports its on/off state as "continue".
		s_Root.transform.FindChild( "ContinueDialog" ).gameObject.SetActive( false );
		// Every UI part gets a named child under UI, so Show can find it later by path. Buttons
		// are bare colliders, and gauges are collider arrays.
		s_Ui = Host.Add<BattleUiManager>( s_Root,
			"m_TurnLabel", Label( "Turn", ui ), "m_ScoreLabel", new[] { Label( "Score0", ui ), Label( "Score1", ui ) },
			"m_RestTimeSlider", Host.Add<UISlider>( Host.Make( "RestSlider", ui ) ), "m_RestTimeText", Label( "RestText", ui ),
			"m_HelpText", Label( "Help", ui ), "m_UiParts", new[] { Host.Make( "Switch", ui ), Host.Make( "Sub", ui ), Host.Make( "Operation", ui ) },
			"m_MainUi", ui, "m_Menu", Host.Make( "Menu", ui ), "m_Drawer", Host.Make( "Drawer", ui ), "m_Power", Host.Make( "Power", ui ),
			"m_SpSkill", Host.Make( "SpSkill", ui ), "m_AutoBattleInfo", Host.Make( "Auto", ui ), "m_BallOperation", Host.Make( "BallOperation", ui ),
			"m_SwitchButton", Button( "SwitchButton", ui ), "m_RetireButton", Button( "RetireButton", ui ), "m_DecideButton", Button( "DecideButton", ui ),
			"m_PlaySpeedButton", Button( "SpeedButton", ui ), "m_PlaySpeedLabel", Label( "SpeedLabel", ui ),
			"m_CosmoGauge", new Collider[] { Button( "Cosmo0", ui ), Button( "Cosmo1", ui ) }, "m_CosmoDragItem", Button( "CosmoDrag", ui ) );
		// Drawer and Help start hidden, and Show reports the state of Help.
		s_Root.transform.FindChild( "UI/Drawer" ).gameObject.SetActive( false );
		s_Root.transform.FindChild( "UI/Help" ).gameObject.SetActive( false );
		Host.Add<BattleInput>( s_Root, "m_FsGaugeLabel", Label( "FsGauge", ui ) );
		Host.Add<BattleBallSequence>( s_Root );
		Host.Add<BattleBallShot>( s_Root );
		Host.Add<BattleStageManager>( s_Root );
		Host.Add<BattleTeamManager>( s_Root );
		// Each link object is named after its prefab, which gives the doubled name/name paths that
		// Show reads.
		foreach( string name in new[] { "BattleStart", "ResultGameSet", "BattleAttackTurn", "BattleDefenseTurn", "BattleExtraAttackTurn", "BattleResultGadget" } )
		{
			Host.Add<LinkPrefab>( Host.Make( name, s_Root ), "m_PrefabName", name );
		}
		// Activating the root wakes all the components added above together.
		s_Root.SetActive( true );
	}

	/// <summary>
	/// Creates a named child carrying a CMNUILabel, which is the component Text reads.
	/// </summary>
	static CMNUILabel Label( string name, GameObject parent )
	{
		return Host.Add<CMNUILabel>( Host.Make( name, parent ) );
	}

	/// <summary>
	/// A button is a named child with a BoxCollider. Enabled reports that collider's enabled flag.
	/// </summary>
	static Collider Button( string name, GameObject parent )
	{
		return Host.Add<BoxCollider>( Host.Make( name, parent ) );
	}

	// Runs frames of 0.1 s until done or seconds have passed, printing what changes.
	static void Step( string title, Func<bool> done, float seconds = 30f )
	{
		// The condition is checked before every frame, so an already met condition runs no frame.
		// The 1e-4 margin absorbs float drift in the sum of 0.1f steps: for seconds = 1, t stops
		// just above 0.9999 after ten frames, with no eleventh. A null done runs for the full
		// time.
		for( float t = 0f; t < seconds - 1e-4f && ( done == null || !done() ); t += 0.1f )
		{
			EngineHost.RunFrame( 0.1f );
			Show();
		}
	}

	/// <summary>
	/// Reports the scene after each frame: each keyed value goes through Changed, so only
	/// differences are printed.
	/// </summary>
	static void Show()
	{
		string time = "t=" + BattleTime.currentBattleTime.ToString( "0.0" ) + "s ";
		Changed( "phase", BattlePhase.NowPhase + " turnNum " + BattlePhase.turnNum + " turnCount " + BattlePhase.turnCount + " attacking team " + BattlePhase.lastAtkTeamKey, time );
		Changed( "voice", s_Voice.clip != null ? s_Voice.clip.name : "-", time );
		// Sound effects bypass Changed: every entry is printed once, in play order, and removed,
		// so repeats of the same effect all appear.
		while( ElveVia.SEPlayer.Played.Count > 0 )
		{
			Console.WriteLine( time + "se " + ElveVia.SEPlayer.Played[0] );
			ElveVia.SEPlayer.Played.RemoveAt( 0 );
		}
		Changed( "bgm", SoundPlayer.BgmName ?? "-", time );
		// Only the label text is the compared value. The slider value goes into the prefix, so a
		// change in the slider alone prints nothing.
		Changed( "timer", Text( "UI/RestText" ), time + "slider " + s_Root.transform.FindChild( "UI/RestSlider" ).GetComponent<UISlider>().value.ToString( "0.00" ) + ", " );
		Changed( "help", On( "UI/Help" ) + " " + Text( "UI/Help" ), time );
		Changed( "ui", "turn " + Text( "UI/Turn" ) + ", scores " + Text( "UI/Score0" ) + "-" + Text( "UI/Score1" )
			+ ", parts " + On( "UI/Switch" ) + "/" + On( "UI/Sub" ) + "/" + On( "UI/Operation" ) + ", main " + On( "UI" ) + ", ball op " + On( "UI/BallOperation" )
			+ ", switch " + Enabled( "UI/SwitchButton" ) + ", retire " + Enabled( "UI/RetireButton" ) + ", gauges " + Enabled( "UI/Cosmo0" ) + "/" + Enabled( "UI/Cosmo1" )
			+ ", auto " + BattleUiManager.isAutoBattleCurrent + ", input " + ( BattlePhase.IsInputtablePhase ? "open" : "closed" ), time );
		Changed( "start", "ready " + On( "BattleStart/BattleStart/BattleReady" ) + ", fight " + On( "BattleStart/BattleStart/BattleFight" ), time );
		Changed( "cutin", "attack " + On( "BattleAttackTurn/BattleAttackTurn" ) + " " + Text( "BattleAttackTurn/BattleAttackTurn/Turn" ) + "/" + Text( "BattleAttackTurn/BattleAttackTurn/Max" )
			+ ", defence " + On( "BattleDefenseTurn/BattleDefenseTurn" ) + " " + Text( "BattleDefenseTurn/BattleDefenseTurn/Turn" ) + "/" + Text( "BattleDefenseTurn/BattleDefenseTurn/Max" ), time );
		Changed( "gameset", On( "ResultGameSet/ResultGameSet" ), time );
		Transform result = s_Root.transform.FindChild( "BattleResultGadget" );
		string opened = "-";
		// If several children of the result gadget are active, the last active one wins. "-" means
		// none is open.
		for( int i = 0; i < result.childCount; i++ )
		{
			if( result.GetChild( i ).gameObject.activeSelf ) opened = Text( "BattleResultGadget", i, "Name" ) + " says \"" + Text( "BattleResultGadget", i, "Comment" ) + "\"";
		}
		Changed( "result gadget", opened, time );
		Changed( "continue", On( "ContinueDialog" ), time );
		Changed( "effects", string.Join( ",", Effects() ), time );
	}

	/// <summary>
	/// Prints prefix, key and value the first time a key is seen, then only when the value differs.
	/// Calling it twice with "phase" and the same text prints once.
	/// </summary>
	static void Changed( string key, string value, string prefix )
	{
		string old;
		if( s_Shown.TryGetValue( key, out old ) && old == value ) return;
		s_Shown[key] = value;
		Console.WriteLine( prefix + key + ": " + value );
	}

	/// <summary>
	/// Collects, in child order, the direct children of BattleManager's transform whose names start
	/// with "ef_". An empty list joins to an empty string.
	/// </summary>
	static List<string> Effects()
	{
		List<string> list = new List<string>();
		Transform manager = BattleManager.Instance.transform;
		for( int i = 0; i < manager.childCount; i++ )
		{
			if( manager.GetChild( i ).name.StartsWith( "ef_" ) ) list.Add( manager.GetChild( i ).name );
		}
		return list;
	}

	/// <summary>
	/// Prints the reserved command of each of the two teams. phase_id is cast back to
	/// BattlePhase.Type so the phase prints by name.
	/// </summary>
	static void PrintCommands()
	{
		for( int teamKey = 0; teamKey < 2; teamKey++ )
		{
			BattleCommand command = BattleManager.GetReservationCommand( teamKey );
			Console.WriteLine( "command team " + teamKey + ": user " + command.user_id + ", phase " + (BattlePhase.Type)command.phase_id + ", home panels " + string.Join( ",", command.home_panel_list )
				+ ", lock-on " + command.last_throw_assgin_panel + ", timed out " + command.input_time_out );
		}
	}

	static string On( string path )
	{
		// A missing path gives OnOff null instead of throwing here.
		Transform found = s_Root.transform.FindChild( path );
		return Host.OnOff( found != null ? found.gameObject : null );
	}

	static string Enabled( string path )
	{
		// Unlike On and Text, the path must exist and carry a Collider, or this throws.
		return s_Root.transform.FindChild( path ).GetComponent<Collider>().enabled ? "enabled" : "disabled";
	}

	static string Text( string path )
	{
		// Returns null for a missing path, and null concatenates as empty text in the reports.
		Transform found = s_Root.transform.FindChild( path );
		return found != null ? found.GetComponent<CMNUILabel>().text : null;
	}

	static string Text( string link, int index, string child )
	{
		// Goes link object, then child at index, then the named label. Every step must exist.
		return s_Root.transform.FindChild( link ).GetChild( index ).FindChild( child ).GetComponent<CMNUILabel>().text;
	}
}
