// Stand-in for the framework's prefab link: builds its prefab under itself and tells the owner what it built.
using UnityEngine;

public class LinkPrefab : MonoBehaviour
{
	/// <summary>What the owner's receiving methods get.</summary>
	public class SendParam
	{
		public GameObject gmo;
		public int number;

		/// <summary>When gmo has that name, puts its component (on it or, with inChildren, below it) into component.</summary>
		public bool SetComponentToObjectWithNameCheck<T>(ref T component, string name, bool inChildren = false) where T : Component
		{
			if (gmo == null || gmo.name != name) return false;
			T found = inChildren ? gmo.GetComponentInChildren<T>() : gmo.GetComponent<T>();
			if (found == null) return false;
			component = found;
			return true;
		}
	}

	[SerializeField]
	string m_PrefabName;
	[SerializeField]
	int m_Number;
	[SerializeField]
	string m_Message = "ReceiveLinkPrefab";

	void Awake()
	{
		ForceCreate();
	}

	/// <summary>
	/// Builds the prefab as a child named like this link, then sends the parent
	/// m_Message and CreateLinkPrefab&lt;name&gt; with it.
	/// </summary>
	public GameObject ForceCreate()
	{
		GameObject obj = (GameObject)Instantiate(Resources.Load(m_PrefabName));
		obj.name = name;
		obj.transform.parent = transform;
		if (transform.parent != null)
		{
			SendParam param = new SendParam { gmo = obj, number = m_Number };
			GameObject owner = transform.parent.gameObject;
			owner.SendMessage(m_Message, param, SendMessageOptions.DontRequireReceiver);
			owner.SendMessage("CreateLinkPrefab" + name, param, SendMessageOptions.DontRequireReceiver);
		}
		return obj;
	}
}
