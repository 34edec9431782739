// Stand-in for the Unity engine's Coroutine and WaitForSeconds.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal bool m_Done;
		internal int m_StartFrame;
		IEnumerator m_Routine;
		int m_WaitFrames;
		double m_WaitUntil;

		internal Coroutine( MonoBehaviour owner, IEnumerator routine )
		{
			m_Owner = owner;
			m_StartFrame = EngineHost.s_Frame;
			m_Routine = routine;
		}

		// Whether what it yielded last is over.
		internal bool Ready()
		{
			if( --m_WaitFrames > 0 ) return false;
			return EngineHost.s_Time + 1e-6 >= m_WaitUntil;
		}

		// Runs until the next yield: null or any other value waits a frame, an int that many frames,
		// WaitForSeconds that much game time.
		internal void Step()
		{
			m_WaitFrames = 0;
			m_WaitUntil = 0;
			if( !m_Routine.MoveNext() )
			{
				m_Done = true;
				return;
			}
			object current = m_Routine.Current;
			if( current is WaitForSeconds ) m_WaitUntil = EngineHost.s_Time + ( (WaitForSeconds)current ).m_Seconds;
			else if( current is int ) m_WaitFrames = System.Math.Max( 1, (int)current );
			else m_WaitFrames = 1;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float m_Seconds;

		public WaitForSeconds( float seconds )
		{
			m_Seconds = seconds;
		}
	}
}
