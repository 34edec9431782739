/*
 * Exercises the static converter aliased as C, which turns server arrays into id-keyed
 * dictionaries and links entries to one another, along with the auto-formation calculator and a
 * few request and hash-copy types. Small factories build units with nine panel ids and no skill
 * slots, teams with six formation slots, money-match records for stage 3 with five matches, and
 * dictionaries keyed by unit_id. Call order matters: skill and param tables are passed into the
 * unit conversion, units into the team conversion, and teams into the match and training updates.
 * The shared static RuntimeData.dictSpecialMixUnit is set to null before and after the test that
 * fills it.
 */
using System.Collections.Generic;
using System.Linq;
using Cosmicball;
using UnityEngine;
using Xunit;
using C = Cosmicball.TeamUnitCollectionConverter;
using S = Cosmicball.UnitData.EUnitTeamStatus;

public class TeamUnitCollectionTests
{
	/// <summary>
	/// character_id falls back to the unit id when chara is 0, so units differ in character unless
	/// a test passes one, as r does with character 3 in the auto-formation test.
	/// </summary>
	static UnitData Unit( int id, int chara = 0, int cost = 0 )
	{
		return new UnitData { unit_id = id, character_id = chara == 0 ? id : chara, cost = cost, panel_param_ids = new int[ 9 ], slotArray = new SkillSlotData[ 0 ] };
	}

	/// <summary>
	/// Pads the six formation slots with unit id 0 after the given ids, so Team( 10, 2, -1, 1 )
	/// yields 2, -1, 1, 0, 0, 0.
	/// </summary>
	static TeamData Team( int id, params int[] unitIds )
	{
		TeamData team = new TeamData { team_id = id, formations = new TeamData.FormationData[ 6 ] };
		for ( int i = 0; i < 6; i++ )team.formations[ i ] = new TeamData.FormationData { unit_id = i < unitIds.Length ? unitIds[ i ] : 0 };
		return team;
	}

	/// <summary>
	/// done counts finished matches out of five; the status test expects done 2 to read as a
	/// running match and done 5 as an ended one.
	/// </summary>
	static MoneyMatchData Match( int team, int done ) => new MoneyMatchData { stage_id = 3, team_id = team, all_match_num = 5, done_match_num = done };

	/// <summary>
	/// ToDictionary throws if two units share a unit_id.
	/// </summary>
	static Dictionary<int, UnitData> Dict( params UnitData[] units ) => units.ToDictionary( u => u.unit_id );

