// The host's tools shared by the cases: building objects as a prefab would, tapping, running frames.
using System;
using System.Threading;
using UnityEngine;

public static class Host
{
	/// <summary>A new object under parent (none: a root).</summary>
	public static GameObject Make( string name, GameObject parent = null )
	{
		GameObject obj = new GameObject( name );
		if( parent != null ) obj.transform.parent = parent.transform;
		return obj;
	}

	/// <summary>Adds a component with its serialized fields (name, value, name, value...) set before it wakes, as a prefab's are.</summary>
	public static T Add<T>( GameObject obj, params object[] fields ) where T : Component
	{
		bool active = obj.activeSelf;
		obj.SetActive( false );
		T component = obj.AddComponent<T>();
		for( int i = 0; i + 1 < fields.Length; i += 2 ) EngineHost.SetField( component, (string)fields[i], fields[i + 1] );
		obj.SetActive( active );
		return component;
	}

	/// <summary>What Resources.Load(name) builds: a root object of that name, filled by build, woken once complete.</summary>
	public static void Prefab( string name, Action<GameObject> build )
	{
		EngineHost.RegisterPrefab( name, () =>
		{
			GameObject root = new GameObject( name );
			root.SetActive( false );
			build( root );
			root.SetActive( true );
			return root;
		} );
	}

	/// <summary>A tap on the tapped object: the UI sends method to target unless the object is hidden or its collider is off.</summary>
	public static bool Tap( GameObject tapped, GameObject target, string method )
	{
		Collider collider = tapped.GetComponent<Collider>();
		if( !tapped.activeInHierarchy || ( collider != null && !collider.enabled ) ) return false;
		target.SendMessage( method );
		return true;
	}

	/// <summary>Runs frames of dt game time until done holds or seconds have passed; network answers arrive in real time.</summary>
	public static void Run( float seconds, Func<bool> done = null, float dt = 0.1f )
	{
		for( float t = 0f; t < seconds - 1e-4f && ( done == null || !done() ); t += dt )
		{
			Thread.Sleep( 5 );
			EngineHost.RunFrame( dt );
		}
	}

	/// <summary>"on" or "off" for an object's visibility.</summary>
	public static string OnOff( GameObject obj )
	{
		return obj != null && obj.activeInHierarchy ? "on" : "off";
	}
}
