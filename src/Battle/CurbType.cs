namespace Battle
{
	/// <summary>
	/// The curb (自爆スパイク) a unit carries, NR as the loose-ball type CURB_NR; NONE: none.
	/// </summary>
	public enum CurbType
	{
		NONE,
		NR,
	}
}