	[Fact]
	public void BuildsTablesFromServerArrays()
	{
		UnitData master = new UnitData { item_id = 100 };
		RuntimeData.dictSpecialMixUnit = null;
		// master shares item_id 100 with u1 below, and converting units is expected to count u1 on
		// it, so master.num reads 1; the null entry must be passed over.
		C.ConvertUnitFusionSpDict( ref RuntimeData.dictSpecialMixUnit, new[] { master, null } );
		SkillData[] skills = { new SkillData { skill_id = 7, level = 1 }, new SkillData { skill_id = 7, level = 2 } };
		Dictionary<SkillDataKey, SkillData> dictSkill = null;
		// Both skills have skill_id 7, at levels 1 and 2, so both can only be kept if the level is
		// part of the key; the next level of the first must be the second object itself.
		C.ConvertSkillData( ref dictSkill, skills );
		Assert.Same( skills[ 1 ], C.GetNextLevelSkill( skills[ 0 ], dictSkill ) );
		SkillParamData param = new SkillParamData { param_id = 5 };
		Dictionary<int, SkillParamData> dictParam = null;
		C.ConvertSkillParamData( ref dictParam, new[] { param } );
		SkillItemData item = new SkillItemData { item_id = 30, unit_skill_id = 7, unit_skill_level = 2 };
		Dictionary<int, SkillItemData> dictItem = null;
		C.ConvertSkillItemData( ref dictItem, new[] { item } );
		// The item names skill 7 at level 2, so install_skill must end up as the very level-2
		// object.
		C.SetSkillInfoToSkillItemData( dictItem, dictSkill );
		Assert.Same( skills[ 1 ], item.install_skill );

		// unit limit 2: the third unit is left out, yet gets its skill linked
		UnitData u1 = Unit( 1 ), u2 = Unit( 2 ), u3 = Unit( 3 );
		u1.item_id = 100;
		u1.panel_param_ids[ 0 ] = 5;
		u1.limitbreak_material_id = 6;
		u3.slotArray = new[] { new SkillSlotData { skill_id = 7, skill_level = 1 } };
		Dictionary<int, UnitData> dictUnit = null;
		// The last argument limits units to 2, so only units 1 and 2 enter dictUnit, yet the call
		// still returns true and still links u3's slot skill, u1's panel param 5 and master's
		// count.
		Assert.True( C.ConvertUnitDictionary( ref dictUnit, new[] { u1, u2, u3 }, dictSkill, dictParam, 2 ) );
		Assert.Equal( new[] { 1, 2 }, dictUnit.Keys.OrderBy( k => k ) );
		Assert.True( u3.slotArray[ 0 ].skill == skills[ 0 ] && u1.panelArray[ 0 ] == param && master.num == 1 );
		// Cleared again so this test's master does not stay in the shared static.
		RuntimeData.dictSpecialMixUnit = null;

		// unit 2 leads, -1 is the helper slot
		TeamData team = Team( 10, 2, -1, 1 );
		Dictionary<int, TeamData> dictTeam = null;
		// 80 becomes team.limitCost; unit 2 in the first slot is marked leader, the -1 slot holds
		// a helper, and each placed unit takes team id 10.
		C.ConvertTeamDictionary( ref dictTeam, new[] { team }, dictUnit, 80 );
		Assert.True( team.unitArray[ 0 ] == u2 && u2.is_team_leader && !u1.is_team_leader && team.unitArray[ 1 ].IsHelper );
		Assert.Equal( new[] { 10, 80 }, new[] { u1.team_id, team.limitCost } );

		// a re-sent limit-break item refreshes the count of the linked object
		LimitBreakItem lbItem = new LimitBreakItem { item_id = 900, num = 1 };
		Dictionary<int, LimitBreakItem> dictLbItem = null;
		C.ConvertLimitBreakItemInfoDictionary( ref dictLbItem, new[] { lbItem } );
		// The second call sends the same item_id 900 with a count of 4; IsEnoughBreakMaterial
		// passing against a cost of 4 shows the material info sees that new count.
		C.ConvertLimitBreakItemInfoDictionary( ref dictLbItem, new[] { new LimitBreakItem { item_id = 900, num = 4 } } );
		UnitLimitBreakMaterialInfo info = new UnitLimitBreakMaterialInfo { limitbreak_material_id = 6, items = new[] { new UnitLimitBreakMaterialInfo.ItemCost { item_id = 900, num = 4 } } };
		Dictionary<int, UnitLimitBreakMaterialInfo> dictLb = null;
		C.ConvertLimitBreakMaterialInfoDictionary( ref dictLb, new[] { info }, dictLbItem );
		C.AttachMaterialInfoToUnit( dictUnit, dictLb );
		Assert.True( u1.limit_break_info.IsEnoughBreakMaterial );
		// u2 never sets limitbreak_material_id and keeps the default 0, so 0 is collected next to
		// u1's 6.
		Assert.Equal( new[] { 0, 6 }, C.CollectUserLimitBreakMaterialIds( dictUnit ).OrderBy( k => k ) );
	}

