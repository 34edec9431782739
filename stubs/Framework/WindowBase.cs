// Stand-in for the framework's window base: a screen part that opens with its object and closes by hiding it.
global using WindowBase = ElveVia.WindowBase;	// game code outside the namespace names it bare
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ElveVia
{
	public class WindowBase : CMNBehaviour
	{
		static List<WindowBase> s_Windows = new List<WindowBase>();

		public WindowBase()
		{
			s_Windows.Add(this);
		}

		/// <summary>How many windows are shown now.</summary>
		public static int GetPopupCountNum()
		{
			s_Windows.RemoveAll(window => !window);
			return s_Windows.Count(window => window.gameObject.activeInHierarchy);
		}

		/// <summary>The object dimming what lies behind the window; it closes with the window.</summary>
		public GameObject BackGround { get; protected set; }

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
			BackGround.SafeActive(false);
			if (destroy)
			{
				Destroy(gameObject);
				Destroy(BackGround);
			}
		}

		/// <summary>Decide and cancel close a window that does not handle them itself.</summary>
		public void OnClickButtonDecide()
		{
			Close(false);
		}

		public void OnClickButtonCancel()
		{
			Close(false);
		}
	}
}
