using System;
using System.IO;
using Battle;
using UnityEngine;
using Xunit;

public class LooseBallTests
{
	/// <summary>
	/// The ball's transform, set by Build; tests move it to choose where a teleport starts and read
	/// it for the ball's position.
	/// </summary>
	Transform m_Ball;

	// A battle of two courts: team 0 on -x, team 1 on +x, each team's unit 5 outside behind the other court; unit 12 holds
	// the ball. Team 0: 01 DON_PASS, 03 curb, 04 absent, so only 00 can take a special loose ball there.
	void Build()
	{
		// Static state is cleared first so nothing from an earlier test survives; the sound log is
		// emptied so Played checks see only this test's sounds.
		EngineHost.Reset();
		BattleTime.Reset();
		BattleData.isTutorial = false;
		ElveVia.SEPlayer.Played.Clear();
		SaveDataAccessor<SDPlayData>.Data = new SDPlayData();
		GameObject root = new GameObject( "Battle" );
		root.AddComponent<BattlePhase>();
		root.AddComponent<BattleManager>();
		GameObject ball = new GameObject( "Ball" );
		// BattleBall gets new children named Model and Trail for its m_Model and m_Trail fields;
		// the teleport test reads the Trail child's active flag.
		Host.Add<BattleBall>( ball, "m_Model", Host.Make( "Model", ball ), "m_Trail", Host.Make( "Trail", ball ) );
		BattleBall.BallCore.parent = ball.transform;
		ball.AddComponent<BattleLoseBall>();
		ball.AddComponent<BattleCurveHermite>();
		m_Ball = ball.transform;
		BattleUnit[][] units = new BattleUnit[2][];
		for( int teamKey = 0; teamKey < 2; teamKey++ )
		{
			units[teamKey] = new BattleUnit[6];
			float side = teamKey == 0 ? -1f : 1f;
			for( int unitNo = 0; unitNo < 6; unitNo++ )
			{
				BattleUnit unit = units[teamKey][unitNo] = new GameObject( "U" + teamKey + unitNo ).AddComponent<BattleUnit>();
				unit.Init( teamKey, unitNo, new BattleUnitParamData { current_hp = 100, is_absent = teamKey == 0 && unitNo == 4 } );
				unit.infield = unitNo < 5;
				// Infield units stand at x = side * (2 + unitNo % 3), z = unitNo - 2: unit 00 at
				// (-2, 0, -2), 03 at (-2, 0, 1), 12 at (4, 0, 0), 13 at (2, 0, 1); unit 05 of team
				// 0 stands at (8, 0, 0).
				unit.transform.position = unitNo < 5 ? new Vector3( side * ( 2f + unitNo % 3 ), 0f, unitNo - 2f ) : new Vector3( -side * 8f, 0f, 0f );
			}
		}
		BattleManager.Setup( new BattleEntryUserData[2], units, null );
		BattlePhase.SetTurnNum( 1 );
		units[0][1].SetStatus( Status.Type.DON_PASS, true, false );
		units[0][3].curbType = CurbType.NR;
		BattleBall.ChangeOwnership( 12, true );
	}

	static void Frames( float seconds )
	{
		// One 0.1 s frame per step; the 1e-4 margin stops float drift from adding a frame, so
		// Frames( 0.7f ) runs exactly seven.
		for( float t = 0f; t < seconds - 1e-4f; t += 0.1f ) EngineHost.RunFrame( 0.1f );
	}

	// Who takes a hit ball of that type falling from unit 12: picked in advance, then teleported to.
	static int Receiver( LoseBallType type )
	{
		// Handing the ball back to 12 and force-resetting first lets each call start from the same
		// holder, since SetOrbit refuses while an orbit is live.
		BattleBall.ChangeOwnership( 12, true );
		BattleLoseBall.ForceReset();
		Assert.True( BattleLoseBall.SetOrbit( BallState.HitBallFalling, Vector3.up, BattleBall.BallShow.position, 0, false, type ) );
		BattleLoseBall.TeleportToCloseUnit( true );
		// Seven frames pass the point, between 0.5 s and 0.7 s, where the teleport changes the
		// owner.
		Frames( 0.7f );
		return BattleBall.ownershipUnitClogsNo;
	}

