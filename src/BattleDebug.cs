using UnityEngine;

public static class BattleDebug
{
	public static void LogError(object message)
	{
		Debug.LogError(message);
	}
}
