using UnityEngine;

/// <summary>
/// Helpers the game's screens share.
/// </summary>
public static class AppUtil
{
	/// <summary>
	/// The full-screen background that dims what lies behind a window, in the given colour, under
	/// parent (none: at the scene's root).
	/// </summary>
	public static GameObject CreateBackGround(Color color, Transform parent)
	{
		GameObject obj = new GameObject(PrefabName.BackGround);
		if (parent != null)
		{
			obj.transform.parent = parent;
		}
		obj.AddComponent<UISprite>().color = color;
		return obj;
	}
}
