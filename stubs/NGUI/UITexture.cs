// Stand-in for NGUI's UITexture: a widget drawing a texture, of a width and height in UI units.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public int width { get; set; }
	public int height { get; set; }
}
