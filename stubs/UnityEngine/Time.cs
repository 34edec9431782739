// Stand-in for the Unity engine's Time: the host's frame call (EngineHost.RunFrame) advances it.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)EngineHost.s_Time; } }
		public static float realtimeSinceStartup { get { return (float)EngineHost.s_Time; } }
	}
}
