namespace Battle
{
	/// <summary>
	/// The effect shown on a panel. ALL stands for every panel of a team where a panel number is asked.
	/// </summary>
	public enum PanelEffectType
	{
		ALL = -1,
		NONE = 0,
	}
}
