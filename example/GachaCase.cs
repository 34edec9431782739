// The draw movie: builds the movie object with its camera, aim camera, target and effect, switches and fades the camera, fires the animation events.
using System;
using System.Text;
using UnityEngine;
using DWLib;

public static class GachaCase
{
	public static int Run( string[] args )
	{
		// Each case starts from EngineHost.Reset before it builds any objects.
		EngineHost.Reset();
		GameObject obj = new GameObject( "GachaMovie" );
		GachaMovie movie = obj.AddComponent<GachaMovie>();

		// The prefab's parts: the camera animation (default clip "idlecamera"), the aim camera's camera, the target and the effect.
		Animation camera = NewAnimation( "Camera", obj, "camera" );
		// The aim camera sits on its own child of the movie object, and its camera is a further
		// child whose transform is written into the aim camera's m_CameraTransform.
		GameObject aimObj = new GameObject( "AimCamera" );
		aimObj.transform.parent = obj.transform;
		DWAimCamera aim = aimObj.AddComponent<DWAimCamera>();
		Animation aimCamera = NewAnimation( "AimCameraCamera", aimObj, "camera" );
		EngineHost.SetField( aim, "m_CameraTransform", aimCamera.transform );
		Animation target = NewAnimation( "AimTarget", obj, "AimTarget" );
		GameObject effect = new GameObject( "Effect" );
		effect.transform.parent = obj.transform;
		// The movie's fields are written after AddComponent, and then one 0.1 s frame runs before
		// the first StartCamera call.
		EngineHost.SetField( movie, "m_AnimCamera", camera );
		EngineHost.SetField( movie, "m_AimCamera", aim );
		EngineHost.SetField( movie, "m_AnimTargetCamera", target );
		// An ease curve from (0, 0) to (1, 1), with a flat tangent at the start and a tangent of
		// 1.6 at the end.
		EngineHost.SetField( movie, "m_CurveCamera", new AnimationCurve( new Keyframe( 0f, 0f, 0f, 0f ), new Keyframe( 1f, 1f, 1.6f, 1.6f ) ) );
		EngineHost.SetField( movie, "m_AnimatorEffect", effect.AddComponent<Animator>() );
		EngineHost.RunFrame( 0.1f );

		Console.WriteLine( "StartCamera(idle)" );
		movie.StartCamera( "idle" );
		Print( "now", camera, aimCamera, target );
		EngineHost.RunFrame( 0.1f );
		Print( "frame", camera, aimCamera, target );

		Console.WriteLine( "StartCameraFade(open)" );
		movie.StartCameraFade( "open" );
		Print( "now", camera, aimCamera, target );
		// The fade's nine frames are printed one by one. After the second frame (i == 1) the rare
		// clip starts while the fade is under way, and it starts again once all nine frames have
		// run.
		for( int i = 0; i < 9; i++ )
		{
			EngineHost.RunFrame( 0.1f );
			Print( "frame", camera, aimCamera, target );
			if( i == 1 )
			{
				Console.WriteLine( "StartCamera(rare) during the fade" );
				movie.StartCamera( "rare" );
				Print( "now", camera, aimCamera, target );
			}
		}
		Console.WriteLine( "StartCamera(rare) after the fade" );
		movie.StartCamera( "rare" );
		Print( "now", camera, aimCamera, target );

		// The same two events are sent before and after SetData, and the two handlers passed to
		// SetData are what write the item and effect lines.
		Console.WriteLine( "events ItemView, StartEffect without SetData:" );
		obj.SendMessage( "ItemView", "item" );
		obj.SendMessage( "StartEffect", "effect" );
		movie.SetData( () => Console.WriteLine( "  item shown" ), () => Console.WriteLine( "  effect started" ) );
		Console.WriteLine( "events ItemView, StartEffect after SetData:" );
		obj.SendMessage( "ItemView", "item" );
		obj.SendMessage( "StartEffect", "effect" );
		return 0;
	}

	// A child of parent with an Animation holding the clips idle, open and rare with that suffix, idle as its default.
	static Animation NewAnimation( string name, GameObject parent, string suffix )
	{
		GameObject obj = new GameObject( name );
		obj.transform.parent = parent.transform;
		Animation animation = obj.AddComponent<Animation>();
		// With suffix "camera" the clips are idlecamera, opencamera and rarecamera, each 5 long.
		AnimationClip[] clips = { Clip( "idle" + suffix, 5f ), Clip( "open" + suffix, 5f ), Clip( "rare" + suffix, 5f ) };
		EngineHost.SetField( animation, "m_Animations", clips );
		EngineHost.SetField( animation, "m_Animation", clips[0] );
		return animation;
	}

	static AnimationClip Clip( string name, float length )
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		// The length is written straight to the m_Length field.
		EngineHost.SetField( clip, "m_Length", length );
		return clip;
	}

	static void Print( string when, params Animation[] animations )
	{
		// Each call prints one line: the moment, the game time to one decimal, then each
		// animation's playing states.
		StringBuilder line = new StringBuilder( "  " + when + " t=" + Time.time.ToString( "0.0" ) + ":" );
		foreach( Animation animation in animations )
		{
			line.Append( " | " + animation.name + ":" );
			// Enumerating an Animation yields one AnimationState per clip, and only the playing
			// ones are listed. Each shows its layer, its weight to two decimals and its time over
			// its length, and a 5-long clip prints its length as 5.
			foreach( AnimationState state in animation )
			{
				if( animation.IsPlaying( state.name ) ) line.Append( " " + state.name + "(layer " + state.layer + ", weight " + state.weight.ToString( "0.00" ) + ", time " + state.time.ToString( "0.0" ) + "/" + state.length.ToString( "0" ) + ")" );
			}
		}
		Console.WriteLine( line );
	}
}
