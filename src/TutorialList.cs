/// <summary>
/// チュートリアル一覧
/// </summary>
public class TutorialList
{
	/// The battle's moments a tutorial step can wait for.
	public enum Type
	{
		TURN_START,
	}
}
