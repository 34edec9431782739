// Stand-in for the framework's scene base: the current scene and its input lock.
namespace ElveVia
{
	public class SceneBase : CMNBehaviour<SceneBase>
	{
		/// <summary>The scene's NGUI root.</summary>
		public UIRoot m_UIRoot;

		/// <summary>The scene's 2D panel, where windows such as dialogs go.</summary>
		public UnityEngine.GameObject m_Panel2D;

		int m_LockCount;

		/// <summary>Each LockInput holds input until its UnLockInput.</summary>
		public void LockInput()
		{
			m_LockCount++;
		}

		public void UnLockInput()
		{
			m_LockCount--;
		}

		public UnityEngine.GameObject Panel2D()
		{
			return m_Panel2D;
		}
	}
}

namespace DWLib
{
	public class SceneBase : ElveVia.SceneBase {}
}
