// Stand-in for the framework's sound-effect player: it keeps the names of the effects played, in order.
using System.Collections.Generic;

namespace ElveVia
{
	public class SEPlayer
	{
		/// <summary>The sound effects played so far (the host reads and clears it).</summary>
		public static List<string> Played = new List<string>();

		public static void Play(string name, float volume = 1f, float pitch = 1f, bool loop = false)
		{
			Played.Add(name);
		}

		public static void PlayOneShot(string name, float volume = 1f, float pitch = 1f)
		{
			Played.Add(name);
		}
	}
}

namespace DWLib
{
	public class SEPlayer : ElveVia.SEPlayer {}
}