	[Fact]
	public void TeamStatusFollowsMoneyMatchTrainingAndConditionUpdates()
	{
		// Read once so that condition_update_time below is set relative to the current time.
		int now = DWLib.CMNUtil.nowTime;
		UnitData u1 = Unit( 1 ), u2 = Unit( 2 );
		Dictionary<int, UnitData> dictUnit = Dict( u1, u2 );
		TeamData t1 = Team( 1, 1 ), t2 = Team( 2, 2 );
		t2.training_id = 5;
		t2.training_complete_sec = 100;
		Dictionary<int, TeamData> dictTeam = null;
		C.ConvertTeamDictionary( ref dictTeam, new[] { t1, t2 }, dictUnit );
		// Team 1 has 2 of 5 matches done, so its unit reads MoenyMatchNow; team 2 has a training
		// id and a completion time, so its unit reads TrainingNow.
		C.AttachMoneyMatchArrayToTeam( dictTeam, new[] { Match( 1, 2 ) } );
		Assert.Equal( new[] { S.MoenyMatchNow, S.TrainingNow }, new[] { u1.team_status, u2.team_status } );

		// an update for another training is ignored
		C.UpdateTeamTrainingData( dictTeam, new[] { new TeamTrainingUpdateData { team_id = 2, training_id = 9 } } );
		Assert.Equal( 100, t2.training_complete_sec );
		// With the matching training id the update applies, and u2 moves to TrainingEnd; the match
		// at 5 of 5 moves u1 to MoenyMatchEnd.
		C.UpdateTeamTrainingData( dictTeam, new[] { new TeamTrainingUpdateData { team_id = 2, training_id = 5 } } );
		C.AttachMoneyMatchArrayToTeam( dictTeam, new[] { Match( 1, 5 ) } );
		Assert.Equal( new[] { S.MoenyMatchEnd, S.TrainingEnd }, new[] { u1.team_status, u2.team_status } );

		// an empty array clears the match; training wins over a match; a match moved on leaves its old team
		C.AttachMoneyMatchArrayToTeam( dictTeam, new MoneyMatchData[ 0 ] );
		Assert.Equal( S.Normal, u1.team_status );
		// The single-info call sets the status just as the array call does.
		C.AttachMoneyMatchInfoToTeam( dictTeam, new MoneyMatchTeamInfo( Match( 1, 0 ) ) );
		Assert.Equal( S.MoenyMatchNow, u1.team_status );
		// Moving the match to team 2 resets u1 to Normal, while u2 keeps TrainingEnd.
		C.AttachMoneyMatchInfoToTeam( dictTeam, new MoneyMatchTeamInfo( Match( 2, 0 ) ) );
		Assert.Equal( new[] { S.Normal, S.TrainingEnd }, new[] { u1.team_status, u2.team_status } );

		// condition is due after condition_next_sec, fresh again after the server's update
		u1.condition_next_sec = 60;
		// 61 seconds have passed against a 60-second interval, so unit 1 is due.
		u1.condition_update_time = now - 61;
		Assert.Equal( new[] { 1 }, C.CollectNewConditionRequireIds( dictUnit ) );
		// The new interval of 120 is longer than the 61 seconds elapsed, so unit 1 is no longer
		// due.
		C.UpdateUnitConditionData( dictUnit, new[] { new UnitConditionUpdateData { unit_id = 1, condition = 3, condition_next_sec = 120 } } );
		Assert.Equal( 3, u1.condition );
		Assert.Empty( C.CollectNewConditionRequireIds( dictUnit ) );
	}

