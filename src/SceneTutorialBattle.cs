/// <summary>
/// チュートリアルバトルのシーン
/// </summary>
public class SceneTutorialBattle
{
	/// The tutorial's progress steps sent to the server.
	public enum TutorialProcessStep
	{
		END = 2,
	}
}
