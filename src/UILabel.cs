/*
 * Exposes CMNUILabel unchanged as a component that runs in edit mode and appears in Unity's Add
 * Component menu.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/NGUI Label")]
public class UILabel : CMNUILabel
{
	
}
