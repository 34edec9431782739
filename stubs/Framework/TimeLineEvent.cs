// Stand-in for the framework's TimeLineEvent: the timeline's component that attaches prefabs under parentObj.
using UnityEngine;

public class TimeLineEvent : MonoBehaviour
{
	string m_PrefabPath = null;

	// Where the prefabs to attach are, relative to Resources.
	public virtual string prefabPath { get { return m_PrefabPath; } set { m_PrefabPath = value; } }

	// The object the attached prefabs go under.
	public GameObject parentObj = null;
}
