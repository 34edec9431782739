using System.Collections.Generic;
using System.Linq;
using Cosmicball;
using UnityEngine;
using Xunit;

public class TeamUnitCollectionTests
{
	static UnitData Unit( int id, int chara = 0, int cost = 0, int item = 0 )
	{
		return new UnitData { unit_id = id, character_id = chara == 0 ? id : chara, cost = cost, item_id = item, panel_param_ids = new int[ 9 ], slotArray = new SkillSlotData[ 0 ] };
	}

	static TeamData Team( int id, params int[] unitIds )
	{
		TeamData team = new TeamData { team_id = id, formations = new TeamData.FormationData[ 6 ] };
		for ( int i = 0; i < 6; i++ )team.formations[ i ] = new TeamData.FormationData { unit_id = i < unitIds.Length ? unitIds[ i ] : 0 };
		return team;
	}

	[Fact]
	public void BuildsTablesFromServerArrays()
	{
		UnitData master = new UnitData { item_id = 100 };
		RuntimeData.dictSpecialMixUnit = null;
		TeamUnitCollectionConverter.ConvertUnitFusionSpDict( ref RuntimeData.dictSpecialMixUnit, new[] { master, null } );

		SkillData[] skills = { new SkillData { skill_id = 7, level = 1 }, new SkillData { skill_id = 7, level = 2 } };
		Dictionary<SkillDataKey, SkillData> dictSkill = null;
		TeamUnitCollectionConverter.ConvertSkillData( ref dictSkill, skills );
		Dictionary<int, SkillParamData> dictParam = null;
		SkillParamData param = new SkillParamData { param_id = 5 };
		TeamUnitCollectionConverter.ConvertSkillParamData( ref dictParam, new[] { param } );
		Dictionary<int, SkillItemData> dictItem = null;
		SkillItemData item = new SkillItemData { item_id = 30, unit_skill_id = 7, unit_skill_level = 2 };
		TeamUnitCollectionConverter.ConvertSkillItemData( ref dictItem, new[] { item } );
		TeamUnitCollectionConverter.SetSkillInfoToSkillItemData( dictItem, dictSkill );
		Assert.Same( skills[ 1 ], item.install_skill );
		Assert.Same( item, TeamUnitCollectionConverter.GetSkillItemDataFromSkillData( dictItem, skills[ 1 ] ) );
		Assert.Same( skills[ 1 ], TeamUnitCollectionConverter.GetNextLevelSkill( skills[ 0 ], dictSkill ) );

		// unit limit 2: the third unit is left out, yet gets its skill linked
		UnitData u1 = Unit( 1, item: 100 ), u2 = Unit( 2 ), u3 = Unit( 3 );
		u1.panel_param_ids[ 0 ] = 5;
		foreach ( UnitData u in new[] { u1, u3 } )u.slotArray = new[] { new SkillSlotData { skill_id = 7, skill_level = 1 } };
		Dictionary<int, UnitData> dictUnit = null;
		Assert.True( TeamUnitCollectionConverter.ConvertUnitDictionary( ref dictUnit, new[] { u1, u2, u3 }, dictSkill, dictParam, 2 ) );
		Assert.Equal( new[] { 1, 2 }, dictUnit.Keys.OrderBy( k => k ) );
		Assert.Same( skills[ 0 ], u3.slotArray[ 0 ].skill );
		Assert.Same( param, u1.panelArray[ 0 ] );
		Assert.Equal( 1, master.num );

		// formation: unit 2 leads, -1 is the helper slot
		TeamData team = Team( 10, 2, -1, 1 );
		Dictionary<int, TeamData> dictTeam = null;
		TeamUnitCollectionConverter.ConvertTeamDictionary( ref dictTeam, new[] { team }, dictUnit, 80 );
		Assert.Same( u2, team.unitArray[ 0 ] );
		Assert.True( u2.is_team_leader && !u1.is_team_leader );
		Assert.True( team.unitArray[ 1 ].IsHelper );
		Assert.Equal( 10, u1.team_id );
		Assert.Equal( 80, team.limitCost );

		// limit-break: a re-sent item only refreshes the count of the linked object
		LimitBreakItem lbItem = new LimitBreakItem { item_id = 900, num = 1 };
		Dictionary<int, LimitBreakItem> dictLbItem = null;
		TeamUnitCollectionConverter.ConvertLimitBreakItemInfoDictionary( ref dictLbItem, new[] { lbItem } );
		TeamUnitCollectionConverter.ConvertLimitBreakItemInfoDictionary( ref dictLbItem, new[] { new LimitBreakItem { item_id = 900, num = 4 } } );
		UnitLimitBreakMaterialInfo info = new UnitLimitBreakMaterialInfo { limitbreak_material_id = 6, items = new[] { new UnitLimitBreakMaterialInfo.ItemCost { item_id = 900, num = 4 } } };
		Dictionary<int, UnitLimitBreakMaterialInfo> dictLb = null;
		TeamUnitCollectionConverter.ConvertLimitBreakMaterialInfoDictionary( ref dictLb, new[] { info }, dictLbItem );
		u1.limitbreak_material_id = 6;
		TeamUnitCollectionConverter.AttachMaterialInfoToUnit( dictUnit, dictLb );
		Assert.True( u1.limit_break_info.IsEnoughBreakMaterial );
		Assert.Equal( new[] { 0, 6 }, TeamUnitCollectionConverter.CollectUserLimitBreakMaterialIds( dictUnit ).OrderBy( k => k ) );

		// special mix combinations
		List<UnitSpecialMixCombi> combis = null;
		TeamUnitCollectionConverter.ConvertSpecialMixCombi( ref combis, new[] { new UnitSpecialMixCombi { base_id = 100, material_id = 200, result_id = 300 } } );
		TeamUnitCollectionConverter.SetSpecialMixCombi( combis, 100, 200, 300 );
		Assert.Equal( 1, combis[ 0 ].try_num );
		Assert.Single( TeamUnitCollectionConverter.GetUnitSpCombiList( combis, 200 ) );
		RuntimeData.dictSpecialMixUnit = null;
	}

