// The loose ball: the battle scene of the `battle` case up to the first attack, units placed on their courts; an orbit
// followed frame by frame, the receivers of each loose-ball type, a teleport to the nearest unit and a spin pass.
using System;
using System.Collections.Generic;
using UnityEngine;
using Battle;

public static class LooseBallCase
{
	/// <summary>
	/// The ball's shown transform, taken once the battle scene is built; Run, Receiver and Watch
	/// all move or read it.
	/// </summary>
	static Transform s_Ball;
	/// <summary>
	/// Effect objects already reported. The set is kept across calls so that NewEffects lists each
	/// effect only once, and Watch drops the effects that have been destroyed.
	/// </summary>
	static HashSet<GameObject> s_Seen = new HashSet<GameObject>();

	public static int Run( string[] args )
	{
		EngineHost.Reset();
		// Played sounds are cleared here and again before each watched step, so the printout holds
		// only that step's sounds.
		ElveVia.SEPlayer.Played.Clear();
		// The battle's init data and a fresh play record are set before BattleCase.Build runs.
		SaveDataAccessor<SDBattleInitData>.Data = BattleCase.NewBattle();
		SaveDataAccessor<SDPlayData>.Data = new SDPlayData();
		BattleCase.Build();
		// the ball's prefab also holds the loose ball, its curve and its trail
		s_Ball = BattleBall.BallShow;
		// The trail is a child named Trail, which is the name Watch looks up on the ball.
		s_Ball.gameObject.AddComponent<BattleLoseBall>();
		s_Ball.gameObject.AddComponent<BattleCurveHermite>();
		EngineHost.SetField( BattleBall.Instance, "m_Trail", Host.Make( "Trail", s_Ball.gameObject ) );
		// Runs up to 5 s of 0.1 s frames and stops at the first frame where the phase reads
		// ATK_OPERATION.
		Host.Run( 5f, () => BattlePhase.NowPhase == BattlePhase.Type.ATK_OPERATION );
		Console.WriteLine( "phase " + BattlePhase.NowPhase + ", turn " + BattlePhase.turnNum + ", streaks: team 0 " + BattlePhase.GetSuccessionPhase( 0 ) + ", team 1 " + BattlePhase.GetSuccessionPhase( 1 ) );

		// the stage's layout: team 0's court on -x, team 1's on +x, each team's unit 5 outside behind the other court
		for( int teamKey = 0; teamKey < 2; teamKey++ )
		{
			// Infield units 0 to 4 stand at x = side * (2 + unitNo % 3), z = unitNo - 2, so team
			// 0's unit 4 is at (-3, 0, 2). Unit 5 goes to the far side: team 0's at x = 8, team
			// 1's at x = -8.
			float side = teamKey == 0 ? -1f : 1f;
			for( int unitNo = 0; unitNo < 6; unitNo++ )
			{
				BattleUnit unit = BattleManager.GetUnit( teamKey, unitNo );
				unit.infield = unitNo < 5;
				unit.transform.position = unitNo < 5 ? new Vector3( side * ( 2f + unitNo % 3 ), 0f, unitNo - 2f ) : new Vector3( -side * 8f, 0f, 0f );
			}
		}
		// Marks that tell the units apart in the listing and the picks: a DON_PASS status, a
		// paralysis, a curb type and an out-enabled unit.
		BattleManager.GetUnit( 0, 1 ).SetStatus( Status.Type.DON_PASS, true, false );
		BattleManager.GetUnit( 1, 1 ).SetStatus( Status.Type.PARALYSIS, true, false );
		BattleManager.GetUnit( 1, 3 ).curbType = CurbType.NR;
		BattleManager.GetUnit( 1, 4 ).outEnable = true;
		for( int teamKey = 0; teamKey < 2; teamKey++ )
		{
			List<string> units = new List<string>();
			foreach( BattleUnit unit in BattleManager.GetUnitList( teamKey ) ) units.Add( unit.clogsNo.ToString( "00" ) + " " + V( unit.unitPosition ) + ( unit.infield ? "" : " out" ) + Marks( unit ) );
			Console.WriteLine( "team " + teamKey + ": " + string.Join( "; ", units ) );
		}

		Console.WriteLine( "-- unit 12 is hit: the ball falls off it (HitBallFalling, repel (-3, 8, 1), 2 frames late, loose-ball close frame)" );
		Hold( 12 );
		Console.WriteLine( "SetOrbit: " + BattleLoseBall.SetOrbit( BallState.HitBallFalling, new Vector3( -3f, 8f, 1f ), s_Ball.position, 2, true, LoseBallType.SHOT_HIT_NR ) + " at frame " + BattleTime.currentBattleFrame );
		// The case itself copies the loose-ball position onto the ball transform each frame, so
		// the printed path is what GetLoseBallPos returns.
		for( int i = 0; i < 7; i++ )
		{
			EngineHost.RunFrame( 0.1f );
			s_Ball.position = BattleLoseBall.GetLoseBallPos();
			Console.WriteLine( "  frame " + BattleTime.currentBattleFrame + ": ball " + V( s_Ball.position ) + ", ResetCheck " + BattleLoseBall.ResetCheck() );
		}
		// A second orbit is set with no reset in between and its return is printed. Then
		// LoseBallClose runs and ResetCheck is read again.
		Console.WriteLine( "SetOrbit again without a reset: " + BattleLoseBall.SetOrbit( BallState.HitBallFalling, Vector3.up, s_Ball.position, 0, true, LoseBallType.SHOT_HIT_NR ) );
		BattleLoseBall.LoseBallClose();
		Console.WriteLine( "after LoseBallClose, ResetCheck " + BattleLoseBall.ResetCheck() );
		Console.WriteLine( "-- it lands: TeleportToCloseUnit(true) to the receiver picked in advance" );
		// Called only for its side effect: effects already present are marked as seen, so Watch
		// reports just the ones the teleport starts.
		NewEffects();
		ElveVia.SEPlayer.Played.Clear();
		BattleLoseBall.TeleportToCloseUnit( true );
		Watch( 0.8f );

		Console.WriteLine( "-- the receiver of each loose-ball type, the ball held by unit 12 (12 tries each)" );
		// Every LoseBallType value, with 12 receiver picks each.
		foreach( LoseBallType type in Enum.GetValues( typeof( LoseBallType ) ) )
		{
			Console.WriteLine( "  " + type + ": " + Picks( type, 12 ) );
		}
		Console.WriteLine( "-- unit 03 gets a loose-ball gathering trait (job 29) of 20" );
		// An enabled trait action with job 29 and first parameter 20, added to the catch list of
		// team 0's unit 3.
		BattleManager.GetUnit( 0, 3 ).traitCatchList.Add( new TRAIT.TraitControl.TraitAction { enable = true, job = new TRAIT.TraitJobData { jobNo = 29, jobParam1 = 20 }, unit = BattleManager.GetUnit( 0, 3 ) } );
		Console.WriteLine( "  " + LoseBallType.SHOT_HIT_NR + ": " + Picks( LoseBallType.SHOT_HIT_NR, 5 ) );
		// The tutorial flag is set for a single pick and cleared straight after.
		BattleData.isTutorial = true;
		Console.WriteLine( "  tutorial, turn " + BattlePhase.turnNum + ": " + Receiver( LoseBallType.SHOT_HIT_NR, 12 ).ToString( "00" ) );
		BattleData.isTutorial = false;

		Console.WriteLine( "-- a ball held by unit 12 lands on team 0's court at (-3, 0, 1): TeleportToCloseUnit(false), the nearest of team 1 and the holder" );
		Hold( 12 );
		NewEffects();
		ElveVia.SEPlayer.Played.Clear();
		s_Ball.position = new Vector3( -3f, 0f, 1f );
		BattleLoseBall.TeleportToCloseUnit( false );
		Watch( 0.8f );

		Console.WriteLine( "-- HitLoseBallSpin(SHOT_HIT_SP), the ball held by unit 12" );
		Hold( 12 );
		// ForceReset runs before the spin, as Receiver does before each orbit.
		BattleLoseBall.ForceReset();
		BattleLoseBall.Instance.HitLoseBallSpin( LoseBallType.SHOT_HIT_SP );
		Watch( 2.2f );
		return 0;
	}

