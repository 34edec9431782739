// Small components: a count badge, the system voice list, and the timeline event placing a battle effect.
using System;
using UnityEngine;

public static class ComponentsCase
{
	public static int Run( string[] args )
	{
		EngineHost.Reset();

		// The badge prefab: the badge with its number label as a child.
		GameObject badgeObj = new GameObject( "CmnBadge" );
		// A badge with a Number child label, wired by reflection in place of the Inspector.
		Badge badge = badgeObj.AddComponent<Badge>();
		GameObject numberObj = new GameObject( "Number" );
		numberObj.transform.parent = badgeObj.transform;
		UILabel number = numberObj.AddComponent<UILabel>();
		EngineHost.SetField( badge, "m_LabelNumber", number );
		EngineHost.RunFrame( 0.1f );
		// Cases of zero, exactly 99, above 99 and negative are included. After each call the
		// active flag and the label text are printed.
		foreach( int count in new int[] { 5, 0, 99, 120, -3 } )
		{
			badge.SetData( 99, count );
			Console.WriteLine( "Badge SetData(99, " + count + "): active " + badgeObj.activeSelf + ", text \"" + number.text + "\"" );
		}
		// The three-argument form passes "NEW" as a third argument, and its effect is printed the
		// same way.
		badge.SetData( 99, 3, "NEW" );
		Console.WriteLine( "Badge SetData(99, 3, \"NEW\"): active " + badgeObj.activeSelf + ", text \"" + number.text + "\"" );
		badge.SetExclamationMark( true );
		Console.WriteLine( "Badge SetExclamationMark(true): active " + badgeObj.activeSelf + ", text \"" + number.text + "\"" );
		badge.SetTextData( false, "x" );
		Console.WriteLine( "Badge SetTextData(false): active " + badgeObj.activeSelf );

		// The voice list prefab: its system voices set in the Inspector before it wakes.
		GameObject voiceObj = new GameObject( "AppVoiceList" );
		// Kept inactive so that m_SystemArray is set before Unity's Awake runs on activation.
		voiceObj.SetActive( false );
		AppVoiceList voice = voiceObj.AddComponent<AppVoiceList>();
		AppVoiceList.AppVoiceInfo system = new AppVoiceList.AppVoiceInfo();
		system.m_Clips = new AudioClip[] { AudioClip.Create( "vo_sys_welcome", 44100, 1, 44100, false ), AudioClip.Create( "vo_sys_ok", 22050, 1, 44100, false ) };
		voice.m_SystemArray = system;
		voiceObj.SetActive( true );
		AudioSource audio = voiceObj.GetComponent<AudioSource>();
		// Index 1 is vo_sys_ok, which is 22050 samples at 44100 Hz, that is 0.5 s. The six 0.1 s
		// frames below add up to 0.6 s, outlasting it.
		int played = voice.Play( 1, 0.8f, () => Console.WriteLine( "  voice ended, callback ran" ) );
		Console.WriteLine( "Voice Play(1) = " + played + ": clip " + audio.clip.name + ", volume " + audio.volume + ", IsPlaying " + voice.IsPlaying() );
		for( int i = 0; i < 6; i++ ) EngineHost.RunFrame( 0.1f );
		Console.WriteLine( "Voice after 0.6 s: IsPlaying " + voice.IsPlaying() );
		// Plays by clip name, and the returned value is printed.
		played = voice.Play( "vo_sys_welcome" );
		Console.WriteLine( "Voice Play(\"vo_sys_welcome\") = " + played + ": clip " + audio.clip.name + ", IsPlaying " + voice.IsPlaying() );
		voice.StopVoice();
		Console.WriteLine( "Voice StopVoice: IsPlaying " + voice.IsPlaying() );
		// A name with no matching clip, to print what Play returns then.
		Console.WriteLine( "Voice Play(\"vo_none\") = " + voice.Play( "vo_none" ) );

		// The timeline event of the battle field, on layer 8; the effect prefab has a particle child.
		EngineHost.RegisterPrefab( "Prefabs/Battle/Effect/eff_goal", () =>
		{
			GameObject effect = new GameObject( "eff_goal" );
			new GameObject( "Particle" ).transform.parent = effect.transform;
			return effect;
		} );
		GameObject field = new GameObject( "BattleField" );
		// Layer 8 is on the parent field only. The printed layers show what the placed effect and
		// its child end up on.
		field.layer = 8;
		AppTimeLineEvent timeline = new GameObject( "TimeLine" ).AddComponent<AppTimeLineEvent>();
		timeline.parentObj = field;
		timeline.PlayBattleEffectName( "eff_goal" );
		// No prefab is registered under this name.
		timeline.PlayBattleEffectName( "eff_unknown" );
		for( int i = 0; i < field.transform.childCount; i++ )
		{
			Transform effect = field.transform.GetChild( i );
			Console.WriteLine( "Effect under " + field.name + ": " + effect.name + ", layer " + effect.gameObject.layer + ", children " + effect.childCount
				+ ( effect.childCount > 0 ? " (" + effect.GetChild( 0 ).name + " layer " + effect.GetChild( 0 ).gameObject.layer + ")" : "" ) );
		}
		// prefabPath is read on a second instance before and after it is set on the first, which
		// shows whether the value is shared between instances.
		AppTimeLineEvent other = new GameObject( "TimeLine2" ).AddComponent<AppTimeLineEvent>();
		Console.WriteLine( "prefabPath: " + other.prefabPath );
		timeline.prefabPath = "Prefabs/Battle/";
		Console.WriteLine( "prefabPath after setting it on another instance: " + other.prefabPath );
		return 0;
	}
}
