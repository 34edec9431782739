// The unit edit confirmation: builds the dialog as its prefab would, shows a unit before and after an edit, taps decide and cancel, and prints what it shows.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Cosmicball;

public static class ConfirmCase
{
	/// <summary>
	/// The prefab that both the BeforeUnit and AfterUnit links name, so both panels have the same
	/// layout.
	/// </summary>
	const string Panel = "UnitEditConfirmInfo";
	/// <summary>
	/// The number of skill groups, Skill1 to Skill4. Build creates them and ShowPanel reads them
	/// with the same count.
	/// </summary>
	public const int SkillLabels = 4;
	/// <summary>
	/// One order serves both building the stat groups and printing them.
	/// </summary>
	static readonly string[] Stats = { "Hp", "Str", "Agi", "Vit", "Dex" };

	/// <summary>The dialog's parts the host reads and taps.</summary>
	public class Dialog
	{
		public UnitEditConfirmController Controller;
		public GameObject Root;
		public CMNUILabel Message;

		/// <summary>
		/// A link object holds an instance with its own name, hence the name/name path.
		/// </summary>
		GameObject Linked( string name ) { return Root.transform.FindChild( name + "/" + name ).gameObject; }
		public GameObject Before { get { return Linked( "BeforeUnit" ); } }
		public GameObject After { get { return Linked( "AfterUnit" ); } }
		public GameObject Decide { get { return Linked( "ButtonDecide" ); } }
		public GameObject Cancel { get { return Linked( "ButtonCancel" ); } }

		/// <summary>
		/// The button is the tap target and Root is the receiver of the handler method name. The
		/// result is the value Host.Tap returns.
		/// </summary>
		public bool TapDecide() { return Host.Tap( Decide, Root, "OnClickButtonDecide" ); }
		public bool TapCancel() { return Host.Tap( Cancel, Root, "OnClickButtonCancel" ); }

		public string Show()
		{
			StringBuilder text = new StringBuilder();
			// Shows on/off for the dialog and its background, the message text, and the captions
			// of the decide and cancel buttons.
			text.AppendFormat( "  dialog {0}  background {1}  message \"{2}\"  [{3}] [{4}]\n", Host.OnOff( Root ), Host.OnOff( Controller.BackGround ),
				Message.text, Label( Decide ), Label( Cancel ) );
			text.Append( "  before: " + ShowPanel( Before ) + "\n" );
			text.Append( "  after:  " + ShowPanel( After ) );
			return text.ToString();
		}
	}

	/// <summary>A panel: unit name, each stat "HEADER value", the special skill, the shown skill labels, and the helper icon.</summary>
	public static string ShowPanel( GameObject panel )
	{
		StringBuilder text = new StringBuilder();
		// The unit name comes from the linked unit icon, one link level down.
		text.Append( panel.transform.FindChild( "UnitGadget/UnitGadget/Name" ).GetComponent<CMNUILabel>().text );
		// Stats are printed with their values, as "HEADER value".
		foreach( string stat in Stats ) text.Append( "  " + Group( panel, stat, true ) );
		text.Append( "  special " + Group( panel, "SpecialSkill", false ) + "  skills" );
		for( int i = 1; i <= SkillLabels; i++ ) text.Append( " " + Group( panel, "Skill" + i, false ) );
		// The helper icon is printed only as on or off.
		text.Append( "  helper icon " + Host.OnOff( panel.transform.FindChild( "HelperIcon/HelperIcon" ).gameObject ) );
		return text.ToString();
	}

	// "-" for a hidden group label
	public static string Group( GameObject panel, string name, bool withValue )
	{
		// The group must exist. Only its visibility decides the "-".
		Transform group = panel.transform.FindChild( name );
		// activeInHierarchy also counts a group hidden by an inactive parent as hidden.
		if( !group.gameObject.activeInHierarchy ) return "-";
		string header = group.FindChild( "Header" ).GetComponent<CMNUILabel>().text;
		// With a value this gives "header value". Without one it gives the header in brackets.
		return withValue ? header + " " + group.FindChild( "Value" ).GetComponent<CMNUILabel>().text : "[" + header + "]";
	}

	static string Label( GameObject button )
	{
		// A button's caption is its Label child.
		return button.transform.FindChild( "Label" ).GetComponent<CMNUILabel>().text;
	}

