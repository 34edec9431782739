// Stand-in for the framework's music player: the BGM playing and its volume.
public class SoundPlayer
{
	public static float BgmVolume { get; set; } = 1f;

	/// <summary>The BGM playing now (null: none).</summary>
	public static string BgmName { get; private set; }

	public static void PlayBGM(string name)
	{
		BgmName = name;
	}
}
