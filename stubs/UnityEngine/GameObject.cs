// Stand-in for the Unity engine's GameObject.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;
		internal string m_PrefabPath;
		Transform m_Transform;

		public int layer;

		public GameObject( string name )
		{
			this.name = name;
			m_IsAsset = EngineHost.s_AssetDepth > 0;
			if( !m_IsAsset ) EngineHost.s_Objects.Add( this );
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add( m_Transform );
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && ( m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy ); }
		}

		// Activating runs Awake of the components that never woke.
		public void SetActive( bool value )
		{
			// Only Awake runs here, unlike Unity, which also calls OnEnable on enabled behaviours
			// when the object becomes active in the hierarchy and OnDisable when it stops being
			// active.
			m_ActiveSelf = value;
			WakeUp();
		}

		internal void WakeUp()
		{
			if( !activeInHierarchy || m_IsAsset ) return;
			foreach( Component component in m_Components.ToArray() )
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if( behaviour != null && !behaviour.m_Awoken )
				{
					behaviour.m_Awoken = true;
					EngineHost.Call( behaviour, "Awake" );
				}
			}
			foreach( Transform child in m_Transform.m_Children.ToArray() )
			{
				child.gameObject.WakeUp();
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent( typeof( T ) );
		}

		public Component AddComponent( Type type )
		{
			foreach( RequireComponent require in type.GetCustomAttributes( typeof( RequireComponent ), true ) )
			{
				if( GetComponent( require.m_Type ) == null ) AddComponent( require.m_Type );
			}
			Component component = (Component)Activator.CreateInstance( type, true );
			component.m_GameObject = this;
			m_Components.Add( component );
			WakeUp();
			return component;
		}

		public T GetComponent<T>()
		{
			foreach( Component component in m_Components )
			{
				if( component is T ) return (T)(object)component;
			}
			return default( T );
		}

		public Component GetComponent( Type type )
		{
			foreach( Component component in m_Components )
			{
				if( type.IsInstanceOfType( component ) ) return component;
			}
			return null;
		}

		// Depth first over active objects only, as Unity.
		public T GetComponentInChildren<T>()
		{
			if( !activeInHierarchy ) return default( T );
			T found = GetComponent<T>();
			if( found != null ) return found;
			foreach( Transform child in m_Transform.m_Children )
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if( found != null ) return found;
			}
			return default( T );
		}

		public void SendMessage( string methodName )
		{
			SendMessage( methodName, null, SendMessageOptions.RequireReceiver );
		}

		public void SendMessage( string methodName, object value )
		{
			SendMessage( methodName, value, SendMessageOptions.RequireReceiver );
		}

		// Calls the named method on every MonoBehaviour of this object.
		public void SendMessage( string methodName, object value, SendMessageOptions options )
		{
			bool received = false;
			if( activeInHierarchy )
			{
				foreach( Component component in m_Components.ToArray() )
				{
					MethodInfo method = component is MonoBehaviour ? EngineHost.FindMethod( component.GetType(), methodName, -1 ) : null;
					if( method != null )
					{
						EngineHost.Invoke( method, component, method.GetParameters().Length == 1 ? new object[] { value } : null );
						received = true;
					}
				}
			}
			if( !received && options == SendMessageOptions.RequireReceiver )
			{
				Debug.LogError( "SendMessage " + methodName + " has no receiver!" );
			}
		}
	}
}
