// The lineup screen: builds it as its prefab would, gives it two clubs of six, taps units and buttons, and prints what it shows.
using System;
using System.Text;
using UnityEngine;
using Cosmicball;

/// <summary>
/// Build, RegisterPrefabs, Club and the Screen reader are public so other cases can reuse them.
/// ConfirmCase calls RegisterPrefabs.
/// </summary>
public static class FormationCase
{
	/// <summary>
	/// The prefab that all twelve unit slots link.
	/// </summary>
	const string UnitSlot = "FormationEditUnit";

	/// <summary>The screen's parts the host reads and taps.</summary>
	public class Screen
	{
		public FormationEditController Controller;
		public GameObject Root;
		public GameObject Wait;
		public CMNUILabel Timer;
		public CMNUILabel OwnClub;
		public CMNUILabel RivalClub;
		public GameObject OwnSide;
		public GameObject RivalSide;
		/// <summary>
		/// Filled by Build only after the root is activated, at index 0 for OwnUnit1 through index
		/// 5 for OwnUnit6.
		/// </summary>
		public GameObject[] Own = new GameObject[6];
		public GameObject[] Rival = new GameObject[6];

		GameObject Linked( string name ) { return Root.transform.FindChild( name + "/" + name ).gameObject; }
		public GameObject Decide { get { return Linked( "ButtonDecide" ); } }
		/// <summary>
		/// Decide and Reset both link the same button prefab. Only the link object name tells them
		/// apart.
		/// </summary>
		public GameObject Reset { get { return Linked( "ButtonReset" ); } }

		/// <summary>
		/// The index is 0-based, so TapOwn(2) is own unit 3. The slot itself is both the tap target
		/// and the receiver of OnClickButton.
		/// </summary>
		public bool TapOwn( int i ) { return Host.Tap( Own[i], Own[i], "OnClickButton" ); }
		public bool TapRival( int i ) { return Host.Tap( Rival[i], Rival[i], "OnClickButton" ); }
		public bool TapDecide() { return Host.Tap( Decide, Root, "OnClickButtonDecide" ); }
		public bool TapReset() { return Host.Tap( Reset, Root, "OnClickButtonReset" ); }

		/// <summary>The pick number a unit slot shows, 0 when none.</summary>
		public int Shown( int i )
		{
			// int.Parse throws if the visible label text is not a number.
			GameObject select = Own[i].transform.FindChild( "Select" ).gameObject;
			return select.activeInHierarchy ? int.Parse( select.GetComponent<CMNUILabel>().text ) : 0;
		}

		public string Show()
		{
			StringBuilder text = new StringBuilder();
			text.AppendFormat( "  timer {0}  wait {1}  [{2}] {3}  [{4}] {5}\n", Timer.text, Host.OnOff( Wait ),
				Text( Decide, "Label" ), Host.OnOff( Decide ), Text( Reset, "Label" ), Host.OnOff( Reset ) );
			// Each side's colour is read from whether its Blue child is active: blue when active,
			// red otherwise.
			text.AppendFormat( "  own   {0} ({1} side):", OwnClub.text, OwnSide.transform.FindChild( "Blue" ).gameObject.activeSelf ? "blue" : "red" );
			for( int i = 0; i < 6; i++ ) text.Append( " " + Unit( Own[i] ) );
			text.AppendFormat( "\n  rival {0} ({1} side):", RivalClub.text, RivalSide.transform.FindChild( "Blue" ).gameObject.activeSelf ? "blue" : "red" );
			for( int i = 0; i < 6; i++ ) text.Append( " " + Unit( Rival[i] ) );
			return text.ToString();
		}

		// name, level, then #n and its icon when picked, or "x" when it cannot be tapped
		static string Unit( GameObject slot )
		{
			// Name and level come from the unit icon linked inside the slot.
			Transform gadget = slot.transform.FindChild( "UnitGadget/UnitGadget" );
			string text = gadget.FindChild( "Name" ).GetComponent<CMNUILabel>().text + "/Lv" + gadget.FindChild( "Level" ).GetComponent<CMNUILabel>().text;
			GameObject select = slot.transform.FindChild( "Select" ).gameObject;
			// A pick shows its label number and its sprite name, for example "#2(sprite)".
			if( select.activeInHierarchy ) text += "#" + select.GetComponent<CMNUILabel>().text + "(" + select.GetComponent<UISprite>().spriteName + ")";
			// A disabled collider marks a slot that cannot be tapped.
			if( !slot.GetComponent<Collider>().enabled ) text += "x";
			return text;
		}
	}

