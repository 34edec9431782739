// Stand-in for the Unity engine's player loop: the host entry (not Unity API) that runs frames, registers prefabs and sets serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static List<Object> s_DestroyQueue = new List<Object>();
		internal static Dictionary<string, Func<GameObject>> s_Prefabs = new Dictionary<string, Func<GameObject>>();
		internal static Dictionary<string, GameObject> s_Assets = new Dictionary<string, GameObject>();
		internal static int s_AssetDepth;
		internal static int s_Frame;
		internal static double s_Time;
		internal static bool s_Quit;
		static Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

		// Advances Time by deltaTime and runs one frame: Start (first frame only), Update, coroutines, animations, OnGUI,
		// for the live, active, enabled MonoBehaviours that existed when the frame began; then the Destroy calls take effect.
		public static void RunFrame( float deltaTime )
		{
			if( s_Quit ) return;
			s_Frame++;
			s_Time += deltaTime;
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach( GameObject obj in s_Objects )
			{
				foreach( Component component in obj.m_Components )
				{
					if( component is MonoBehaviour ) behaviours.Add( (MonoBehaviour)component );
				}
			}
			foreach( MonoBehaviour behaviour in behaviours )
			{
				if( Runs( behaviour ) && !behaviour.m_Started )
				{
					behaviour.m_Started = true;
					IEnumerator routine = Call( behaviour, "Start" ) as IEnumerator;
					if( routine != null ) behaviour.StartCoroutine( routine );
				}
			}
			foreach( MonoBehaviour behaviour in behaviours )
			{
				if( behaviour.m_Started && Runs( behaviour ) ) Call( behaviour, "Update" );
			}
			foreach( Coroutine coroutine in s_Coroutines.ToArray() )
			{
				// a coroutine stops with its object, as Unity
				if( !coroutine.m_Owner || !coroutine.m_Owner.gameObject.activeInHierarchy ) coroutine.m_Done = true;
				else if( !coroutine.m_Done && coroutine.m_StartFrame < s_Frame && coroutine.Ready() ) coroutine.Step();
			}
			s_Coroutines.RemoveAll( coroutine => coroutine.m_Done );
			Animation.AdvanceAll( deltaTime );
			GUI.BeginFrame();
			foreach( MonoBehaviour behaviour in behaviours )
			{
				if( behaviour.m_Started && Runs( behaviour ) ) Call( behaviour, "OnGUI" );
			}
			GUI.EndFrame();
			while( s_DestroyQueue.Count > 0 )
			{
				Object[] queue = s_DestroyQueue.ToArray();
				s_DestroyQueue.Clear();
				foreach( Object obj in queue ) DestroyNow( obj );
			}
		}

		// Forgets all objects (they read as destroyed, so singletons are made anew), prefabs, time, touches, the GUI and a quit.
		public static void Reset()
		{
			foreach( GameObject obj in s_Objects )
			{
				obj.m_Destroyed = true;
				foreach( Component component in obj.m_Components ) component.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_Coroutines.Clear();
			s_DestroyQueue.Clear();
			s_Prefabs.Clear();
			s_Assets.Clear();
			s_AssetDepth = 0;
			s_Frame = 0;
			s_Time = 0;
			Time.deltaTime = 0f;
			Input.SetTouches();
			Input.SetMouseButtonDown( false );
			GUI.Reset();
			s_Quit = false;
		}

		// True once Application.Quit was called: frames no longer run, the host's loop ends.
		public static bool HasQuit
		{
			get { return s_Quit; }
		}

		// Sets a (private, [SerializeField]) field by name, searching base classes, as Unity's serializer would.
		public static void SetField( object target, string fieldName, object value )
		{
			for( Type type = target.GetType(); type != null; type = type.BaseType )
			{
				FieldInfo field = type.GetField( fieldName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
				// Unity's serializer sets public fields and private ones marked [SerializeField] only
				if( field != null && ( field.IsPublic || field.IsDefined( typeof( SerializeField ), false ) ) )
				{
					field.SetValue( target, value );
					return;
				}
			}
			throw new MissingFieldException( target.GetType().Name, fieldName );
		}

		// What Resources.Load(path) and Instantiate build for that path.
		public static void RegisterPrefab( string path, Func<GameObject> build )
		{
			s_Prefabs[path] = build;
			s_Assets.Remove( path );
		}

		// Builds the prefab of that path, or a blank object of its name; an asset stays out of the scene and does not wake.
		internal static GameObject Build( string path, bool asset )
		{
			Func<GameObject> build;
			if( asset ) s_AssetDepth++;
			try
			{
				GameObject obj = s_Prefabs.TryGetValue( path, out build ) ? build() : new GameObject( path.Substring( path.LastIndexOf( '/' ) + 1 ) );
				obj.m_PrefabPath = path;
				return obj;
			}
			finally
			{
				if( asset ) s_AssetDepth--;
			}
		}

		static bool Runs( MonoBehaviour behaviour )
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static object Call( MonoBehaviour behaviour, string methodName )
		{
			MethodInfo method = FindMethod( behaviour.GetType(), methodName, 0 );
			return method != null ? Invoke( method, behaviour, null ) : null;
		}

		// The most derived instance method of that name with that many parameters (-1: none or one), of any access.
		internal static MethodInfo FindMethod( Type type, string methodName, int parameterCount )
		{
			MethodInfo found;
			if( s_Methods.TryGetValue( ( type, methodName, parameterCount ), out found ) ) return found;
			for( Type t = type; t != null && found == null; t = t.BaseType )
			{
				foreach( MethodInfo method in t.GetMethods( BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ) )
				{
					int count = method.GetParameters().Length;
					if( method.Name == methodName && ( parameterCount < 0 ? count <= 1 : count == parameterCount ) )
					{
						found = method;
						break;
					}
				}
			}
			s_Methods[( type, methodName, parameterCount )] = found;
			return found;
		}

		internal static object Invoke( MethodInfo method, object target, object[] args )
		{
			return method.Invoke( target, BindingFlags.DoNotWrapExceptions, null, args, null );
		}

		// Removes the object (with its children) or the component, running OnDestroy of what had woken.
		static void DestroyNow( Object obj )
		{
			if( !obj ) return;
			GameObject gameObject = obj as GameObject;
			if( gameObject == null )
			{
				Component component = (Component)obj;
				if( component is MonoBehaviour && ( (MonoBehaviour)component ).m_Awoken ) Call( (MonoBehaviour)component, "OnDestroy" );
				component.gameObject.m_Components.Remove( component );
				component.m_Destroyed = true;
				return;
			}
			foreach( Transform child in gameObject.transform.m_Children.ToArray() ) DestroyNow( child.gameObject );
			foreach( Component component in gameObject.m_Components.ToArray() )
			{
				if( component is MonoBehaviour && ( (MonoBehaviour)component ).m_Awoken ) Call( (MonoBehaviour)component, "OnDestroy" );
				component.m_Destroyed = true;
			}
			Transform parent = gameObject.transform.m_Parent;
			if( parent != null ) parent.m_Children.Remove( gameObject.transform );
			s_Objects.Remove( gameObject );
			gameObject.m_Destroyed = true;
		}
	}
}
