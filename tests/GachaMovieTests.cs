/*
 * Tests the gacha movie's camera control on a GachaMovie assembled by hand. Three Animations
 * (camera, aim camera, target) each hold "idle", "open" and "rare" clips named with their own
 * suffix. StartCamera plays one clip name on all three, and StartCameraFade blends the camera from
 * its old clip to the new one along the curve, refusing StartCamera until the fade ends. Frames
 * are stepped through EngineHost.RunFrame.
 */
using DWLib;
using UnityEngine;
using Xunit;

public class GachaMovieTests
{
	GachaMovie m_Movie;
	Animation m_Camera;
	Animation m_AimCamera;
	Animation m_Target;

	// The movie as its prefab holds it: camera (default clip idlecamera), aim camera, target, an ease-in curve.
	public GachaMovieTests()
	{
		EngineHost.Reset();
		GameObject obj = new GameObject( "GachaMovie" );
		m_Movie = obj.AddComponent<GachaMovie>();
		m_Camera = NewAnimation( "camera", 10f );
		m_AimCamera = NewAnimation( "camera", 10f );
		m_Target = NewAnimation( "AimTarget", 10f );
		DWAimCamera aim = new GameObject( "Aim" ).AddComponent<DWAimCamera>();
		// The aim camera component is given m_AimCamera's transform, and its Animation is then
		// expected to play the same clip names as the main camera.
		EngineHost.SetField( aim, "m_CameraTransform", m_AimCamera.transform );
		EngineHost.SetField( m_Movie, "m_AnimCamera", m_Camera );
		EngineHost.SetField( m_Movie, "m_AimCamera", aim );
		EngineHost.SetField( m_Movie, "m_AnimTargetCamera", m_Target );
		EngineHost.SetField( m_Movie, "m_CurveCamera", new AnimationCurve( new Keyframe( 0f, 0f, 0f, 0f ), new Keyframe( 1f, 1f, 1.6f, 1.6f ) ) );
	}

	/// <summary>
	/// Builds an Animation holding three 10 s clips, named idle, open and rare followed by the
	/// suffix, with the idle clip as its default.
	/// </summary>
	static Animation NewAnimation( string suffix, float length )
	{
		Animation animation = new GameObject( suffix ).AddComponent<Animation>();
		AnimationClip[] clips = new AnimationClip[3];
		string[] names = { "idle", "open", "rare" };
		for( int i = 0; i < clips.Length; i++ )
		{
			clips[i] = new AnimationClip();
			clips[i].name = names[i] + suffix;
			EngineHost.SetField( clips[i], "m_Length", length );
		}
		EngineHost.SetField( animation, "m_Animations", clips );
		EngineHost.SetField( animation, "m_Animation", clips[0] );
		return animation;
	}

	[Fact]
	public void StartCamera_PlaysCameraAimAndTarget_IgnoredWhileFading()
	{
		// StartCamera plays name + "camera" on both camera Animations and name + "AimTarget" on
		// the target.
		m_Movie.StartCamera( "open" );
		Assert.True( m_Camera.IsPlaying( "opencamera" ) );
		Assert.True( m_AimCamera.IsPlaying( "opencamera" ) );
		Assert.True( m_Target.IsPlaying( "openAimTarget" ) );

		// While a fade runs, StartCamera changes nothing.
		m_Movie.StartCameraFade( "idle" );
		m_Movie.StartCamera( "rare" );
		Assert.False( m_Camera.IsPlaying( "rarecamera" ) );
		Assert.False( m_Target.IsPlaying( "rareAimTarget" ) );

		// without a camera animation the fade ends at once
		EngineHost.SetField( m_Movie, "m_AnimCamera", null );
		// With no camera Animation the fade ends at once, so the next StartCamera reaches the
		// target again.
		m_Movie.StartCameraFade( "idle" );
		m_Movie.StartCamera( "rare" );
		Assert.True( m_Target.IsPlaying( "rareAimTarget" ) );
	}

	[Fact]
	public void StartCameraFade_FadesAlongCurve_ThenStopsOldClipAndFreesStartCamera()
	{
		m_Movie.StartCamera( "idle" );
		m_Movie.StartCameraFade( "open" );
		Assert.True( m_Target.IsPlaying( "openAimTarget" ) );
		for( int i = 0; i < 4; i++ ) EngineHost.RunFrame( 0.1f );
		// After 0.4 s the old clip sits on layer 2 at weight 0.7, above the incoming clip on layer
		// 1.
		Assert.Equal( 2, m_Camera["idlecamera"].layer );
		Assert.Equal( 0.7f, m_Camera["idlecamera"].weight, 3 );
		Assert.Equal( 1, m_Camera["opencamera"].layer );
		Assert.True( m_Camera["opencamera"].weight < 0.7f );

		for( int i = 0; i < 4; i++ ) EngineHost.RunFrame( 0.1f );
		// By 0.8 s the old clip has stopped, the new one is at full weight, and StartCamera works
		// again.
		Assert.False( m_Camera.IsPlaying( "idlecamera" ) );
		Assert.Equal( 1f, m_Camera["opencamera"].weight );
		m_Movie.StartCamera( "rare" );
		Assert.True( m_Camera.IsPlaying( "rarecamera" ) );
	}

	[Fact]
	public void StartCameraFade_NothingPlaysAnyMore_FreesStartCamera()
	{
		m_Movie.StartCameraFade( "open" );
		// One 20 s frame outlasts the 10 s clips, so nothing plays, and the next frame ends the
		// fade.
		EngineHost.RunFrame( 20f );
		EngineHost.RunFrame( 0.1f );
		Assert.False( m_Camera.isPlaying );
		m_Movie.StartCamera( "rare" );
		Assert.True( m_Camera.IsPlaying( "rarecamera" ) );
	}

	[Fact]
	public void ItemViewAndStartEffect_CallDelegatesOfSetData()
	{
		// Before SetData, these calls have no delegate to run. After it, SendMessage reaches the
		// same methods and each delegate runs once.
		m_Movie.ItemView( "item" );
		m_Movie.StartEffect( "effect" );
		int items = 0;
		int effects = 0;
		m_Movie.SetData( () => items++, () => effects++ );
		m_Movie.gameObject.SendMessage( "ItemView", "item" );
		m_Movie.gameObject.SendMessage( "StartEffect", "effect" );
		Assert.Equal( 1, items );
		Assert.Equal( 1, effects );
	}
}