	/// <summary>The scene, the prefabs the screen links and the screen itself, woken as Unity would instantiate it.</summary>
	public static Screen Build()
	{
		// Creates a scene object with SceneBase, then registers the linked prefabs before any link
		// object is made.
		Host.Add<DWLib.SceneBase>( Host.Make( "Scene" ) );
		RegisterPrefabs();
		Screen screen = new Screen();
		screen.Root = Host.Make( "FormationEdit" );
		// Kept inactive while the parts and controller are added, and activated at the end so all
		// of them wake together.
		screen.Root.SetActive( false );
		// The timer label and the CountDownTimer share one object, so the timer writes the label
		// that Show prints.
		GameObject timer = Host.Make( "Timer", screen.Root );
		screen.Timer = Host.Add<CMNUILabel>( timer );
		screen.Wait = Host.Make( "Wait", screen.Root );
		screen.OwnSide = Side( "Own", screen.Root, out screen.OwnClub );
		screen.RivalSide = Side( "Rival", screen.Root, out screen.RivalClub );
		// m_Number gives each slot its 1-based position, 1 to 6 per side.
		for( int i = 0; i < 6; i++ ) Host.Add<LinkPrefab>( Host.Make( "OwnUnit" + ( i + 1 ), screen.Root ), "m_PrefabName", UnitSlot, "m_Number", i + 1 );
		for( int i = 0; i < 6; i++ ) Host.Add<LinkPrefab>( Host.Make( "RivalUnit" + ( i + 1 ), screen.Root ), "m_PrefabName", UnitSlot, "m_Number", i + 1 );
		Host.Add<LinkPrefab>( Host.Make( "ButtonDecide", screen.Root ), "m_PrefabName", PrefabName.CmnButtonDecide );
		Host.Add<LinkPrefab>( Host.Make( "ButtonReset", screen.Root ), "m_PrefabName", PrefabName.CmnButtonDecide );
		// The controller gets the timer, the wait object and both side objects by field name.
		screen.Controller = Host.Add<FormationEditController>( screen.Root, "m_CountTimer", Host.Add<CountDownTimer>( timer, "m_LabelCount", screen.Timer ),
			"m_ObjWait", screen.Wait, "m_ObjOwn", screen.OwnSide, "m_ObjRival", screen.RivalSide );
		screen.Root.SetActive( true );
		for( int i = 0; i < 6; i++ )
		{
			// Slots are looked up through the doubled name/name path only after the root is
			// active.
			screen.Own[i] = screen.Root.transform.FindChild( "OwnUnit" + ( i + 1 ) + "/OwnUnit" + ( i + 1 ) ).gameObject;
			screen.Rival[i] = screen.Root.transform.FindChild( "RivalUnit" + ( i + 1 ) + "/RivalUnit" + ( i + 1 ) ).gameObject;
		}
		return screen;
	}

	/// <summary>The prefabs the screens link: the unit slot, the unit icon and the button.</summary>
	public static void RegisterPrefabs()
	{
		// The unit icon has Name, Level and Icon children, which the Unit reader and ShowPanel
		// read.
		Host.Prefab( PrefabName.GadgetUnitIcon, root =>
		{
			Host.Add<UnitGadget>( root, "m_LabelName", Host.Add<CMNUILabel>( Host.Make( "Name", root ) ),
				"m_LabelLevel", Host.Add<CMNUILabel>( Host.Make( "Level", root ) ), "m_SpriteIcon", Host.Add<UISprite>( Host.Make( "Icon", root ) ) );
		} );
		Host.Prefab( UnitSlot, root =>
		{
			// The slot's BoxCollider is what Unit checks for tappability.
			root.AddComponent<BoxCollider>();
			GameObject select = Host.Make( "Select", root );
			// Select carries both the pick number label and its sprite, and is the object whose
			// visibility marks a pick.
			Host.Add<FormationEditUnit>( root, "m_ObjSelect", select, "m_LabelSelect", Host.Add<CMNUILabel>( select ), "m_SpriteSelect", Host.Add<UISprite>( select ) );
			Host.Add<LinkPrefab>( Host.Make( "UnitGadget", root ), "m_PrefabName", PrefabName.GadgetUnitIcon );
		} );
		Host.Prefab( PrefabName.CmnButtonDecide, root =>
		{
			// This button has a collider and a Label only, with no CmnButton component.
			root.AddComponent<BoxCollider>();
			Host.Add<CMNUILabel>( Host.Make( "Label", root ) );
		} );
	}