	[Fact]
	public void SetOrbitRefusesALeftoverOrbitAndSetsTheArc()
	{
		Build();
		Frames( 1f );
		Assert.True( BattleLoseBall.SetOrbit( BallState.InBounding, new Vector3( 2f, 10f, 0f ), new Vector3( 1f, 5f, 0f ), 6, false, LoseBallType.SHOT_HIT_NR ) );
		// Refused because the first orbit is still running.
		Assert.False( BattleLoseBall.SetOrbit( BallState.InBounding, Vector3.up, Vector3.zero, 0, false, LoseBallType.SHOT_HIT_NR ) );
		// the refusal reset it: the next call is taken
		Assert.True( BattleLoseBall.SetOrbit( BallState.InBounding, new Vector3( 2f, 10f, 0f ), new Vector3( 1f, 5f, 0f ), 6, true, LoseBallType.SHOT_HIT_NR ) );
		// g -20 from frame 54 on the ground raised by 0.16: it lands 1 s on, at its whole frame 113
		EngineHost.RunFrame( 53f / 60f );
		Vector3 pos = BattleLoseBall.GetLoseBallPos();
		// FloatTolerance compares each coordinate within 1e-3.
		Assert.Equal( new[] { 3f, 0.16f, 0f }, new[] { pos.x, pos.y, pos.z }, new FloatTolerance() );
		// the loose ball closes 4 flights after the start, at frame 293
		EngineHost.RunFrame( 179f / 60f );
		// One frame before the close the orbit is still live; one frame later ResetCheck reports
		// it over.
		Assert.False( BattleLoseBall.ResetCheck() );
		EngineHost.RunFrame( 1f / 60f );
		Assert.True( BattleLoseBall.ResetCheck() );
	}

	[Fact]
	public void LoseBallPosFollowsTheArcWithTheWobbleAndTheLastBounceUntilItEnds()
	{
		Build();
		BattleLoseBall.SetOrbit( BallState.LastBounding, new Vector3( 0f, 7.5f, 0f ), Vector3.zero, 0, true, LoseBallType.SHOT_HIT_NR );
		// at the landing (frame 59) the eased timer is 0.5: the ball is at the top of its bounce
		EngineHost.RunFrame( 59f / 60f );
		// Worked: 0.16 + 3.75 - 1.875 = 2.035.
		Assert.Equal( 0.16f + 7.5f * 0.5f - 15f * 0.25f / 2f, BattleLoseBall.GetLoseBallPos().y, 3 );
		// Closing ends the orbit at once, so ResetCheck is true without further frames.
		BattleLoseBall.LoseBallClose();
		Assert.True( BattleLoseBall.ResetCheck() );

		BattleLoseBall.SetOrbit( BallState.RecieveAerial, new Vector3( 0f, 10f, 0f ), Vector3.zero, 0, false, LoseBallType.SHOT_HIT_NR );
		Frames( 0.5f );
		Vector3 pos = BattleLoseBall.GetLoseBallPos();
		// The horizontal distance from the throw axis is the wobble, 0.1.
		Assert.Equal( 0.1f, Mathf.Sqrt( pos.x * pos.x + pos.z * pos.z ), 3 );
		BattleLoseBall.ForceReset();
		Assert.True( BattleLoseBall.SetOrbit( BallState.RecieveAerial, Vector3.up, Vector3.zero, 0, false, LoseBallType.SHOT_HIT_NR ) );
	}