	[Fact]
	public void QueriesAvatarGrowthIdsHelperAndEditedTeam()
	{
		UnitData u1 = Unit( 1 ), u2 = Unit( 2 ), u3 = Unit( 3 );
		u1.growth_id = u2.growth_id = 4;
		u3.growth_id = 7;
		Dictionary<int, UnitData> dictUnit = Dict( u1, u2, u3 );
		// SetClubAvatarFlag returns the unit it flagged, and GetClubAvatar must find that same
		// unit.
		Assert.True( C.SetClubAvatarFlag( dictUnit, 2 ) == u2 && C.GetClubAvatar( dictUnit ) == u2 );
		// Both calls must yield null: an unknown id flags nothing, and no unit is still flagged
		// from before.
		Assert.Null( C.SetClubAvatarFlag( dictUnit, 99 ) ?? C.GetClubAvatar( dictUnit ) );
		// Units 1 and 2 share growth id 4, so each growth id is returned once.
		Assert.Equal( new[] { 4, 7 }, C.GetUnitGrowthIds( dictUnit ).OrderBy( k => k ) );

		TeamData t1 = Team( 1, 1, -1 ), t2 = Team( 2, 2 );
		Dictionary<int, TeamData> dictTeam = null;
		C.ConvertTeamDictionary( ref dictTeam, new[] { t1, t2 }, dictUnit );
		UnitData helper = Unit( 55 );
		// Only the -1 slot of team 1 takes the helper, which is also stored in
		// RuntimeData.HelperUnit.
		C.ReplaceHelperUnit( dictTeam, dictUnit, helper );
		Assert.True( t1.unitArray[ 1 ] == helper && RuntimeData.HelperUnit == helper && helper.IsHelper );

		// each team keeps its leader
		C.SetUnitTeam( dictUnit, dictTeam );
		Assert.True( u1.is_team_leader && u2.is_team_leader && !helper.is_team_leader );

		// the edited team is applied last: a unit moved there belongs to it
		t2.SetUnit( u1, 1, 0 );
		C.SetUnitTeam( dictUnit, dictTeam, t2 );
		Assert.Equal( 2, u1.team_id );
	}

	[Fact]
	public void MixForecastTextByCombinationJobAndRace()
	{
		UnitData b = new UnitData { item_id = 1, job = 1, race = 1 };
		List<UnitSpecialMixCombi> combis = null;
		// The list keeps the array's order, null included, so the one combination sits at
		// combis[1].
		C.ConvertSpecialMixCombi( ref combis, new[] { null, new UnitSpecialMixCombi { base_id = 1, material_id = 2, result_id = 3 } } );
		// Recording the pair base 1 and material 2 with result 3 raises that combination's try_num
		// from 0 to 1.
		C.SetSpecialMixCombi( combis, 1, 2, 3 );
		Assert.Equal( 1, combis[ 1 ].try_num );
		// The base is item 1, job 1, race 1; each call varies the material's item, job and race.
		string Forecast( int item, int job, int race ) => C.GetUnitMixForecastString( combis, b, new UnitData { item_id = item, job = job, race = race } );
		// Material item 2 forms the recorded pair with base item 1.
		Assert.Equal( "Known special mix", Forecast( 2, 2, 2 ) );
		// Item 3 is in no recorded pair, so the text falls back to job and race, both equal to the
		// base's 1 here.
		Assert.Equal( "Same job and race: Striker {icon_job_striker} Human {icon_race_human}", Forecast( 3, 1, 1 ) );
		Assert.Equal( "Same job: Striker {icon_job_striker}", Forecast( 3, 1, 2 ) );
		Assert.Equal( "Same race: Human {icon_race_human}", Forecast( 3, 2, 1 ) );
		Assert.Equal( "No special result expected", Forecast( 3, 2, 2 ) );
	}

	[Fact]
	public void AutoFormationCyclesFourSortPatternsWithinCost()
	{
		// a: dearest, r: rarest (same character as unit 3), n: newest; six more at cost 10
		UnitData a = Unit( 1, cost: 50 ), r = Unit( 2, 3, 12 ), n = Unit( 9, cost: 11 ), material = Unit( 20, cost: 1 ), other = Unit( 21, cost: 1 );
		r.rarity = 5;
		material.is_material = true;
		other.team_id = 2;
		Dictionary<int, UnitData> dictUnit = Dict( a, r, n, material, other );
		// Unit 3 has character 3, the same as r, so at most one of the two can join a team under
		// the distinct-character check.
		for ( int i = 3; i <= 8; i++ )dictUnit[ i ] = Unit( i, cost: 10 );
		TeamData team = new TeamData { team_id = 1, limitCost = 100 };
		// The same calculator is reused so that each call moves on to the next of its four sort
		// patterns.
		TeamAutoEditFormationCalculator calc = new TeamAutoEditFormationCalculator();

		// cost first, rarity first, average cost, newest first: which of a, r, n are picked
		foreach ( string picked in new[] { "a", "rn", "a", "n" } )
		{
			// Picking a uses 50 plus five units at 10, exactly 100, which leaves no room for r or
			// n; r and n together use 12 + 11 + 4 * 10 = 63.
			calc.AutoFormation( team, dictUnit );
			UnitData[] m = team.unitArray;
			Assert.Equal( picked, ( m.Contains( a ) ? "a" : "" ) + ( m.Contains( r ) ? "r" : "" ) + ( m.Contains( n ) ? "n" : "" ) );
			Assert.True( m.All( u => u.team_id == 1 ) && m.Sum( u => u.cost ) <= 100 && m[ 0 ].is_team_leader );
			Assert.Equal( 6, m.Select( u => u.character_id ).Distinct().Count() );
			Assert.Equal( m.Select( u => u.unit_id ), team.formations.Select( f => f.unit_id ) );
			// The back three slots carry positions 11, 12 and 13.
			Assert.Equal( new[] { 11, 12, 13 }, team.formations.Skip( 3 ).Select( f => f.position_no ) );
		}
	}

