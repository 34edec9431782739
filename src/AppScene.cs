using UnityEngine;

/// <summary>
/// The game's scene base: the framework's scene with its prefab links.
/// </summary>
public class AppScene : ElveVia.SceneBase
{
	/// <summary>The scene's link of that name.</summary>
	public LinkPrefab GetLinkPrefab(string name)
	{
		Transform link = transform.FindChild(name);
		return link != null ? link.GetComponent<LinkPrefab>() : null;
	}
}