	[Fact]
	public void TheReceiverDependsOnTheLooseBallType()
	{
		Build();
		// team 1 (the holder's) has no streak: the attack's loose ball goes to team 0, infield only for SP
		Assert.Equal( 0, Receiver( LoseBallType.SHOT_HIT_SP ) );
		// With this catch trait on unit 05 (job 29), the normal loose ball goes to 05.
		BattleManager.GetUnit( 0, 5 ).traitCatchList.Add( new TRAIT.TraitControl.TraitAction { enable = true, job = new TRAIT.TraitJobData { jobNo = 29, jobParam1 = 1 << 30 } } );
		Assert.Equal( 5, Receiver( LoseBallType.SHOT_HIT_NR ) );
		// nobody left for SP: any outfield unit
		BattleManager.GetUnit( 0, 0 ).SetStatus( Status.Type.PARALYSIS, true, false );
		Assert.Equal( 5, Receiver( LoseBallType.SHOT_HIT_SP ) );
		// team 1 on its second turn in a row keeps it
		BattlePhase.SetSuccessionPhase( 0, 2 );
		int own = Receiver( LoseBallType.CURB_NR );
		// Stays with team 1 but not with the holder.
		Assert.True( own / 10 == 1 && own != 12 );
		BattleManager.GetUnit( 1, 5 ).SetStatus( Status.Type.DEATH_WARRANT, true, false );
		BattleManager.GetUnit( 1, 4 ).infield = false;
		// Unit 15 carries a death warrant and 14 is moved out of the infield; the death-warrant
		// ball goes to 14.
		Assert.Equal( 14, Receiver( LoseBallType.DEATH_WARRANT ) );
		// The battle-start ball returns to the holder.
		Assert.Equal( 12, Receiver( LoseBallType.BATTLE_START ) );
		BattleData.isTutorial = true;
		BattlePhase.SetTurnNum( 3 );
		// In the tutorial, on turn 3, unit 02 takes it.
		Assert.Equal( 2, Receiver( LoseBallType.SHOT_HIT_NR ) );
	}

	[Fact]
	public void NobodyToTakeTheBallEndsTheRetriesAndTheBallGoesToTheNearestUnit()
	{
		Build();
		for( int teamKey = 0; teamKey < 2; teamKey++ )
		{
			foreach( BattleUnit unit in BattleManager.GetUnitList( teamKey ) )
			{
				unit.infield = true;
				// All units infield and paralysed leaves no candidate.
				unit.SetStatus( Status.Type.PARALYSIS, true, false );
			}
		}
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut( log );
		// Console output is captured to read the no-candidate message; the finally restores it
		// even when SetOrbit throws.
		try
		{
			m_Ball.position = new Vector3( -3f, 0f, 1f );
			Assert.True( BattleLoseBall.SetOrbit( BallState.HitBallFalling, Vector3.up, m_Ball.position, 0, false, LoseBallType.SHOT_HIT_NR ) );
		}
		finally
		{
			Console.SetOut( console );
		}
		Assert.Contains( "ルーズボールを受け取るユニット候補が一人も居ません.", log.ToString() );
		BattleLoseBall.TeleportToCloseUnit( true );
		Frames( 0.7f );
		// Without a candidate the teleport still gives the ball to a unit, here 13.
		Assert.Equal( 13, BattleBall.ownershipUnitClogsNo );
	}

