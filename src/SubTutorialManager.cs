/// <summary>
/// The sub tutorials; each type is one bit of RuntimeData's sub tutorial flag.
/// </summary>
public class SubTutorialManager
{
	public enum EType
	{
	}
}
