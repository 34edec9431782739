/// <summary>
/// Play recording (Lobi REC).
/// </summary>
public static class LobiManager
{
	static bool s_Recording;

	public static bool isRecording
	{
		get { return s_Recording; }
	}

	public static void RecStart()
	{
		s_Recording = true;
	}
}
