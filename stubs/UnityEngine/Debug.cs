// Stand-in for the Unity engine's Debug: the console log.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log( object message )
		{
			System.Console.WriteLine( message );
		}

		public static void LogError( object message )
		{
			System.Console.Error.WriteLine( message );
		}
	}
}