	[Fact]
	public void UnitLimitCountsTheTableAlreadyHeld()
	{
		Dictionary<int, UnitData> dictUnit = null;
		Assert.False( TeamUnitCollectionConverter.ConvertUnitDictionary( ref dictUnit, new[] { Unit( 1 ), Unit( 2 ) } ) );	// no limit
		UnitData again = Unit( 1 );
		Assert.True( TeamUnitCollectionConverter.ConvertUnitDictionary( ref dictUnit, new[] { again, Unit( 3 ) }, null, null, 2 ) );
		Assert.Equal( 2, dictUnit.Count );
		Assert.NotSame( again, dictUnit[ 1 ] );
	}

	[Fact]
	public void TeamStatusFollowsMoneyMatchTrainingAndConditionUpdates()
	{
		int now = DWLib.CMNUtil.nowTime;
		UnitData u1 = Unit( 1 ), u2 = Unit( 2 );
		Dictionary<int, UnitData> dictUnit = new Dictionary<int, UnitData> { { 1, u1 }, { 2, u2 } };
		TeamData t1 = Team( 1, 1 ), t2 = Team( 2, 2 );
		t2.training_id = 5;
		t2.training_complete_sec = 100;
		Dictionary<int, TeamData> dictTeam = null;
		TeamUnitCollectionConverter.ConvertTeamDictionary( ref dictTeam, new[] { t1, t2 }, dictUnit );
		t2.get_time = now;

		TeamUnitCollectionConverter.AttacheMoneyMatchArrayToTeam( dictTeam, new[] { new MoneyMatchData { stage_id = 3, team_id = 1, all_match_num = 5, done_match_num = 2 } } );
		Assert.Equal( UnitData.EUnitTeamStatus.MoenyMatchNow, u1.team_status );
		Assert.Equal( UnitData.EUnitTeamStatus.TrainingNow, u2.team_status );
		Assert.True( TeamUnitCollectionConverter.IsExistsTrainingTeam( dictTeam ) );

		// a finished match; training time from the server (another training id is ignored)
		TeamUnitCollectionConverter.UpdateTeamTrainingData( dictTeam, new[] { new TeamTrainingUpdateData { team_id = 2, training_id = 9, training_complete_sec = 0 } } );
		Assert.Equal( 100, t2.training_complete_sec );
		TeamUnitCollectionConverter.UpdateTeamTrainingData( dictTeam, new[] { new TeamTrainingUpdateData { team_id = 2, training_id = 5, training_complete_sec = 0 } } );
		TeamUnitCollectionConverter.AttacheMoneyMatchArrayToTeam( dictTeam, new[] { new MoneyMatchData { stage_id = 3, team_id = 1, all_match_num = 5, done_match_num = 5 } } );
		Assert.Equal( UnitData.EUnitTeamStatus.MoenyMatchEnd, u1.team_status );
		Assert.Equal( UnitData.EUnitTeamStatus.TrainingEnd, u2.team_status );

		// null array keeps the match, an empty one clears it
		TeamUnitCollectionConverter.AttacheMoneyMatchArrayToTeam( dictTeam, null );
		Assert.NotNull( t1.moneyMatchInfo );
		TeamUnitCollectionConverter.AttacheMoneyMatchArrayToTeam( dictTeam, new MoneyMatchData[ 0 ] );
		Assert.Equal( UnitData.EUnitTeamStatus.Normal, u1.team_status );

		// training wins over a money match on the same team
		TeamUnitCollectionConverter.AttachMoneyMatchInfoToTeam( dictTeam, new MoneyMatchTeamInfo( new MoneyMatchData { stage_id = 1, team_id = 2, all_match_num = 1 } ) );
		Assert.Equal( UnitData.EUnitTeamStatus.TrainingEnd, u2.team_status );

		// condition: due after condition_next_sec, fresh again after the server's update
		u1.condition_next_sec = 60;
		u1.condtion_update_time = now - 61;
		Assert.Equal( new[] { 1 }, TeamUnitCollectionConverter.CollectNewConditionRequireIds( dictUnit ) );
		TeamUnitCollectionConverter.UpdateUnitConditionData( dictUnit, new[] { new UnitConditionUpdateData { unit_id = 1, condition = 3, condition_next_sec = 120 } } );
		Assert.Equal( 3, u1.condition );
		Assert.Empty( TeamUnitCollectionConverter.CollectNewConditionRequireIds( dictUnit ) );
	}

