/// <summary>
/// Play recording (Lobi REC). The recording service is not in these files.
/// </summary>
public static class LobiManager
{
	public static void RecStart()
	{
	}
}
