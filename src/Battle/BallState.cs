namespace Battle
{
	/// <summary>
	/// The ball's state; Null is no ball in play.
	/// </summary>
	public enum BallState
	{
		Null,
	}
}
