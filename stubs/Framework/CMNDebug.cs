// Stand-in for the framework's debug log.
namespace ElveVia
{
	public class CMNDebug
	{
		public static void Log(object message)
		{
			UnityEngine.Debug.Log(message);
		}
	}
}