	[Fact]
	public void TeleportVanishesChangesTheOwnerAfterASecondAndAppears()
	{
		Build();
		BattleLoseBall.SetOrbit( BallState.HitBallFalling, Vector3.up, m_Ball.position, 0, false, LoseBallType.SHOT_HIT_SP );
		BattleLoseBall.TeleportToCloseUnit( true );
		Frames( 0.5f );
		// Half a second in, the ball and trail are hidden and the vanish effect shows, but the
		// owner is still 12.
		Assert.False( BattleBall.BallCore.gameObject.activeSelf );
		Assert.False( m_Ball.FindChild( "Trail" ).gameObject.activeSelf );
		Assert.Equal( 12, BattleBall.ownershipUnitClogsNo );
		Assert.NotNull( BattleManager.Instance.transform.FindChild( "ef_btl_ball_vanish" ) );
		Frames( 0.2f );
		Assert.Equal( 0, BattleBall.ownershipUnitClogsNo );
		// By 0.7 s unit 00 owns the ball and it sits at that unit's position.
		Assert.Equal( BattleManager.GetUnit( 0, 0 ).unitPosition, m_Ball.position );
		Assert.True( BattleBall.BallCore.gameObject.activeSelf );
		Assert.NotNull( BattleManager.Instance.transform.FindChild( "ef_btl_ball_appear" ) );

		// none picked in advance: the nearest of the team opposite the landing panel and the holder
		BattleBall.ChangeOwnership( 12, true );
		m_Ball.position = new Vector3( 5f, 0f, 0.4f );
		// From (5, 0, 0.4) the ball stays with 12, about 1.08 away at (4, 0, 0).
		BattleLoseBall.TeleportToCloseUnit( false );
		Frames( 0.7f );
		Assert.Equal( 12, BattleBall.ownershipUnitClogsNo );
		m_Ball.position = new Vector3( -3f, 0f, 1f );
		BattleLoseBall.TeleportToCloseUnit( false );
		Frames( 0.7f );
		// Unit 13 at (2, 0, 1) is expected although 03 at (-2, 0, 1) is nearer.
		Assert.Equal( 13, BattleBall.ownershipUnitClogsNo );
	}

	[Fact]
	public void SpinRisesSpinsOnTheGroundAndIsPassedToTheReceiverWhoTurnsCatchesAndStepsBack()
	{
		Build();
		BattleLoseBall.Instance.HitLoseBallSpin( LoseBallType.SHOT_HIT_SP );
		Frames( 0.3f );
		// After 0.3 s the ball has risen above 1.
		Assert.True( 1f < m_Ball.position.y );
		Frames( 0.5f );
		// By 0.8 s it rests on the ground at 0.16 with the loose-ball effect shown.
		Assert.Equal( 0.16f, m_Ball.position.y, 3 );
		Assert.NotNull( BattleManager.Instance.transform.FindChild( "ef_btl_LooseBall" ) );
		Frames( 0.2f );
		// on the curve to unit 00, which turns to face +x
		Assert.Null( BattleManager.Instance.transform.FindChild( "ef_btl_LooseBall" ) );
		Assert.Contains( "se_015_battle_flyngball1", ElveVia.SEPlayer.Played );
		Assert.True( 0.5f < m_Ball.position.y );
		// A yaw of 90 degrees faces +x.
		Assert.Equal( 90f, BattleManager.GetUnit( 0, 0 ).transform.eulerAngles.y, 1 );
		Assert.Equal( 12, BattleBall.ownershipUnitClogsNo );
		Frames( 0.8f );
		// After 1.8 s in all unit 00 holds the ball at its own position.
		Assert.Equal( 0, BattleBall.ownershipUnitClogsNo );
		Assert.Equal( new Vector3( -2f, 0f, -2f ), m_Ball.position );
		Assert.Contains( "se_017_battle_catch_path", ElveVia.SEPlayer.Played );
		// Having caught it, unit 00 has stepped back 0.3 along -x.
		Assert.Equal( new Vector3( -2.3f, 0f, -2f ), BattleManager.GetUnit( 0, 0 ).unitPosition );
	}

	class FloatTolerance : System.Collections.Generic.IEqualityComparer<float>
	{
		/// <summary>
		/// GetHashCode returns 0 for every value, so Equals alone decides matches.
		/// </summary>
		public bool Equals( float a, float b ) { return Math.Abs( a - b ) < 1e-3f; }
		public int GetHashCode( float f ) { return 0; }
	}
}
