// Stand-in for the Unity engine's Coroutine and WaitForSeconds.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal bool m_Done;
		internal int m_StartFrame;
		Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		int m_WaitFrames;
		double m_WaitUntil;
		Coroutine m_WaitFor;

		internal Coroutine( MonoBehaviour owner, IEnumerator routine )
		{
			m_Owner = owner;
			m_StartFrame = EngineHost.s_Frame;
			m_Stack.Push( routine );
		}

		// Whether what it yielded last is over.
		internal bool Ready()
		{
			if( --m_WaitFrames > 0 ) return false;
			return EngineHost.s_Time + 1e-6 >= m_WaitUntil && ( m_WaitFor == null || m_WaitFor.m_Done );
		}

		// Runs until the next yield: null or any other value waits a frame, an int that many frames,
		// WaitForSeconds that much game time, a nested IEnumerator or Coroutine until it has finished.
		internal void Step()
		{
			m_WaitFrames = 0;
			m_WaitUntil = 0;
			m_WaitFor = null;
			while( m_Stack.Count > 0 )
			{
				IEnumerator top = m_Stack.Peek();
				if( !top.MoveNext() )
				{
					m_Stack.Pop();
					continue;
				}
				object current = top.Current;
				if( current is IEnumerator )
				{
					m_Stack.Push( (IEnumerator)current );
					continue;
				}
				if( current is WaitForSeconds ) m_WaitUntil = EngineHost.s_Time + ( (WaitForSeconds)current ).m_Seconds;
				else if( current is Coroutine ) m_WaitFor = (Coroutine)current;
				else if( current is int ) m_WaitFrames = System.Math.Max( 1, (int)current );
				else m_WaitFrames = 1;
				return;
			}
			m_Done = true;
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
