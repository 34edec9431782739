// Stand-in for the UI kit's text label.
using UnityEngine;

public class CMNUILabel : MonoBehaviour
{
	public string text { get; set; }
}
