// The money match detail panel and list rows: builds them as their prefabs would, shows an owner's and a challenger's match, taps the buttons, the rule button and the rows, and prints what they show.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Cosmicball;

public static class MoneyMatchCase
{
	/// <summary>
	/// The name under which RegisterRow registers the row prefab and ShowList loads it.
	/// </summary>
	const string Row = "MoneyMatchListItem";

	/// <summary>The panel's parts the host reads and taps.</summary>
	public class Panel
	{
		public MoneyMatchInfo Info;
		public GameObject Root;
		public GameObject Rule;
		public GameObject Panel2D;
		/// <summary>
		/// Labels are keyed by their child's name, which is the same name that follows m_Label in
		/// the panel's field.
		/// </summary>
		public Dictionary<string, CMNUILabel> Labels = new Dictionary<string, CMNUILabel>();

		/// <summary>
		/// Each button is looked up at name/name: the holder that Build creates under the root,
		/// then an object of the same name beneath it.
		/// </summary>
		public GameObject Button( string name ) { return Root.transform.FindChild( name + "/" + name ).gameObject; }
		/// <summary>
		/// The tap reaches the panel root as method. It is refused (false) when the button is
		/// hidden or its collider is off.
		/// </summary>
		public bool Tap( string name, string method ) { return Host.Tap( Button( name ), Root, method ); }
		public bool TapRule() { return Host.Tap( Rule, Root, "OnClickRule" ); }

		/// <summary>The rule dialog the panel opened under the 2D panel, if any.</summary>
		public AppDialog Dialog { get { return Panel2D.GetComponentInChildren<AppDialog>(); } }

		public string Show()
		{
			StringBuilder text = new StringBuilder();
			// Builds three lines: name, attendant and match count; the two money titles with their
			// values; and the three buttons' labels and states.
			text.AppendFormat( "  name \"{0}\"  attendant \"{1}\"  match num {2}\n", Labels["Name"].text, Labels["Attendant"].text, Shown( Labels["MatchNum"] ) );
			text.AppendFormat( "  \"{0}\" {1}  \"{2}\" {3}\n", Labels["Money1Title"].text, Labels["Money1Value"].text, Labels["Money2Title"].text, Labels["Money2Value"].text );
			text.Append( " " );
			foreach( string name in new string[] { "BtnChallenge", "BtnHold", "BtnEndNow" } ) text.Append( " " + ShowButton( Button( name ) ) );
			return text.ToString();
		}
	}

	// "[text] on" or "[text] off"; a disabled button reads "disabled"
	public static string ShowButton( GameObject button )
	{
		string text = "[" + button.transform.FindChild( "Label" ).GetComponent<CMNUILabel>().text + "] " + Host.OnOff( button );
		// A shown button whose collider is off reads "[text] on disabled".
		return button.GetComponent<Collider>().enabled ? text : text + " disabled";
	}

	static string Shown( CMNUILabel label )
	{
		// A disabled label shows as hidden, whatever its text.
		return label.enabled ? "\"" + label.text + "\"" : "hidden";
	}

	/// <summary>The scene with its 2D panel, the button prefab and the panel itself.</summary>
	public static Panel Build()
	{
		Panel panel = new Panel();
		panel.Panel2D = Host.Make( "Panel2D" );
		// The scene's m_Panel2D points at the 2D panel, which is where Dialog looks for the rule
		// dialog.
		Host.Add<DWLib.SceneBase>( Host.Make( "Scene" ), "m_Panel2D", panel.Panel2D );
		// The button prefab is registered before the LinkPrefab holders that name it are added.
		ConfirmCase.RegisterButton( PrefabName.CmnButtonYes );
		panel.Root = Host.Make( "MoneyMatchInfo", panel.Panel2D );
		// The root stays inactive while its parts are added and is activated at the end. This way
		// the labels and the panel wake together, with their fields already set.
		panel.Root.SetActive( false );
		List<object> fields = new List<object>();
		foreach( string name in new string[] { "Name", "Attendant", "Money1Title", "Money1Value", "Money2Title", "Money2Value", "MatchNum" } )
		{
			panel.Labels[name] = Host.Add<CMNUILabel>( Host.Make( name, panel.Root ) );
			fields.Add( "m_Label" + name );
			fields.Add( panel.Labels[name] );
		}
		// The money objects are the title labels' own objects.
		fields.AddRange( new object[] { "m_ObjectMoney1", panel.Labels["Money1Title"].gameObject, "m_ObjectMoney2", panel.Labels["Money2Title"].gameObject } );
		foreach( string name in new string[] { "BtnChallenge", "BtnHold", "BtnEndNow" } ) Host.Add<LinkPrefab>( Host.Make( name, panel.Root ), "m_PrefabName", PrefabName.CmnButtonYes );
		panel.Rule = Host.Make( "BtnRule", panel.Root );
		// The rule object gets a collider so that Host.Tap has an enabled one to check.
		panel.Rule.AddComponent<BoxCollider>();
		// Host.Add sets each m_Label field and both money objects before MoneyMatchInfo wakes.
		panel.Info = Host.Add<MoneyMatchInfo>( panel.Root, fields.ToArray() );
		panel.Root.SetActive( true );
		return panel;
	}