	[Fact]
	public void QueriesAvatarGrowthIdsHelperAndEditedTeam()
	{
		UnitData u1 = Unit( 1 ), u2 = Unit( 2 ), u3 = Unit( 3 );
		u1.growth_id = 4; u2.growth_id = 4; u3.growth_id = 7;
		Dictionary<int, UnitData> dictUnit = new Dictionary<int, UnitData> { { 1, u1 }, { 2, u2 }, { 3, u3 } };
		Assert.Same( u2, TeamUnitCollectionConverter.SetClubAvatarFlag( dictUnit, 2 ) );
		Assert.Same( u2, TeamUnitCollectionConverter.GetClubAvatar( dictUnit ) );
		Assert.Null( TeamUnitCollectionConverter.SetClubAvatarFlag( dictUnit, 99 ) );
		Assert.Null( TeamUnitCollectionConverter.GetClubAvatar( dictUnit ) );
		Assert.Equal( new[] { 4, 7 }, TeamUnitCollectionConverter.GetUnitGrowthIds( dictUnit ).OrderBy( k => k ) );

		TeamData t1 = Team( 1, 1, -1 ), t2 = Team( 2, 2 );
		Dictionary<int, TeamData> dictTeam = null;
		TeamUnitCollectionConverter.ConvertTeamDictionary( ref dictTeam, new[] { t1, t2 }, dictUnit );
		UnitData helper = Unit( 55 );
		TeamUnitCollectionConverter.ReplaceHelperUnit( dictTeam, dictUnit, helper );
		Assert.Same( helper, t1.unitArray[ 1 ] );
		Assert.Same( helper, RuntimeData.HelperUnit );
		Assert.True( helper.IsHelper );

		// the edited team is applied last: a unit moved there belongs to it
		t2.SetUnit( u1, 1, 0 );
		TeamUnitCollectionConverter.SetUnitTeam( dictUnit, dictTeam, t2 );
		Assert.Equal( 2, u1.team_id );
		Assert.True( TeamUnitCollectionConverter.IsNonTeamUnitExists( dictUnit ) );
		t1.locked = t2.locked = true;
		TeamUnitCollectionConverter.SetUnlockTeamNumber( dictTeam, 1 );
		Assert.Equal( 1, TeamUnitCollectionConverter.GetUnlockTeamNumber( dictTeam ) );
	}