	[Fact]
	public void AutoFormationLeavesSlotsEmptyWhenTheBudgetRunsOut()
	{
		Dictionary<int, UnitData> dictUnit = Dict( Enumerable.Range( 1, 6 ).Select( i => Unit( i, cost: 10 ) ).ToArray() );
		// Six units at cost 10 against a limit of 25.
		TeamData team = new TeamData { team_id = 1, limitCost = 25 };
		new TeamAutoEditFormationCalculator().AutoFormation( team, dictUnit );
		// only the last two picks fit beside the reserve; they are packed to the front
		Assert.Equal( 2, team.unitArray.TakeWhile( u => u != null ).Count() );
		Assert.True( team.unitArray[ 0 ].is_team_leader );
		// Empty slots read as unit id 0 in formations and as null in unitArray.
		Assert.Equal( team.unitArray.Select( u => u?.unit_id ?? 0 ), team.formations.Select( f => f.unit_id ) );
	}

	[Fact]
	public void ServerMessagesCopyFormationsColourAndHashFields()
	{
		TeamData t1 = Team( 1, 5, 6 ), t2 = Team( 2 );
		t1.formations[ 1 ].position_no = 12;
		t2.formations = null;
		// Team 2 has no formations and is left out; the request holds its own formation values, so
		// setting unit_id to 99 afterwards does not reach it.
		var multi = new RequestData_ClubHouseMultiTeamSetupFormation( new Dictionary<int, TeamData> { { 1, t1 }, { 2, t2 } } );
		t1.formations[ 1 ].unit_id = 99;
		Assert.Single( multi.setupList );
		Assert.Equal( new[] { 1, 6, 12 }, new[] { multi.setupList[ 0 ].team_no, multi.setupList[ 0 ].formations[ 1 ].unit_id, multi.setupList[ 0 ].formations[ 1 ].position_no } );
		var color = new RequestData_ClubHouseEditColor( new Color32( 10, 20, 30, 40 ) );
		Assert.Equal( new[] { 10, 20, 30 }, new[] { color.red, color.green, color.blue } );

		BattleUnitParamData unit = new BattleUnitParamData { unit_name = "A", text = "t", hp = 9, property_skill_ids = new[] { 1 } };
		// The copy is expected to blank unit_name and text, keep hp, and share the same skill id
		// array.
		BattleUnitParamData copy = unit.ShallowCopyForHash();
		// "A" + "" + "" + "/" + "9" gives "A/9", so the original keeps its name while the copy's
		// is empty.
		Assert.Equal( "A/9", unit.unit_name + copy.unit_name + copy.text + "/" + copy.hp );
		Assert.Same( unit.property_skill_ids, copy.property_skill_ids );
		BattleEntryUserData user = new BattleEntryUserData { user_id = 4, user_name = "B" };
		// Likewise the user copy blanks user_name and keeps user_id: "B" + "" + "/" + "4".
		Assert.Equal( "B/4", user.user_name + user.ShallowCopyForHash().user_name + "/" + user.ShallowCopyForHash().user_id );
	}
}
