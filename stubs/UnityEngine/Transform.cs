// Stand-in for the Unity engine's Transform: the object hierarchy and its local and world placement.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's matrix chain, world position and lossyScale here multiply scales per axis, so
	/// they agree with Unity only where no ancestor pairs rotation with non-uniform scale.
	/// </summary>
	public sealed class Transform : Component
	{
		internal List<Transform> m_Children = new List<Transform>();
		internal Transform m_Parent;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		internal Transform()
		{
		}

		// Keeps the world position, rotation and scale, as Unity.
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				if( m_Parent != null ) m_Parent.m_Children.Remove( this );
				m_Parent = value;
				if( m_Parent != null ) m_Parent.m_Children.Add( this );
				position = pos;
				rotation = rot;
				localScale = Divide( scale, m_Parent != null ? m_Parent.lossyScale : Vector3.one );
				gameObject.WakeUp();
			}
		}

		internal Vector3 lossyScale
		{
			get { return m_Parent == null ? localScale : Scale( m_Parent.lossyScale, localScale ); }
		}

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.position + m_Parent.rotation * Scale( m_Parent.lossyScale, localPosition ); }
			set { localPosition = m_Parent == null ? value : Divide( Quaternion.Inverse( m_Parent.rotation ) * ( value - m_Parent.position ), m_Parent.lossyScale ); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse( m_Parent.rotation ) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler( value ); }
		}

		// Rotates by euler angles in local space.
		public void Rotate( Vector3 eulerAngles )
		{
			localRotation = localRotation * Quaternion.Euler( eulerAngles );
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		public Transform GetChild( int index )
		{
			// An index out of range throws the list's ArgumentOutOfRangeException, where Unity
			// throws its own out-of-bounds error.
			return m_Children[index];
		}

		// A direct child by name, or a path of names separated by '/'.
		public Transform FindChild( string name )
		{
			Transform found = this;
			foreach( string part in name.Split( '/' ) )
			{
				found = found.m_Children.Find( child => child.name == part );
				if( found == null ) return null;
			}
			return found;
		}

		static Vector3 Scale( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x * b.x, a.y * b.y, a.z * b.z );
		}

		static Vector3 Divide( Vector3 a, Vector3 b )
		{
			return new Vector3( b.x != 0f ? a.x / b.x : 0f, b.y != 0f ? a.y / b.y : 0f, b.z != 0f ? a.z / b.z : 0f );
		}
	}
}
