namespace Battle
{
	/// <summary>
	/// The curb (自爆スパイク) a unit carries, normal or special as the loose-ball types CURB_NR and CURB_SP; NONE: none.
	/// </summary>
	public enum CurbType
	{
		NONE,
		NR,
		SP,
	}
}
