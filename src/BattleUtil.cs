public static class BattleUtil
{
	/// <summary>Whether value lies in min..max, both included.</summary>
	public static bool Included(int value, int min, int max)
	{
		return min <= value && value <= max;
	}

	/// <summary>A random value in min..max, both included.</summary>
	public static int GetRandomValue(int min, int max)
	{
		return UnityEngine.Random.Range(min, max + 1);
	}

	/// <summary>The team whose panels lie under the position: team 0's on the -x side of the centre line, team 1's on the +x side; on the line, neither (-1).</summary>
	public static int GetPanelTeamKey(UnityEngine.Vector3 position)
	{
		if (position.x < 0f) return 0;
		if (0f < position.x) return 1;
		return -1;
	}
}