	// A club side: its name and its two-coloured frame (blue for true, red for false).
	static GameObject Side( string name, GameObject parent, out CMNUILabel clubName )
	{
		// Builds a side with a Club label, a Frame, and Blue and Red siblings that the
		// TwoSidesGadget on Frame switches.
		GameObject side = Host.Make( name, parent );
		GameObject club = Host.Make( "Club", side );
		clubName = Host.Add<CMNUILabel>( club );
		Host.Add<ClubGadget>( club, "m_LabelName", clubName );
		// Blue is the true object and Red the false one.
		Host.Add<TwoSidesGadget>( Host.Make( "Frame", side ), "m_ObjTrue", Host.Make( "Blue", side ), "m_ObjFalse", Host.Make( "Red", side ) );
		return side;
	}

	/// <summary>A club of six units, ids from firstId.</summary>
	public static ClubData Club( string name, int teamId, int firstId, params string[] units )
	{
		TeamData team = new TeamData();
		team.team_id = teamId;
		// The array length follows the names given, so six names give six units.
		team.unitArray = new UnitData[units.Length];
		for( int i = 0; i < units.Length; i++ )
		{
			team.unitArray[i] = new UnitData();
			// IDs run from firstId: 101 gives 101 to 106. Levels are 10 + i, giving 10 to 15.
			team.unitArray[i].unit_id = firstId + i;
			team.unitArray[i].name = units[i];
			team.unitArray[i].level = 10 + i;
		}
		ClubData club = new ClubData();
		club.name = name;
		club.team = team;
		return club;
	}

	public static int Run( string[] args )
	{
		// Matching mode only when the second argument is exactly "matching". Otherwise the
		// single-player path runs.
		bool matching = args.Length > 1 && args[1] == "matching";
		EngineHost.Reset();
		Console.WriteLine( "server: " + HttpRequestManager.BaseUrl + " (start it first: dotnet run --project stubs/server)" );
		Screen screen = Build();
		ClubData own = Club( "Comets", 1, 101, "Aya", "Ben", "Cid", "Dee", "Eri", "Fay" );
		ClubData rival = Club( "Novas", 2, 201, "Gus", "Hal", "Ivy", "Jon", "Kim", "Lou" );
		// The count of onNext calls. The waits below end on it, and the matching path prints it
		// again 30 s later.
		int next = 0;
		// Time of SetData in matching mode, used to print how long the time limit took.
		float setAt = 0f;
		Action onNext = () =>
		{
			next++;
			Console.WriteLine( "  >> next action runs (" + next + "), battle id " + RuntimeData.CurrentBattleId );
		};

		if( matching )
		{
			// The battle the matching made: a room on the server.
			HttpMsgPackRequest room = null;
			HttpRequestManager.Request( HttpRequestDefine.SINGLEMODE_CREATE_ROOM, new RequestData_SingleModeCreateRoom( 0, 1, 2, new int[6], null, 0, 0 ), r => room = r );
			// Waits up to 10 s in 0.01 s frames for the callback to set room.
			Host.Run( 10f, () => room != null, 0.01f );
			// No answer in time, or a failed one, gives exit code 1, the only non-zero return.
			if( room == null || !room.isSuccess )
			{
				Console.WriteLine( "no server answer: start it first" );
				return 1;
			}
			// The battle id from the room answer is stored before SetData, and onNext prints it.
			RuntimeData.CurrentBattleId = room.GetResponseData<ResponseData_SingleModeCreateRoom>().battle_id;
			Console.WriteLine( "matched battle " + RuntimeData.CurrentBattleId );
			Console.WriteLine( "SetData(Matching)" );
			setAt = Time.time;
			screen.Controller.SetData( FormationEditController.Conduct.Matching, own, rival, onNext );
		}
		else
		{
			Console.WriteLine( "SetDataSingle(stage 3)" );
			screen.Controller.SetDataSingle( own, rival, onNext, 3, new int[] { 7 } );
		}
		// One frame after SetData before the first report.
		EngineHost.RunFrame( 0.1f );
		Console.WriteLine( screen.Show() );

		Console.WriteLine( "tap own 3, own 1, own 3 again, rival 2" );
		// Indexes are 0-based: 2, 0, 2 are own units 3, 1 and 3.
		screen.TapOwn( 2 );
		screen.TapOwn( 0 );
		screen.TapOwn( 2 );
		// Prints the value TapRival returns.
		Console.WriteLine( "  rival 2 tappable: " + screen.TapRival( 1 ) );
		Host.Run( 2f );
		Console.WriteLine( screen.Show() );

		if( matching )
		{
			Console.WriteLine( "tap own 5, then wait for the time limit" );
			screen.TapOwn( 4 );
			// Up to 28 s, ending early once the Wait object is active.
			Host.Run( 28f, () => screen.Wait.activeSelf );
			Console.WriteLine( ( Time.time - setAt ).ToString( "0.0" ) + " s after SetData: time is up" );
			Console.WriteLine( screen.Show() );
			Console.WriteLine( "wait-ready polling (every 10 s) until is_start" );
			float start = Time.time;
			// Up to 60 s, ending when onNext has run at least once.
			Host.Run( 60f, () => next > 0 );
			Console.WriteLine( "  is_start after " + ( Time.time - start ).ToString( "0.0" ) + " s" );
			// 30 s more, then the count shows whether onNext ran again.
			Host.Run( 30f );
			Console.WriteLine( "  30 s later: next action ran " + next + " time(s)" );
		}
		else
		{
			Console.WriteLine( "tap reset" );
			screen.TapReset();
			Console.WriteLine( screen.Show() );
			Console.WriteLine( "tap own 6, own 2, then decide" );
			// Indexes 5 and 1 are own units 6 and 2.
			screen.TapOwn( 5 );
			screen.TapOwn( 1 );
			screen.TapDecide();
			Console.WriteLine( screen.Show() );
			// A second decide tap, printing whether it was accepted.
			Console.WriteLine( "  decide tappable again: " + screen.TapDecide() );
			// Waits up to 10 s in 0.01 s frames for onNext.
			Host.Run( 10f, () => next > 0, 0.01f );
			Console.WriteLine( screen.Show() );
			Info();
		}
		return 0;
	}