	/// <summary>The row prefab: its labels, the team mark with its label and the selection marker; a collider to tap.</summary>
	public static void RegisterRow()
	{
		// The factory runs on each Resources.Load of Row. The team mark's label is a child named
		// Label under Team, which ShowRow reads as Team/Label.
		Host.Prefab( Row, root =>
		{
			root.AddComponent<BoxCollider>();
			GameObject team = Host.Make( "Team", root );
			Host.Add<MoneyMatchListItem>( root, "m_LabelEventPeriod", Host.Add<CMNUILabel>( Host.Make( "EventPeriod", root ) ),
				"m_LabelName", Host.Add<CMNUILabel>( Host.Make( "Name", root ) ), "m_LabelAttendant", Host.Add<CMNUILabel>( Host.Make( "Attendant", root ) ),
				"m_ObjectSelect", Host.Make( "Select", root ), "m_ObjectTeam", team, "m_LabelTeam", Host.Add<CMNUILabel>( Host.Make( "Label", team ) ) );
		} );
	}

	/// <summary>What the list does: a row built for each item under list, shown with its item.</summary>
	public static MoneyMatchListItem[] ShowList( GameObject list, params MoneyMatchListItem.Data[] items )
	{
		MoneyMatchListItem[] rows = new MoneyMatchListItem[items.Length];
		for( int i = 0; i < items.Length; i++ )
		{
			// Needs RegisterRow to have run first. Each item gets a new instance, parented under
			// list and shown with its index.
			GameObject obj = (GameObject)UnityEngine.Object.Instantiate( Resources.Load( Row ) );
			obj.transform.parent = list.transform;
			rows[i] = obj.GetComponent<MoneyMatchListItem>();
			rows[i].Show( i, items[i] );
		}
		return rows;
	}

	public static string ShowRow( MoneyMatchListItem row )
	{
		Transform t = row.transform;
		CMNUILabel period = t.FindChild( "EventPeriod" ).GetComponent<CMNUILabel>();
		return string.Format( "  row \"{0}\" \"{1}\"  period {2}  team {3} \"{4}\"  select {5}", t.FindChild( "Name" ).GetComponent<CMNUILabel>().text,
			t.FindChild( "Attendant" ).GetComponent<CMNUILabel>().text, Shown( period ), Host.OnOff( t.FindChild( "Team" ).gameObject ),
			t.FindChild( "Team/Label" ).GetComponent<CMNUILabel>().text, Host.OnOff( t.FindChild( "Select" ).gameObject ) );
	}

	public static MoneyMatchData Match( string name, int teamId, int ownerNum, int done, int all, params string[] rules )
	{
		MoneyMatchData data = new MoneyMatchData();
		data.name = name;
		data.team_id = teamId;
		data.owner_num = ownerNum;
		data.done_match_num = done;
		data.all_match_num = all;
		// Every match gets the same money amounts; only the name, team, counts and rules vary.
		data.challenge_money = 500;
		data.left_money = 1200;
		data.open_money = 3000;
		// One regulation per rule string; passing no rules gives an empty array.
		data.regulation_data = new RegulationData[rules.Length];
		for( int i = 0; i < rules.Length; i++ )
		{
			data.regulation_data[i] = new RegulationData();
			data.regulation_data[i].text = rules[i];
		}
		return data;
	}

	/// <summary>Teams 1 and 2; team 1 hosts the given match (none: nobody hosts).</summary>
	public static Dictionary<int, TeamData> Teams( MoneyMatchData hosted )
	{
		Dictionary<int, TeamData> teams = new Dictionary<int, TeamData>();
		string[] names = { "Comets", "Novas" };
		for( int i = 0; i < names.Length; i++ )
		{
			TeamData team = new TeamData();
			team.team_id = i + 1;
			team.name = names[i];
			teams[team.team_id] = team;
		}
		// Only team 1 can host, and with hosted null neither team has match info.
		if( hosted != null ) teams[1].moneyMatchInfo = new MoneyMatchTeamInfo( hosted );
		return teams;
	}

