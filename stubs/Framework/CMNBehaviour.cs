// Stand-in for the framework's behaviour bases: CMNBehaviour, and CMNBehaviour<T> with its single Instance.
using UnityEngine;

namespace ElveVia
{
	public class CMNBehaviour : MonoBehaviour
	{
	}

	public class CMNBehaviour<T> : CMNBehaviour where T : CMNBehaviour<T>
	{
		static T s_Instance;

		/// <summary>The last one that woke.</summary>
		public static T Instance
		{
			get { return s_Instance; }
		}

		protected virtual void Awake()
		{
			s_Instance = (T)this;
		}
	}
}

namespace DWLib
{
	public class CMNBehaviour : ElveVia.CMNBehaviour {}

	public class CMNBehaviour<T> : ElveVia.CMNBehaviour<T> where T : ElveVia.CMNBehaviour<T> {}
}
