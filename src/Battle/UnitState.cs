namespace Battle
{
	/// <summary>
	/// A unit's motion.
	/// </summary>
	public enum UnitState
	{
		Idle,
		WinLoop,
		LoseLoop,
	}
}