	public static int Run( string[] args )
	{
		EngineHost.Reset();
		Panel panel = Build();
		EngineHost.RunFrame( 0.1f );
		// Each button callback just prints the match it was given.
		panel.Info.ClickButtonChallenge = data => Console.WriteLine( "  ClickButtonChallenge(" + data.name + ")" );
		panel.Info.ClickButtonHold = data => Console.WriteLine( "  ClickButtonHold(" + data.name + ")" );
		panel.Info.ClickEndNow = data => Console.WriteLine( "  ClickEndNow(" + data.name + ")" );

		// Owned: team 1, owner_num 3, 2 of 5 matches done, two rules. Open: team 0, owner_num -2,
		// nothing done, no rules.
		MoneyMatchData owned = Match( "Sunday Cup", 1, 3, 2, 5, "Level 30 or less", "No helpers" );
		MoneyMatchData open = Match( "Night League", 0, -2, 0, 5 );
		Dictionary<int, TeamData> teams = Teams( owned );

		Console.WriteLine( "owner view: team 1 hosts, 3 participants, 2 of 5 matches done" );
		panel.Info.SetData( owned, teams );
		Console.WriteLine( panel.Show() );
		foreach( string name in new string[] { "BtnChallenge", "BtnHold", "BtnEndNow" } )
		{
			Console.WriteLine( "tap " + name );
			// The handler name drops the Btn prefix, so BtnEndNow sends OnClickButtonEndNow.
			if( !panel.Tap( name, "OnClickButton" + name.Substring( 3 ) ) ) Console.WriteLine( "  (takes no tap)" );
		}
		Console.WriteLine( "tap rule" );
		panel.TapRule();
		// The dialog is found under the 2D panel and printed with its newlines written as a
		// backslash and n. It is then closed, and a frame runs before the next view.
		AppDialog dialog = panel.Dialog;
		Console.WriteLine( "  dialog " + dialog.name + " (" + dialog.Size + ", " + dialog.Type + ") under " + dialog.transform.parent.name + " " + Host.OnOff( dialog.gameObject )
			+ ": \"" + dialog.Title + "\" \"" + dialog.Message.Replace( "\n", "\\n" ) + "\"" );
		dialog.Close( true );
		EngineHost.RunFrame( 0.1f );

		Console.WriteLine( "owner view: 1 participant, all 5 matches done" );
		// A fresh match object with 1 participant and all 5 matches done, shown against the same
		// teams.
		panel.Info.SetData( Match( "Sunday Cup", 1, 1, 5, 5 ), teams );
		Console.WriteLine( panel.Show() );

		Console.WriteLine( "challenger view: team 1 already hosts, participants -2" );
		panel.Info.SetData( open, teams );
		Console.WriteLine( panel.Show() );
		Console.WriteLine( "tap BtnChallenge" );
		if( !panel.Tap( "BtnChallenge", "OnClickButtonChallenge" ) ) Console.WriteLine( "  (takes no tap)" );
		Console.WriteLine( "tap rule" );
		panel.TapRule();
		Console.WriteLine( "  dialog \"" + panel.Dialog.Title + "\" \"" + panel.Dialog.Message + "\" " + Host.OnOff( panel.Dialog.gameObject ) );

		Console.WriteLine( "challenger view: nobody hosts, 4 participants" );
		// Teams(null) gives the same names with no host.
		panel.Info.SetData( Match( "Night League", 0, 4, 0, 5 ), Teams( null ) );
		Console.WriteLine( panel.Show() );
		Console.WriteLine( "tap BtnHold" );
		panel.Tap( "BtnHold", "OnClickButtonHold" );

		Console.WriteLine( "list: the hosted match (team 1) and the open one, the second selected" );
		RegisterRow();
		Action<MoneyMatchData> onClick = data => Console.WriteLine( "  row onClick(" + data.name + ")" );
		// Two rows: team 1's hosted match, unselected, and the open match with no team, selected.
		MoneyMatchListItem[] rows = ShowList( Host.Make( "List" ),
			new MoneyMatchListItem.Data { team = teams[1], data = owned, selected = false, onClick = onClick },
			new MoneyMatchListItem.Data { team = null, data = open, selected = true, onClick = onClick } );
		foreach( MoneyMatchListItem row in rows ) Console.WriteLine( ShowRow( row ) );
		Console.WriteLine( "tap row 1" );
		// The row is tapped on itself, so OnClick goes to the row's own object.
		Host.Tap( rows[0].gameObject, rows[0].gameObject, "OnClick" );
		return 0;
	}
}
