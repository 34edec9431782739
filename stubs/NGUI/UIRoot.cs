// Stand-in for NGUI's UIRoot: the root of the UI, whose virtual height (activeHeight) maps screen pixels to UI units.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int minimumWidth;
	public int activeHeight;

	// UI units per screen pixel.
	public float pixelSizeAdjustment
	{
		get { return activeHeight / (float)Mathf.Max( 2, Screen.height ); }
	}

	// The adjustment of the UIRoot above the object, or 1 when it has none.
	public static float GetPixelSizeAdjustment( GameObject go )
	{
		for( Transform t = go.transform; t != null; t = t.parent )
		{
			UIRoot root = t.GetComponent<UIRoot>();
			if( root != null ) return root.pixelSizeAdjustment;
		}
		return 1f;
	}
}
