// Stand-in for the UI kit's slider: its fill, 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float value { get; set; }
}
