/*
 * Checks single components on bare GameObjects outside the battle scene: the badge's number label,
 * the voice list's playback and end callback, and the timeline event placing an effect prefab.
 * xUnit makes a new instance for each test, so the host reset in the constructor gives each test
 * empty engine state.
 */
using UnityEngine;
using Xunit;

public class ComponentsTests
{
	public ComponentsTests()
	{
		EngineHost.Reset();
	}

	[Fact]
	public void BadgeShowsCountCapAndTextAndHidesAtZero()
	{
		Badge badge = new GameObject( "CmnBadge" ).AddComponent<Badge>();
		UILabel label = new GameObject( "Number" ).AddComponent<UILabel>();
		// Links the label into the badge's private m_LabelNumber, whose text the assertions read.
		EngineHost.SetField( badge, "m_LabelNumber", label );
		// A count of 120 over the cap of 99 shows 99+, a given text replaces the number, and a
		// count of 0 hides the badge.
		badge.SetData( 99, 120 );
		Assert.Equal( "99+", label.text );
		badge.SetData( 99, 7, "NEW" );
		Assert.Equal( "NEW", label.text );
		badge.SetData( 99, 0 );
		Assert.False( badge.gameObject.activeSelf );
		badge.SetExclamationMark( true );
		Assert.True( badge.gameObject.activeSelf );
		badge.SetTextData( false, "x" );
		Assert.False( badge.gameObject.activeSelf );
	}

	[Fact]
	public void VoiceListPlaysSystemVoiceByNumberAndNameUntilStopped()
	{
		GameObject obj = new GameObject( "AppVoiceList" );
		obj.SetActive( false );
		AppVoiceList voice = obj.AddComponent<AppVoiceList>();
		voice.m_SystemArray = new AppVoiceList.AppVoiceInfo();
		// 100 samples at 100 Hz make each clip one second long, so the one-second frame below ends
		// clip b and fires the callback.
		voice.m_SystemArray.m_Clips = new AudioClip[] { AudioClip.Create( "a", 100, 1, 100, false ), AudioClip.Create( "b", 100, 1, 100, false ) };
		obj.SetActive( true );
		bool ended = false;
		Assert.Equal( 1, voice.Play( 1, 1f, () => ended = true ) );
		Assert.Equal( "b", obj.GetComponent<AudioSource>().clip.name );
		Assert.True( voice.IsPlaying() );
		EngineHost.RunFrame( 1f );
		Assert.True( ended );
		Assert.False( voice.IsPlaying() );
		Assert.Equal( 0, voice.Play( "a" ) );
		voice.StopVoice();
		Assert.False( voice.IsPlaying() );
	}

	[Fact]
	public void TimeLineEventPlacesBattleEffectUnderParentOnItsLayer()
	{
		EngineHost.RegisterPrefab( "Prefabs/Battle/Effect/hit", () =>
		{
			GameObject effect = new GameObject( "hit" );
			new GameObject( "Particle" ).transform.parent = effect.transform;
			return effect;
		} );
		GameObject parent = new GameObject( "Field" );
		parent.layer = 8;
		AppTimeLineEvent timeline = new GameObject( "TimeLine" ).AddComponent<AppTimeLineEvent>();
		timeline.parentObj = parent;
		timeline.PlayBattleEffectName( "hit" );
		Transform effect = parent.transform.FindChild( "hit" );
		Assert.Equal( 8, effect.FindChild( "Particle" ).gameObject.layer );
		// Setting prefabPath on another instance changes this one's too, so the value is shared.
		new GameObject( "Other" ).AddComponent<AppTimeLineEvent>().prefabPath = "Prefabs/Battle/";
		Assert.Equal( "Prefabs/Battle/", timeline.prefabPath );
	}
}
