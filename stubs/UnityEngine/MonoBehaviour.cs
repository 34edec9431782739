// Stand-in for the Unity engine's MonoBehaviour: the frame loop (EngineHost) calls Awake, Start, Update, OnGUI, OnDestroy by name.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;

		// Runs to the first yield now, then on each frame after Update.
		public Coroutine StartCoroutine( IEnumerator routine )
		{
			Coroutine coroutine = new Coroutine( this, routine );
			EngineHost.s_Coroutines.Add( coroutine );
			coroutine.Step();
			return coroutine;
		}
	}
}
