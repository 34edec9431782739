/// <summary>
/// How a battle was matched; the vs screen data keeps it.
/// </summary>
public class MatchingController
{
	public enum Conduct
	{
	}
}