	[Fact]
	public void MixForecastTextByCombinationJobAndRace()
	{
		UnitData b = new UnitData { item_id = 1, job = 1, race = 1 };
		List<UnitSpecialMixCombi> combis = new List<UnitSpecialMixCombi> { new UnitSpecialMixCombi { base_id = 1, material_id = 2 } };
		string Forecast( int item, int job, int race ) => TeamUnitCollectionConverter.GetUnitMixForecastString( combis, b, new UnitData { item_id = item, job = job, race = race } );
		Assert.Equal( "Known special mix", Forecast( 2, 2, 2 ) );
		Assert.Equal( "Same job and race: Striker {icon_job_striker} Human {icon_race_human}", Forecast( 3, 1, 1 ) );
		Assert.Equal( "Same job: Striker {icon_job_striker}", Forecast( 3, 1, 2 ) );
		Assert.Equal( "Same race: Human {icon_race_human}", Forecast( 3, 2, 1 ) );
		Assert.Equal( "No special result expected", Forecast( 3, 2, 2 ) );
	}

	[Fact]
	public void AutoFormationCyclesFourSortPatternsWithinCost()
	{
		// a: dearest, r: rarest (shares a character with t1), n: newest
		UnitData a = Unit( 1, cost: 50 ), r = Unit( 2, chara: 3, cost: 12 ), n = Unit( 9, cost: 11 );
		r.rarity = 5;
		List<UnitData> units = new List<UnitData> { a, r, n };
		for ( int i = 3; i <= 8; i++ )units.Add( Unit( i, cost: 10 ) );
		UnitData material = Unit( 20, cost: 1 ), other = Unit( 21, cost: 1 );
		material.is_material = true;
		other.team_id = 2;
		units.Add( material ); units.Add( other );
		Dictionary<int, UnitData> dictUnit = units.ToDictionary( u => u.unit_id );
		TeamData team = new TeamData { team_id = 1, limitCost = 100 };
		TeamAutoEditFormationCalculator calc = new TeamAutoEditFormationCalculator();

		// cost first, rarity first, average cost, newest first
		bool[][] expect = { new[] { true, false, false }, new[] { false, true, true }, new[] { true, false, false }, new[] { false, false, true } };
		foreach ( bool[] e in expect )
		{
			calc.AutoFormation( team, dictUnit );
			UnitData[] m = team.unitArray;
			Assert.All( m, u => Assert.Equal( 1, u.team_id ) );
			Assert.True( m.Sum( u => u.cost ) <= 100 );
			Assert.Equal( 6, m.Select( u => u.character_id ).Distinct().Count() );
			Assert.Equal( new[] { e[ 0 ], e[ 1 ], e[ 2 ] }, new[] { m.Contains( a ), m.Contains( r ), m.Contains( n ) } );
			Assert.Equal( m.Select( u => u.unit_id ), team.formations.Select( f => f.unit_id ) );
			Assert.True( m[ 0 ].is_team_leader );
			Assert.Equal( new[] { 11, 12, 13 }, team.formations.Skip( 3 ).Select( f => f.position_no ) );
			Assert.All( team.formations.Take( 3 ), f => Assert.InRange( f.position_no, 1, 9 ) );
		}
	}

