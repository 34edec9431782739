// Stand-in for the Unity engine's Matrix4x4.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;

		// Scales, then rotates, then moves a point, as Unity's.
		public static Matrix4x4 TRS( Vector3 pos, Quaternion q, Vector3 s )
		{
			Matrix4x4 m = new Matrix4x4();
			m.m00 = ( 1f - 2f * ( q.y * q.y + q.z * q.z ) ) * s.x;
			m.m01 = 2f * ( q.x * q.y - q.z * q.w ) * s.y;
			m.m02 = 2f * ( q.x * q.z + q.y * q.w ) * s.z;
			m.m10 = 2f * ( q.x * q.y + q.z * q.w ) * s.x;
			m.m11 = ( 1f - 2f * ( q.x * q.x + q.z * q.z ) ) * s.y;
			m.m12 = 2f * ( q.y * q.z - q.x * q.w ) * s.z;
			m.m20 = 2f * ( q.x * q.z - q.y * q.w ) * s.x;
			m.m21 = 2f * ( q.y * q.z + q.x * q.w ) * s.y;
			m.m22 = ( 1f - 2f * ( q.x * q.x + q.y * q.y ) ) * s.z;
			m.m03 = pos.x;
			m.m13 = pos.y;
			m.m23 = pos.z;
			m.m33 = 1f;
			return m;
		}
	}
}
