// Stand-in for the Unity engine's AudioSource: plays its clip for the clip's length of frame time.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		double m_EndTime = -1;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;

		public bool isPlaying
		{
			get { return m_EndTime > EngineHost.s_Time; }
		}

		public void Play()
		{
			m_EndTime = clip != null ? EngineHost.s_Time + clip.length : -1;
		}

		public void Stop()
		{
			m_EndTime = -1;
		}
	}
}