	/// <summary>The scene, the prefabs the dialog links and the dialog itself, woken as Unity would instantiate it.</summary>
	public static Dialog Build()
	{
		Host.Add<DWLib.SceneBase>( Host.Make( "Scene" ) );
		// Reuses the unit icon, unit slot and decide button prefabs that FormationCase registers.
		FormationCase.RegisterPrefabs();
		RegisterButton( PrefabName.CmnButtonYes );
		RegisterButton( PrefabName.CmnButtonNo );
		// The factory builds one group per stat, then SpecialSkill, then Skill1 to Skill4, each
		// with Header and Value labels, and hands them to UnitEditConfirmInfo by field name.
		Host.Prefab( Panel, root =>
		{
			Dictionary<string, GroupLabel> groups = new Dictionary<string, GroupLabel>();
			List<string> names = new List<string>( Stats );
			names.Add( "SpecialSkill" );
			for( int i = 1; i <= SkillLabels; i++ ) names.Add( "Skill" + i );
			foreach( string name in names )
			{
				GameObject group = Host.Make( name, root );
				groups[name] = Host.Add<GroupLabel>( group, "m_LabelHeader", Host.Add<CMNUILabel>( Host.Make( "Header", group ) ),
					"m_LabelValue", Host.Add<CMNUILabel>( Host.Make( "Value", group ) ) );
			}
			// The skill array is 0-based: skills[0] is Skill1.
			GroupLabel[] skills = new GroupLabel[SkillLabels];
			for( int i = 0; i < SkillLabels; i++ ) skills[i] = groups["Skill" + ( i + 1 )];
			Host.Add<UnitEditConfirmInfo>( root, "m_GroupHp", groups["Hp"], "m_GroupStr", groups["Str"], "m_GroupAgi", groups["Agi"],
				"m_GroupVit", groups["Vit"], "m_GroupDex", groups["Dex"], "m_GroupSpecialSkill", groups["SpecialSkill"], "m_GroupSkills", skills );
			Host.Add<LinkPrefab>( Host.Make( "UnitGadget", root ), "m_PrefabName", PrefabName.GadgetUnitIcon );
			Host.Add<LinkPrefab>( Host.Make( "HelperIcon", root ), "m_PrefabName", "HelperIcon" );
		} );
		Dialog dialog = new Dialog();
		// The root stays inactive until the controller and all links are added, so everything
		// wakes together at the SetActive(true) below.
		dialog.Root = Host.Make( "UnitEditConfirm" );
		dialog.Root.SetActive( false );
		dialog.Message = Host.Add<CMNUILabel>( Host.Make( "Message", dialog.Root ) );
		Host.Add<LinkPrefab>( Host.Make( "BeforeUnit", dialog.Root ), "m_PrefabName", Panel );
		Host.Add<LinkPrefab>( Host.Make( "AfterUnit", dialog.Root ), "m_PrefabName", Panel );
		Host.Add<LinkPrefab>( Host.Make( "ButtonDecide", dialog.Root ), "m_PrefabName", PrefabName.CmnButtonYes );
		Host.Add<LinkPrefab>( Host.Make( "ButtonCancel", dialog.Root ), "m_PrefabName", PrefabName.CmnButtonNo );
		dialog.Controller = Host.Add<UnitEditConfirmController>( dialog.Root, "m_MessageLabel", dialog.Message );
		dialog.Root.SetActive( true );
		return dialog;
	}

	/// <summary>The common button prefab: a collider to tap and its caption label.</summary>
	public static void RegisterButton( string name )
	{
		// Each common button is a tap collider plus a CmnButton whose m_Label is the Label child
		// that Label() reads.
		Host.Prefab( name, root =>
		{
			root.AddComponent<BoxCollider>();
			Host.Add<CmnButton>( root, "m_Label", Host.Add<CMNUILabel>( Host.Make( "Label", root ) ) );
		} );
	}

