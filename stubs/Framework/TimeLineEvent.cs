// Stand-in for the framework's TimeLineEvent: the timeline's component that attaches prefabs under parentObj.
using UnityEngine;

public class TimeLineEvent : MonoBehaviour
{
	// Where the prefabs to attach are, relative to Resources.
	public virtual string prefabPath { get; set; }

	// The object the attached prefabs go under.
	public GameObject parentObj = null;
}
