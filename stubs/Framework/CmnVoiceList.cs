// Stand-in for the framework's CmnVoiceList: groups of voice clips played on the object's AudioSource.
using System.Collections.Generic;
using UnityEngine;

public class CmnVoiceList : MonoBehaviour
{
	// One group of voices; a voice's number is its index in m_Clips.
	public class VoiceInfo
	{
		public AudioClip[] m_Clips = null;
	}

	List<VoiceInfo> m_Groups = new List<VoiceInfo>();
	AudioSource m_Audio = null;
	System.Action m_Func = null;

	public bool isPlaying
	{
		get { return m_Audio.isPlaying; }
	}

	public virtual void Awake()
	{
		m_Audio = GetComponent<AudioSource>();
	}

	// Groups are numbered in the order they are added.
	public void Add( VoiceInfo info )
	{
		m_Groups.Add( info );
	}

	// Plays voice no of the group (-1: one at random), calling func when it ends; returns the number played, -1 for none.
	public int Play( int group, int no, float volume, System.Action func )
	{
		AudioClip[] clips = m_Groups[group].m_Clips;
		if( no < 0 ) no = Random.Range( 0, clips.Length );
		if( no >= clips.Length ) return -1;
		m_Audio.clip = clips[no];
		m_Audio.volume = volume;
		m_Audio.Play();
		m_Func = func;
		return no;
	}

	// Plays the voice of that clip name in the group.
	public int Play( int group, string name, float volume, System.Action func )
	{
		int no = System.Array.FindIndex( m_Groups[group].m_Clips, clip => clip.name == name );
		return no < 0 ? -1 : Play( group, no, volume, func );
	}

	public void Stop()
	{
		m_Audio.Stop();
		m_Func = null;
	}

	void Update()
	{
		if( m_Func != null && !m_Audio.isPlaying )
		{
			System.Action func = m_Func;
			m_Func = null;
			func();
		}
	}
}
