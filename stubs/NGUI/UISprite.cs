// Stand-in for the UI kit's sprite: shows the atlas sprite of its name.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName { get; set; }
	public Color color { get; set; }
}
