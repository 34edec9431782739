/*
 * Drives the battle scene through the engine host's frames and checks phase order and timing,
 * announcer voices, help texts, the input timer and its timeout shot, and defender moves. It also
 * covers the end and continue flows and resuming from a saved turn. Every test but the last resets
 * the statics and rebuilds the scene in Build, then steps 0.1-second frames or forces phases with
 * BattlePhase.ChangePhase. Timings are checked just before and just after each boundary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BattleTests
{
	GameObject m_Root;
	/// <summary>
	/// The name of this source's current clip tells which announcer voice played last.
	/// </summary>
	AudioSource m_Voice;

	// Two teams of six on panels 1-6 with 100 HP; 15 s to input; the player's FS starts at fsFirst.
	static SDBattleInitData NewBattle( int fsFirst = 50 )
	{
		ResponseData_BattleInit init = new ResponseData_BattleInit();
		init.entry_user_list = new[] { new BattleEntryUserData { user_id = 1 }, new BattleEntryUserData { user_id = 2 } };
		init.unit_param_list = new BattleUnitParamData[2][];
		for( int teamKey = 0; teamKey < 2; teamKey++ )
		{
			init.unit_param_list[teamKey] = new BattleUnitParamData[6];
			for( int unitNo = 0; unitNo < 6; unitNo++ )
			{
				// Item ids stay distinct across teams, so team 1 unit 2 gets 102, and home_panel
				// unitNo + 1 puts unit 0 on panel 1 through unit 5 on panel 6.
				init.unit_param_list[teamKey][unitNo] = new BattleUnitParamData { item_id = 100 * teamKey + unitNo, unit_name = "U" + teamKey + unitNo, current_hp = 100, home_panel = unitNo + 1 };
			}
		}
		init.const_value = new BattleConstValueData { turn_max = 20, input_limit_time = 15, fs_point_start_first = fsFirst };
		init.battle_comment_list = new List<BattleComment> { new BattleComment { item_id = 0, battle_win_comment = "Won!" } };
		return new SDBattleInitData { initData = init };
	}

	// The battle scene as the example builds it, started on the saved battle.
	void Build( SDBattleInitData save, bool keepPlayData = false )
	{
		// Engine and game classes keep static state across tests, so the host reset and these
		// values come first. Play data survives only with keepPlayData, which the end test uses to
		// carry its saved speed into the next battle.
		EngineHost.Reset();
		ElveVia.SEPlayer.Played.Clear();
		Cosmicball.RuntimeData.CurrentBattleResult = -1;
		BattleData.enableContinue = false;
		SaveDataAccessor<SDBattleInitData>.Data = save;
		if( !keepPlayData ) SaveDataAccessor<SDPlayData>.Data = new SDPlayData();
		BattleCase.Build();
		m_Root = BattleManager.Instance.gameObject;
		m_Voice = m_Root.transform.FindChild( "Voice" ).GetComponent<AudioSource>();
	}

	static void Frames( float seconds )
	{
		// The 1e-4 margin keeps float drift in t from adding a frame, so Frames(0.3f) runs three
		// frames and Frames(1.9f) nineteen.
		for( float t = 0f; t < seconds - 1e-4f; t += 0.1f ) EngineHost.RunFrame( 0.1f );
	}

	static void RunTo( BattlePhase.Type phase )
	{
		// Gives up after 1000 frames, 100 s of game time, so a phase that never comes fails the
		// assertion instead of looping.
		for( int i = 0; i < 1000 && BattlePhase.NowPhase != phase; i++ ) EngineHost.RunFrame( 0.1f );
		Assert.Equal( phase, BattlePhase.NowPhase );
	}

	bool On( string path )
	{
		return m_Root.transform.FindChild( path ).gameObject.activeInHierarchy;
	}

	string Help()
	{
		// Null while the help label is hidden, so comparing it with a text also checks that the
		// label is shown.
		return On( "UI/Help" ) ? m_Root.transform.FindChild( "UI/Help" ).GetComponent<CMNUILabel>().text : null;
	}

	[Fact]
	public void StartRunsReadyThenStartThenTheFirstAttack()
	{
		Build( NewBattle() );
		// The steps bracket each change: still READY at 0.9 s, START by 1.2 s and still START at
		// 2.2 s, and the first attack phase by 2.6 s.
		Frames( 0.9f );
		Assert.Equal( BattlePhase.Type.BATTLE_READY, BattlePhase.NowPhase );
		Assert.True( On( "BattleStart/BattleStart/BattleReady" ) );
		Assert.Equal( "eReady", m_Voice.clip.name );
		Frames( 0.3f );
		Assert.Equal( BattlePhase.Type.BATTLE_START, BattlePhase.NowPhase );
		Assert.True( On( "BattleStart/BattleStart/BattleFight" ) );
		Assert.Equal( "eFight", m_Voice.clip.name );
		Frames( 1.0f );
		Assert.Equal( BattlePhase.Type.BATTLE_START, BattlePhase.NowPhase );
		Frames( 0.4f );
		Assert.Equal( BattlePhase.Type.ATK_OPERATION, BattlePhase.NowPhase );
		Assert.False( On( "BattleStart/BattleStart" ) );
		Assert.Equal( "bgm_battle", SoundPlayer.BgmName );
		Assert.Equal( 1, BattlePhase.turnNum );
	}

	[Fact]
	public void OperationPhasesCountTurnsAndSidesAndOpenTheInput()
	{
		Build( NewBattle() );
		RunTo( BattlePhase.Type.ATK_OPERATION );
		Assert.Equal( 0, BattlePhase.GetAssignedPhaseTeamKey( BattlePhase.Type.ATK_OPERATION ) );
		Assert.True( BattlePhase.IsInputtablePhase );
		Assert.Equal( "eAttack", m_Voice.clip.name );
		Assert.Equal( ElveVia.TextData.GetText( "Battle", 21000 ), Help() );
		Assert.True( On( "BattleAttackTurn/BattleAttackTurn" ) );

		// the same side again: an extra attack counts turnNum only
		BattleManager.GetUnit( 0, 1 ).SetStatus( Battle.Status.Type.DON_PASS, true, false );
		BattleManager.SetCompleteInputCommand( true );
		BattlePhase.ChangePhase( BattlePhase.Type.ATK_OPERATION );
		// turnNum goes from 1 to 2 while turnCount stays 1, and team 0's succession reaches 2.
		Assert.Equal( new[] { 2, 1 }, new[] { BattlePhase.turnNum, BattlePhase.turnCount } );
		Assert.Equal( 2, BattlePhase.GetSuccessionPhase( 0, true ) );
		Assert.True( BattleManager.GetUnit( 0, 1 ).IsStatus( Battle.Status.Type.DON_PASS ) );

		// the side changes: the other side's streak and DON_PASS end
		BattleManager.SetCompleteInputCommand( true );
		BattlePhase.ChangePhase( BattlePhase.Type.DEF_OPERATION );
		// On the side change turnNum becomes 3 and turnCount 2; the runtime turn number and
		// high-score entry 1 follow turnNum.
		Assert.Equal( new[] { 3, 2, 3, 3 }, new[] { BattlePhase.turnNum, BattlePhase.turnCount, Cosmicball.RuntimeData.BattleTurnNum, Cosmicball.RuntimeData.BattleHighScoreEventInfo[1] } );
		Assert.Equal( 1, BattlePhase.lastAtkTeamKey );
		Assert.Equal( new[] { 1, 0 }, new[] { BattlePhase.GetSuccessionPhase( 1, true ), BattlePhase.GetSuccessionPhase( 0, true ) } );
		Assert.False( BattleManager.GetUnit( 0, 1 ).IsStatus( Battle.Status.Type.DON_PASS ) );
		Assert.Equal( "eDefense", m_Voice.clip.name );
		Assert.Equal( ElveVia.TextData.GetText( "Battle", 21125 ), Help() );
		// The defense banner is still shown after 1.9 s and hidden by 2.1 s.
		Frames( 1.9f );
		Assert.True( On( "BattleDefenseTurn/BattleDefenseTurn" ) );
		Frames( 0.2f );
		Assert.False( On( "BattleDefenseTurn/BattleDefenseTurn" ) );
	}

	[Fact]
	public void HelpTextShowsTheHighSpeedAndParalysedVariants()
	{
		// With FS starting at 100 instead of 50, the defense help reads text 21126 instead of
		// 21125.
		Build( NewBattle( 100 ) );
		RunTo( BattlePhase.Type.ATK_OPERATION );
		BattleManager.SetCompleteInputCommand( true );
		BattlePhase.ChangePhase( BattlePhase.Type.DEF_OPERATION );
		Assert.Equal( ElveVia.TextData.GetText( "Battle", 21126 ), Help() );
		BattleManager.SetCompleteInputCommand( true );
		// Every team 0 unit is paralysed, then unit 5 is taken out of the field and cleared, so
		// all infield defenders are paralysed and the help reads 21127.
		foreach( BattleUnit unit in BattleManager.GetUnitList( 0 ) ) unit.SetStatus( Battle.Status.Type.PARALYSIS, true, false );
		BattleManager.GetUnit( 0, 5 ).infield = false;
		BattleManager.GetUnit( 0, 5 ).SetStatus( Battle.Status.Type.PARALYSIS, false, false );
		BattlePhase.ChangePhase( BattlePhase.Type.DEF_OPERATION );
		Assert.Equal( ElveVia.TextData.GetText( "Battle", 21127 ), Help() );
	}

	[Fact]
	public void TurnTimerCountsDownAndTimesOutIntoTheAutomaticShot()
	{
		SDBattleInitData save = NewBattle();
		Build( save );
		// Entries 10 + 1 and 10 + 6 are set to DO_NOT_PUT, which leaves panels 2, 3, 4, 5, 7, 8
		// and 9 of panels 1 to 9 placeable at the timeout.
		BattleStageManager.panelStatusList[10 + 1] = (int)Battle.PanelAltType.DO_NOT_PUT;
		BattleStageManager.panelStatusList[10 + 6] = (int)Battle.PanelAltType.DO_NOT_PUT;
		RunTo( BattlePhase.Type.ATK_OPERATION );
		BattleBallSequence.M_Order.Add( 3 );
		// After 5.1 s of the 15 s limit, 9.9 s remain: the text shows 10 and the slider 9.9 / 15 =
		// 0.66; two seconds later 7.9 s show as 8.
		Frames( 5.1f );
		Assert.Equal( "eTime10Jp", m_Voice.clip.name );
		Assert.Equal( "10", m_Root.transform.FindChild( "UI/RestText" ).GetComponent<CMNUILabel>().text );
		Assert.InRange( m_Root.transform.FindChild( "UI/RestSlider" ).GetComponent<UISlider>().value, 0.6f, 0.67f );
		Frames( 2f );
		// played once: the one-second voice has ended
		Assert.False( m_Voice.isPlaying );
		Assert.Equal( "8", m_Root.transform.FindChild( "UI/RestText" ).GetComponent<CMNUILabel>().text );
		RunTo( BattlePhase.Type.ACTION_START );
		Assert.Equal( "eTimeOver", m_Voice.clip.name );
		Assert.Single( ElveVia.SEPlayer.Played.FindAll( se => se == "se_039_battle_timelimit_over" ) );
		Assert.Empty( BattleBallSequence.M_Order );
		Assert.Same( BattleManager.GetUnit( 0, 0 ), BattleBallSequence.nextUnit );
		// placeable panels 2,3,4,5,7,8,9; turn 1: (5 x 1) mod 7 = 5
		Assert.Equal( 8, BattleBallSequence.lockOnPanelNo );
		// The reservation of team 0 is flagged as a timeout, and the slider has run down to 0.
		Assert.True( BattleManager.GetReservationCommand( 0 ).input_time_out );
		Assert.Equal( 0f, m_Root.transform.FindChild( "UI/RestSlider" ).GetComponent<UISlider>().value );
	}

	[Fact]
	public void ActionStartMovesTheDefendersToTheirReservedPanels()
	{
		Build( NewBattle() );
		RunTo( BattlePhase.Type.ATK_OPERATION );
		BattleManager.SetCompleteInputCommand( true );
		BattlePhase.ChangePhase( BattlePhase.Type.DEF_OPERATION );
		// Unit 2 of team 0 is moved to panel 7 during the defense input; completing the input
		// reaches ACTION_START at once, with no frame run.
		BattleManager.GetUnit( 0, 2 ).M_HomePanel = 7;
		BattleManager.SetCompleteInputCommand( true );
		Assert.Equal( BattlePhase.Type.ACTION_START, BattlePhase.NowPhase );
		// The reserved panels are home panels 1 to 6 with unit 2's replaced by 7, and only that
		// unit gets a MOVE action.
		Assert.Equal( new[] { 1, 2, 7, 4, 5, 6 }, BattleManager.GetReservationCommand( 0 ).home_panel_list );
		Assert.Equal( 7, BattleManager.GetUnit( 0, 2 ).nextHomePanel );
		Assert.Equal( Battle.UnitAction.MOVE, BattleManager.GetUnit( 0, 2 ).action );
		Assert.Equal( Battle.UnitAction.NONE, BattleManager.GetUnit( 0, 1 ).action );
		Assert.False( BattlePhase.IsInputtablePhase );
	}

	[Fact]
	public void EndGivesPointsSavesTheSpeedAndGoesThroughFinishAndCommentToTheResult()
	{
		Build( NewBattle() );
		RunTo( BattlePhase.Type.ATK_OPERATION );
		// After the switch and the finish, play data holds high_speed_battle while this battle
		// still reads 1; the next battle built on that play data reads 2 after one frame.
		BattleManager.PreserveSwitchDefaultGameSpeed();
		BattleManager.GetUnit( 1, 5 ).infield = false;
		BattleBallShot.myTeamMaxDamageInfo = new Vector2Int( 3, 99 );
		BattleData.enableContinue = true;
		// A win with continue enabled still goes through GAME_SET, the finish direction and the
		// comment to the result; GAME_SET lasts past 1.9 s and ends by 2.1 s.
		Cosmicball.RuntimeData.CurrentBattleResult = 1;
		BattlePhase.ChangePhase( BattlePhase.Type.GAME_SET );
		Assert.Equal( new[] { 10, 10, 10, 20, 10, 10 }, Cosmicball.RuntimeData.ActivityPointList );
		Assert.Equal( 5, Cosmicball.RuntimeData.BattleHighScoreEventInfo[5] );
		Assert.True( On( "ResultGameSet/ResultGameSet" ) );
		Frames( 1.9f );
		Assert.Equal( BattlePhase.Type.GAME_SET, BattlePhase.NowPhase );
		Frames( 0.2f );
		Assert.Equal( BattlePhase.Type.FINISH_DIRECTION, BattlePhase.NowPhase );
		Assert.Contains( "jingle_001_battle_win", ElveVia.SEPlayer.Played );
		Assert.Equal( Battle.UnitState.WinLoop, BattleManager.GetUnit( 0, 0 ).motion );
		Assert.Equal( Battle.UnitState.LoseLoop, BattleManager.GetUnit( 1, 0 ).motion );
		Assert.True( SaveDataAccessor<SDPlayData>.Data.high_speed_battle );
		Assert.Equal( 1f, BattleManager.PreserveDefaultGameSpeed );
		// A mouse press moves the finish direction on to the comment cut-in within one frame.
		Input.SetMouseButtonDown();
		EngineHost.RunFrame( 0.1f );
		Assert.Equal( BattlePhase.Type.COMMENT_CUT_IN, BattlePhase.NowPhase );
		Transform gadget = m_Root.transform.FindChild( "BattleResultGadget" ).GetChild( 1 );
		Assert.True( gadget.gameObject.activeSelf );
		Assert.Equal( "Won!", gadget.FindChild( "Comment" ).GetComponent<CMNUILabel>().text );
		Frames( 2.1f );
		Assert.Equal( BattlePhase.Type.GO_TO_RESULT, BattlePhase.NowPhase );

		// the saved speed comes back with the next battle
		Build( NewBattle(), true );
		EngineHost.RunFrame( 0.1f );
		Assert.Equal( 2f, BattleManager.PreserveDefaultGameSpeed );
	}

	[Fact]
	public void ALostBattleWithContinueGoesToTheContinueCheck()
	{
		Build( NewBattle() );
		RunTo( BattlePhase.Type.ATK_OPERATION );
		BattleData.enableContinue = true;
		// A loss with continue enabled leaves the comment cut-in for CONTINUE_CHECK within 2.1 s,
		// where the won battle goes to GO_TO_RESULT.
		Cosmicball.RuntimeData.CurrentBattleResult = 0;
		BattlePhase.ChangePhase( BattlePhase.Type.COMMENT_CUT_IN );
		Frames( 2.1f );
		Assert.Equal( BattlePhase.Type.CONTINUE_CHECK, BattlePhase.NowPhase );
		Assert.True( On( "ContinueDialog" ) );
	}

	[Fact]
	public void ATurnSnapshotIsResumed()
	{
		SDBattleInitData save = NewBattle();
		Build( save );
		RunTo( BattlePhase.Type.ATK_OPERATION );
		// State changed after the start is HP, paralysis with 2 turns left, a home panel and a
		// caught trait; each unit is then copied into the snapshot.
		BattleUnit hurt = BattleManager.GetUnit( 0, 1 );
		hurt.hpNow = 40;
		hurt.SetStatus( Battle.Status.Type.PARALYSIS, true, false );
		hurt.statusLimitTurnList[(int)Battle.Status.Type.PARALYSIS] = 2;
		BattleManager.GetUnit( 1, 3 ).M_HomePanel = 8;
		BattleManager.GetUnit( 0, 0 ).traitCatchList.Add( new TRAIT.TraitControl.TraitAction { id = 7, job = new TRAIT.TraitJobData { jobNo = 29 }, unit = BattleManager.GetUnit( 1, 2 ), turnCount = 1, enable = true } );
		SDBattleInitData.TurnStartBattleData data = new SDBattleInitData.TurnStartBattleData();
		for( int teamKey = 0; teamKey < 2; teamKey++ )
		{
			for( int unitNo = 0; unitNo < 6; unitNo++ ) data.m_TeamData[teamKey].m_UnitData[unitNo].SetUnitData( BattleManager.GetUnit( teamKey, unitNo ) );
		}
		// Stored 4, 3 and {0, 2} resume as turnNum 5, turnCount 3 and team 1 succession 3, and
		// m_OldATKorDEF brings the battle to DEF_OPERATION.
		data.m_TurnNum = 4;
		data.m_TurnCount = 3;
		data.m_SuccessionPhase = new[] { 0, 2 };
		data.m_OldATKorDEF = BattlePhase.Type.DEF_OPERATION;
		data.m_BallOwnerUnitClogsNo = 12;
		data.m_BattleReturn = true;
		save.battleData = data;
		// The same save object, now holding battleData, is saved and then given to the second
		// Build.
		SaveDataAccessor.Save( typeof( SDBattleInitData ) );

		Build( save );
		RunTo( BattlePhase.Type.DEF_OPERATION );
		Assert.True( Cosmicball.RuntimeData.LobiBreak );
		Assert.Equal( new[] { 5, 3, 3 }, new[] { BattlePhase.turnNum, BattlePhase.turnCount, BattlePhase.GetSuccessionPhase( 1, true ) } );
		BattleUnit resumed = BattleManager.GetUnit( 0, 1 );
		Assert.Equal( 40, resumed.hpNow );
		Assert.True( resumed.IsStatus( Battle.Status.Type.PARALYSIS ) );
		Assert.Equal( 2, resumed.statusLimitTurnList[(int)Battle.Status.Type.PARALYSIS] );
		Assert.Equal( 8, BattleManager.GetUnit( 1, 3 ).M_HomePanel );
		// The trait comes back with its id, job and turn count, and phaseCount reads 1. Its unit
		// is the object GetUnit(1, 2) returns in the rebuilt scene.
		TRAIT.TraitControl.TraitAction trait = BattleManager.GetUnit( 0, 0 ).traitCatchList[0];
		Assert.Equal( new[] { 7, 29, 1, 1 }, new[] { trait.id, trait.job.jobNo, trait.turnCount, trait.phaseCount } );
		Assert.Same( BattleManager.GetUnit( 1, 2 ), trait.unit );
	}

	[Fact]
	public void UserDataAddsSelectsAndDeletesUsers()
	{
		SDUserData data = new SDUserData();
		Assert.NotNull( data.user );
		Cosmicball.UserSystemData second = data.AddUserData();
		Cosmicball.UserSystemData third = data.AddUserData();
		Assert.Same( third, data.user );
		data.DeleteUserData( 0 );
		Assert.Same( third, data.user );
		// Deleting index 0 keeps third current, and deleting index 1 then leaves second as the
		// current user.
		data.DeleteUserData( 1 );
		Assert.Same( second, data.user );
	}
}