	[Fact]
	public void AutoFormationLeavesSlotsEmptyWhenTheBudgetRunsOut()
	{
		Dictionary<int, UnitData> dictUnit = Enumerable.Range( 1, 6 ).ToDictionary( i => i, i => Unit( i, cost: 10 ) );
		TeamData team = new TeamData { team_id = 1, limitCost = 25 };
		new TeamAutoEditFormationCalculator().AutoFormation( team, dictUnit );
		// only the last two picks fit under the reserve; they are packed to the front
		Assert.Equal( 2, team.unitArray.Count( u => u != null ) );
		Assert.NotNull( team.unitArray[ 1 ] );
		Assert.Equal( team.unitArray[ 0 ].unit_id, team.formations[ 0 ].unit_id );
		Assert.True( team.unitArray[ 0 ].is_team_leader );
		Assert.All( team.formations.Skip( 2 ), f => Assert.Equal( 0, f.unit_id ) );
	}

	[Fact]
	public void ServerMessagesCopyFormationsColourAndHashFields()
	{
		TeamData t1 = Team( 1, 5, 6 ), t2 = Team( 2 );
		t1.formations[ 1 ].position_no = 12;
		t2.formations = null;
		RequestData_ClubHouseMultiTeamSetupFormation multi = new RequestData_ClubHouseMultiTeamSetupFormation( new Dictionary<int, TeamData> { { 1, t1 }, { 2, t2 } } );
		Assert.Equal( 2, multi.setupList.Length );
		Assert.Null( multi.setupList[ 1 ] );
		RequestData_ClubHouseTeamSetupFormation single = new RequestData_ClubHouseTeamSetupFormation( t1 );
		t1.formations[ 1 ].unit_id = 99;
		Assert.Equal( 6, multi.setupList[ 0 ].formations[ 1 ].unit_id );
		Assert.Equal( 12, single.formations[ 1 ].position_no );
		Assert.Equal( 1, single.team_no );

		RequestData_ClubHouseEditColor color = new RequestData_ClubHouseEditColor( new Color32( 10, 20, 30, 40 ) );
		Assert.Equal( new[] { 10, 20, 30 }, new[] { color.red, color.green, color.blue } );
		RequestData_ColosseumOpenMoneyMatch open = new RequestData_ColosseumOpenMoneyMatch( 3, 2, 7, 8 );
		Assert.Equal( new[] { 3, 2, 7, 8 }, new[] { open.select_stage_id, open.select_team_no, open.help_user_id, open.help_unit_id } );

		BattleUnitParamData unit = new BattleUnitParamData { unit_name = "A", text = "t", hp = 9, property_skill_ids = new[] { 1 } };
		BattleUnitParamData copy = unit.ShallowCopyForHash();
		Assert.Null( copy.unit_name ?? copy.text );
		Assert.Equal( "A", unit.unit_name );
		Assert.Equal( 9, copy.hp );
		Assert.Same( unit.property_skill_ids, copy.property_skill_ids );
		BattleEntryUserData user = new BattleEntryUserData { user_id = 4, user_name = "B" };
		BattleEntryUserData userCopy = user.ShallowCopyForHash();
		Assert.Null( userCopy.user_name );
		Assert.Equal( 4u, userCopy.user_id );
		Assert.Equal( "B", user.user_name );
	}
}
