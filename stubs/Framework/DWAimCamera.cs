// Stand-in for the framework's DWAimCamera: the aim camera rig, holding the camera it moves.
using UnityEngine;

namespace DWLib
{
	public class DWAimCamera : MonoBehaviour
	{
		[SerializeField] Transform m_CameraTransform = null;

		public Transform cameraTransform
		{
			get { return m_CameraTransform; }
		}
	}
}
