using System.Collections.Generic;

/// <summary>
/// Keeps the widgets that are on screen, so that session state can be pushed into them.
/// </summary>
public static class WidgetEngine
{
	static List<object> s_Widgets = new List<object>();

	public static void AddWidget( object widget )
	{
		if ( !s_Widgets.Contains( widget ) )s_Widgets.Add( widget );
	}

	public static void RemoveWidget( object widget )
	{
		s_Widgets.Remove( widget );
	}

	/// <summary>The registered widget of that type, or null when none is on screen.</summary>
	public static T GetWidget<T>() where T : class
	{
		foreach ( object widget in s_Widgets )
		{
			T found = widget as T;
			if ( found != null )return found;
		}
		return null;
	}
}
