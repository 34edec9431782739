/// <summary>
/// Play recording (Lobi REC).
/// </summary>
public static class LobiManager
{
	static bool m_Recording;

	public static void RecStart()
	{
		m_Recording = true;
	}
}
