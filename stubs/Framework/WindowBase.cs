// Stand-in for the framework's window base: a screen part that opens with its object and closes by hiding it.
using UnityEngine;

namespace ElveVia
{
	public class WindowBase : CMNBehaviour
	{
		/// <summary>The stand-in has nothing to prepare: a window shows with its object.</summary>
		public virtual void Awake()
		{
		}

		/// <summary>Linked parts a window does not take are ignored.</summary>
		public void ReceiveLinkPrefab(LinkPrefab.SendParam param)
		{
		}

		/// <summary>Hides the window; destroy also removes it.</summary>
		public void Close(bool destroy)
		{
			gameObject.SetActive(false);
			if (destroy)
			{
				Destroy(gameObject);
			}
		}
	}
}