	// The unit holds the ball, visible, with no orbit under way.
	static void Hold( int clogsNo )
	{
		// Gives the unit with that clogsNo the ball, then turns on the ball's renderer and trail.
		BattleBall.ChangeOwnership( clogsNo, true );
		BattleBall.RendererEnable( true );
		BattleBall.SetTrailEnabled( true );
	}

	// The receivers of tries picks (how many times each).
	static string Picks( LoseBallType type, int tries )
	{
		// Counts are sorted by receiver clogsNo. For example, 12 tries split 8 to unit 3 and 4 to
		// unit 7 print as "03 x8, 07 x4".
		SortedDictionary<int, int> counts = new SortedDictionary<int, int>();
		for( int i = 0; i < tries; i++ )
		{
			int taker = Receiver( type, 12 );
			counts[taker] = counts.ContainsKey( taker ) ? counts[taker] + 1 : 1;
		}
		List<string> list = new List<string>();
		foreach( KeyValuePair<int, int> pair in counts ) list.Add( pair.Key.ToString( "00" ) + " x" + pair.Value );
		return string.Join( ", ", list );
	}

	// Who takes the ball after a hit ball of that type falls from the holder: picked in advance, then teleported to.
	static int Receiver( LoseBallType type, int holder )
	{
		// Each pick starts with the holder holding the ball, a forced reset and an upward orbit
		// with no delay. It then runs 0.7 s (seven 0.1 s frames) before reading the owner.
		Hold( holder );
		BattleLoseBall.ForceReset();
		BattleLoseBall.SetOrbit( BallState.HitBallFalling, Vector3.up, s_Ball.position, 0, false, type );
		BattleLoseBall.TeleportToCloseUnit( true );
		Host.Run( 0.7f );
		return BattleBall.ownershipUnitClogsNo;
	}

