// Stand-in for the framework's CMNResources: loads a prefab from Resources and places a copy of it in the scene.
using UnityEngine;

public class CMNResources
{
	// A live copy of the prefab at path (a blank object of that name when none is registered), under parent when given.
	public static Object Load( string path, Transform parent )
	{
		GameObject obj = (GameObject)Object.Instantiate( Resources.Load( path ) );
		if( parent != null ) obj.transform.parent = parent;
		return obj;
	}
}
