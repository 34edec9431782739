// Stand-in for the Unity engine's Time: the host's frame call advances it.
namespace UnityEngine
{
	public static class Time
	{
		public static float realtimeSinceStartup;
	}
}