	// Runs frames of 0.1 s, printing the ball, its owner, effects, sounds and the units that move or turn.
	static void Watch( float seconds )
	{
		string last = null;
		Dictionary<BattleUnit, string> units = new Dictionary<BattleUnit, string>();
		// The 1e-4 margin keeps float drift in t from adding a frame, so 0.8 s runs 8 frames.
		for( float t = 0f; t < seconds - 1e-4f; t += 0.1f )
		{
			EngineHost.RunFrame( 0.1f );
			// The state line is printed only when it differs from the last frame's or when events
			// happened, so still frames are skipped.
			string line = "ball " + V( s_Ball.position ) + " core " + V( BattleBall.BallCore.position ) + ", model " + Host.OnOff( BattleBall.BallCore.gameObject )
				+ ", trail " + Host.OnOff( s_Ball.FindChild( "Trail" ).gameObject ) + ", owner " + BattleBall.ownershipUnitClogsNo.ToString( "00" );
			string events = "";
			foreach( string effect in NewEffects() ) events += ", effect " + effect;
			// Iterates over a copy because effects are removed from the set inside the loop. A
			// destroyed Unity object tests false, so each ended effect is printed once and then
			// dropped.
			foreach( GameObject effect in new List<GameObject>( s_Seen ) )
			{
				if( effect ) continue;
				events += ", effect ended";
				s_Seen.Remove( effect );
			}
			foreach( string se in ElveVia.SEPlayer.Played ) events += ", se " + se;
			ElveVia.SEPlayer.Played.Clear();
			if( line != last || events != "" ) Console.WriteLine( "  frame " + BattleTime.currentBattleFrame + ": " + line + events );
			last = line;
			// Tracks each unit's position, heading and motion. A unit is printed only when these
			// differ from its previous frame, so the first frame just records them.
			for( int teamKey = 0; teamKey < 2; teamKey++ )
			{
				foreach( BattleUnit unit in BattleManager.GetUnitList( teamKey ) )
				{
					string state = V( unit.unitPosition ) + " facing " + unit.transform.eulerAngles.y.ToString( "0" ) + ", " + unit.motion;
					string old;
					if( units.TryGetValue( unit, out old ) && old != state ) Console.WriteLine( "    unit " + unit.clogsNo.ToString( "00" ) + ": " + state );
					units[unit] = state;
				}
			}
		}
	}

	// The effects started since the last call (each effect object is printed once).
	static List<string> NewEffects()
	{
		List<string> list = new List<string>();
		Transform manager = BattleManager.Instance.transform;
		for( int i = 0; i < manager.childCount; i++ )
		{
			GameObject effect = manager.GetChild( i ).gameObject;
			// HashSet.Add returns false for an effect already in s_Seen, so only new children of
			// the battle manager whose names start with ef_ are listed.
			if( effect.name.StartsWith( "ef_" ) && s_Seen.Add( effect ) ) list.Add( effect.name );
		}
		return list;
	}

	static string Marks( BattleUnit unit )
	{
		string marks = unit.removed ? " absent" : "";
		if( unit.IsStatus( Status.Type.DON_PASS ) ) marks += " DON_PASS";
		if( unit.IsStatus( Status.Type.PARALYSIS ) ) marks += " PARALYSIS";
		if( unit.curbType != CurbType.NONE ) marks += " curb";
		if( unit.outEnable ) marks += " out-enabled";
		// The ball-gathering trait result is appended only when it is non-zero.
		int gather = BattleManager.GetTraitResultParam( unit, TRAIT.TraitControl.EAD.eAttack, TRAIT.TraitControl.EResult.eBallGether, false );
		return gather != 0 ? marks + " gathering " + gather : marks;
	}

	static string V( Vector3 v )
	{
		// Each coordinate is written to two decimals, so (-3, 0, 1) prints as (-3.00, 0.00, 1.00).
		return "(" + v.x.ToString( "0.00" ) + ", " + v.y.ToString( "0.00" ) + ", " + v.z.ToString( "0.00" ) + ")";
	}
}