	// The info window: its title, two messages and the close button.
	static void Info()
	{
		// Builds the info window and sets its data before anything is read.
		FormationEditInfoController info = BuildInfo();
		info.SetData();
		GameObject root = info.gameObject;
		// The close button instance sits under its link object of the same name.
		GameObject close = root.transform.FindChild( "ButtonClose/ButtonClose" ).gameObject;
		Console.WriteLine( "info window " + Host.OnOff( root ) + ": " + Text( root, "Title" ) + " / " + Text( root, "Message1" ) + " / " + Text( root, "Message2" )
			+ "  [" + Text( close, "Label" ) + "]" );
		// The close button is the tap target and the window root receives OnClickButton.
		Host.Tap( close, root, "OnClickButton" );
		Console.WriteLine( "tap close: info window " + Host.OnOff( root ) );
	}

	public static string Text( GameObject root, string child )
	{
		// The child must exist and carry a CMNUILabel, or this throws.
		return root.transform.FindChild( child ).GetComponent<CMNUILabel>().text;
	}

	/// <summary>The info window as its prefab would build it, its close button linked to CloseLinkPrefab.</summary>
	public static FormationEditInfoController BuildInfo()
	{
		// Registers the button prefab that the close link names, even when Build is not called
		// first.
		RegisterPrefabs();
		GameObject root = Host.Make( "FormationEditInfo" );
		// Kept inactive until the labels, the link and the controller are added.
		root.SetActive( false );
		CMNUILabel title = Host.Add<CMNUILabel>( Host.Make( "Title", root ) );
		CMNUILabel message1 = Host.Add<CMNUILabel>( Host.Make( "Message1", root ) );
		CMNUILabel message2 = Host.Add<CMNUILabel>( Host.Make( "Message2", root ) );
		Host.Add<LinkPrefab>( Host.Make( "ButtonClose", root ), "m_PrefabName", PrefabName.CmnButtonDecide, "m_Message", "CloseLinkPrefab" );
		FormationEditInfoController info = Host.Add<FormationEditInfoController>( root, "m_LabelTitle", title, "m_LabelMessage1", message1, "m_LabelMessage2", message2 );
		root.SetActive( true );
		return info;
	}
}
