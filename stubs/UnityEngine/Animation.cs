// Stand-in for the Unity engine's legacy Animation component and its states; the frame loop (EngineHost.RunFrame) advances them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4,
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		// The default clip and all clips, set by the host as Unity's serializer would.
		[SerializeField] AnimationClip m_Animation;
		[SerializeField] AnimationClip[] m_Animations;
		List<AnimationState> m_States;

		public AnimationClip clip
		{
			get { return m_Animation; }
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach( AnimationState state in States() )
				{
					if( state.name == name ) return state;
				}
				return null;
			}
		}

		public bool isPlaying
		{
			get { return States().Exists( state => state.m_Playing ); }
		}

		public bool IsPlaying( string name )
		{
			AnimationState state = this[name];
			return state != null && state.m_Playing;
		}

		public int GetClipCount()
		{
			return States().Count;
		}

		public bool Play( string name )
		{
			return Play( name, PlayMode.StopSameLayer );
		}

		// Plays the clip at full weight, stopping the others of its layer or all others.
		public bool Play( string name, PlayMode mode )
		{
			AnimationState state = this[name];
			if( state == null ) return false;
			foreach( AnimationState other in States() )
			{
				if( other != state && ( mode == PlayMode.StopAll || other.layer == state.layer ) ) other.Stop();
			}
			state.m_Playing = true;
			state.weight = 1f;
			return true;
		}

		public void Stop( string name )
		{
			AnimationState state = this[name];
			if( state != null ) state.Stop();
		}

		public IEnumerator GetEnumerator()
		{
			return States().GetEnumerator();
		}

		List<AnimationState> States()
		{
			if( m_States == null )
			{
				m_States = new List<AnimationState>();
				if( m_Animations != null )
				{
					foreach( AnimationClip each in m_Animations ) m_States.Add( new AnimationState( each ) );
				}
				if( m_Animation != null && this[m_Animation.name] == null ) m_States.Add( new AnimationState( m_Animation ) );
			}
			return m_States;
		}

		// Each frame: the playing clips of active, enabled Animations advance; a clip stops at its length.
		internal static void AdvanceAll( float deltaTime )
		{
			foreach( GameObject obj in EngineHost.s_Objects.ToArray() )
			{
				Animation animation = obj.GetComponent<Animation>();
				if( animation == null || !animation.enabled || !obj.activeInHierarchy ) continue;
				foreach( AnimationState state in animation.States() )
				{
					if( !state.m_Playing ) continue;
					state.time += deltaTime;
					if( state.time >= state.length ) state.Stop();
				}
			}
		}
	}

	public sealed class AnimationState
	{
		internal AnimationClip m_Clip;
		internal bool m_Playing;

		internal AnimationState( AnimationClip clip )
		{
			m_Clip = clip;
		}

		public string name
		{
			get { return m_Clip.name; }
		}

		public int layer { get; set; }
		public float weight { get; set; }
		public float time { get; set; }

		public float length
		{
			get { return m_Clip.length; }
		}

		// Stopping rewinds, as Unity.
		internal void Stop()
		{
			m_Playing = false;
			time = 0f;
		}
	}

	public sealed class AnimationClip : Object
	{
		// Set by the host as Unity's serializer would.
		[SerializeField] float m_Length;

		public float length
		{
			get { return m_Length; }
		}
	}
}