	/// <summary>A unit of that name and id with stats from hp (the others +1 each), special skill name (null: none), its passive slots (null name: an empty slot).</summary>
	public static UnitData Unit( string name, int unitId, int teamId, int hp, int abilityNum, string special, params string[] passives )
	{
		// Level is fixed at 12.
		UnitData unit = new UnitData();
		unit.unit_id = unitId;
		unit.name = name;
		unit.level = 12;
		unit.team_id = teamId;
		unit.hp = hp;
		// The other stats follow hp: hp 100 gives str 101, agi 102, vit 103, dex 104.
		unit.str = hp + 1;
		unit.agi = hp + 2;
		unit.vit = hp + 3;
		unit.dex = hp + 4;
		unit.ability_num = abilityNum;
		List<SkillSlotData> slots = new List<SkillSlotData>();
		// A special skill goes into slot number 1, typed SpecialActive.
		if( special != null ) slots.Add( Slot( AppDefine.ESkillSlotType.SpecialActive, 1, special ) );
		// The first passive is UniqueProperty; the rest are NormalProperty, numbered from 1. For
		// "after", Quick Step is unique slot 1, slot 2 is empty, and Iron Wall is normal slot 3.
		for( int i = 0; i < passives.Length; i++ ) slots.Add( Slot( i == 0 ? AppDefine.ESkillSlotType.UniqueProperty : AppDefine.ESkillSlotType.NormalProperty, i + 1, passives[i] ) );
		unit.slotArray = slots.ToArray();
		return unit;
	}

	/// <summary>
	/// Builds a skill slot of the given type and number.
	/// </summary>
	static SkillSlotData Slot( AppDefine.ESkillSlotType type, int number, string name )
	{
		SkillSlotData slot = new SkillSlotData();
		slot.slot_type = (int)type;
		slot.number = number;
		// A null name leaves skill null and skill_id at its default. Otherwise skill_id equals the
		// slot number.
		if( name != null )
		{
			slot.skill = new SkillData();
			slot.skill.name = name;
			slot.skill_id = number;
		}
		return slot;
	}

	public static int Run( string[] args )
	{
		EngineHost.Reset();
		Dialog dialog = Build();
		EngineHost.RunFrame( 0.1f );

		// team_id 0 is what the console calls "no team". This unit has ability_num 2 and one
		// passive.
		UnitData before = Unit( "Aya", 105, 0, 100, 2, null, "Quick Step" );
		// Team 2, ability_num 3, a special skill, and three passive slots, the middle one empty.
		UnitData after = Unit( "Aya", 105, 2, 120, 3, "Comet Shot", "Quick Step", null, "Iron Wall" );
		Console.WriteLine( "SetData(before: no team, 2 slots, no special; after: team 2, 3 slots, special, an empty passive slot)" );
		dialog.Controller.SetData( before, after );
		Console.WriteLine( dialog.Show() );

		Console.WriteLine( "SetData(null, helper) changes nothing" );
		// The first argument is null. The Show after it prints what the dialog holds then.
		dialog.Controller.SetData( null, Unit( "Helper", -1, 0, 90, 1, null ) );
		Console.WriteLine( dialog.Show() );

		Console.WriteLine( "SetData(after, helper with no team and 1 slot)" );
		dialog.Controller.SetData( after, Unit( "Helper", -1, 0, 90, 1, null ) );
		Console.WriteLine( dialog.Show() );

		// Prints whatever value the controller passes when a button is tapped.
		dialog.Controller.ButtonFunction = result => Console.WriteLine( "  ButtonFunction(" + result + ")" );
		Console.WriteLine( "tap decide" );
		dialog.TapDecide();
		// One frame after the tap, then the dialog and background state is printed.
		EngineHost.RunFrame( 0.1f );
		Console.WriteLine( "  dialog " + Host.OnOff( dialog.Root ) + ", background " + Host.OnOff( dialog.Controller.BackGround ) );

		Console.WriteLine( "a new dialog, tap cancel" );
		// Each tap case starts from a freshly reset host and a newly built dialog.
		EngineHost.Reset();
		dialog = Build();
		dialog.Controller.ButtonFunction = result => Console.WriteLine( "  ButtonFunction(" + result + ")" );
		dialog.TapCancel();
		Console.WriteLine( "  dialog " + Host.OnOff( dialog.Root ) + ", background " + Host.OnOff( dialog.Controller.BackGround ) );

		Console.WriteLine( "a new dialog with no ButtonFunction, tap decide" );
		EngineHost.Reset();
		dialog = Build();
		// No ButtonFunction is assigned before this tap.
		dialog.TapDecide();
		Console.WriteLine( "  dialog " + Host.OnOff( dialog.Root ) + ", background " + Host.OnOff( dialog.Controller.BackGround ) );
		return 0;
	}
}
