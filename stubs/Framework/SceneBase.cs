// Stand-in for the framework's scene base: the current scene and its input lock.
namespace ElveVia
{
	public class SceneBase : CMNBehaviour<SceneBase>
	{
		/// <summary>The scene's NGUI root.</summary>
		public UIRoot m_UIRoot;

		int m_LockCount;

		/// <summary>Each LockInput holds input until its UnLockInput.</summary>
		public void LockInput()
		{
			m_LockCount++;
		}

		public void UnLockInput()
		{
			if (m_LockCount > 0) m_LockCount--;
		}
	}
}

namespace DWLib
{
	public class SceneBase : ElveVia.SceneBase {}
}
