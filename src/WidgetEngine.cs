using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the widgets that are on screen, so that session state can be pushed into them.
/// </summary>
public static class WidgetEngine
{
	static List<MonoBehaviour> m_Widgets = new List<MonoBehaviour>();

	public static void AddWidget( MonoBehaviour widget )
	{
		if ( !m_Widgets.Contains( widget ) )m_Widgets.Add( widget );
	}

	public static void RemoveWidget( MonoBehaviour widget )
	{
		m_Widgets.Remove( widget );
	}

	/// <summary>The registered widget of that type, or null when none is on screen.</summary>
	public static T GetWidget<T>() where T : class
	{
		foreach ( MonoBehaviour widget in m_Widgets )
		{
			// a widget whose object is gone no longer counts
			T found = widget as T;
			if ( found != null && widget )return found;
		}
		return null;
	}
}
