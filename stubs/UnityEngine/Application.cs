// Stand-in for the Unity engine's Application: Quit ends the player, so the host's frames stop (EngineHost.HasQuit).
namespace UnityEngine
{
	public static class Application
	{
		public static void Quit()
		{
			EngineHost.s_Quit = true;
		}
	}
}
