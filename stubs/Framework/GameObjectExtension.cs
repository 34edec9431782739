// Stand-in for the framework's GameObject extension methods.
using UnityEngine;

public static class GameObjectExtension
{
	/// <summary>SetActive that skips a missing object.</summary>
	public static void SafeActive(this GameObject obj, bool value)
	{
		if (obj != null) obj.SetActive(value);
	}

	/// <summary>Puts the object and all its children on the layer.</summary>
	public static void SetLayer(this GameObject obj, int layer)
	{
		obj.layer = layer;
		for (int i = 0; i < obj.transform.childCount; i++) obj.transform.GetChild(i).gameObject.SetLayer(layer);
	}
}
