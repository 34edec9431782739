// Stand-in for the framework's debug log.
using System.Collections.Generic;

namespace ElveVia
{
	public class CMNDebug
	{
		/// <summary>What Log wrote, oldest first: the console log the debug display shows.</summary>
		internal static List<string> s_LogList = new List<string>();

		public static void Log(object message)
		{
			s_LogList.Add(System.Convert.ToString(message));
			UnityEngine.Debug.Log(message);
		}
	}
}
