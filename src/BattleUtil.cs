public static class BattleUtil
{
	/// <summary>Whether value lies in min..max, both included.</summary>
	public static bool Included(int value, int min, int max)
	{
		return min <= value && value <= max;
	}
}
