// Stand-in for the Unity engine's object model.
namespace UnityEngine
{
	public class Object
	{
		string m_Name;
		internal bool m_Destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		// A destroyed object reads as null, as in Unity.
		public static implicit operator bool( Object obj )
		{
			return !IsNull( obj );
		}

		public static bool operator ==( Object a, Object b )
		{
			if( IsNull( a ) || IsNull( b ) ) return IsNull( a ) && IsNull( b );
			return ReferenceEquals( a, b );
		}

		public static bool operator !=( Object a, Object b )
		{
			return !( a == b );
		}

		public override bool Equals( object other )
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		static bool IsNull( Object obj )
		{
			return ReferenceEquals( obj, null ) || obj.m_Destroyed;
		}

		// Takes effect at the end of the frame.
		public static void Destroy( Object obj )
		{
			if( obj ) EngineHost.s_DestroyQueue.Add( obj );
		}

		// A new object built by the original's prefab builder (a blank one of that name when none is registered).
		public static Object Instantiate( Object original )
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject obj = EngineHost.Build( source.m_PrefabPath ?? source.name, false );
			return component != null ? obj.GetComponent( component.GetType() ) : obj;
		}
	}
}
