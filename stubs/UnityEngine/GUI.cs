// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUISkin, GUIStyle, TextAnchor, GUILayout); host entries (not Unity API): GUI.Click(text) clicks the button drawn with that text, so that it returns true on the next frame's OnGUI, and GUI.DrawnTexts holds the texts the last frame's OnGUI drew, in order.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		MiddleLeft = 3,
	}

	public class GUIStyle
	{
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }

		public GUIStyle()
		{
		}

		public GUIStyle( GUIStyle other )
		{
			fontSize = other.fontSize;
			alignment = other.alignment;
		}
	}

	public class GUISkin
	{
		public GUIStyle button { get; set; } = new GUIStyle();
		public GUIStyle box { get; set; } = new GUIStyle();
	}

	public static class GUI
	{
		static List<string> s_Drawn = new List<string>();
		static List<string> s_Last = new List<string>();
		static string s_Click;
		internal static Stack<string> s_Groups = new Stack<string>();

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, Vector3.one );
		public static GUISkin skin { get; set; } = new GUISkin();

		// Host entry: clicks the button of that text drawn on the last frame; false when none was.
		public static bool Click( string text )
		{
			if( !s_Last.Contains( text ) ) return false;
			s_Click = text;
			return true;
		}

		// Host entry: the texts (labels and buttons) the last frame's OnGUI drew.
		public static IReadOnlyList<string> DrawnTexts
		{
			get { return s_Last; }
		}

		internal static void BeginFrame()
		{
			s_Drawn = new List<string>();
			s_Groups.Clear();
		}

		// The click is used up by this frame.
		internal static void EndFrame()
		{
			s_Last = s_Drawn;
			s_Click = null;
		}

		internal static void Reset()
		{
			s_Drawn = new List<string>();
			s_Last = new List<string>();
			s_Click = null;
			s_Groups.Clear();
			matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, Vector3.one );
			skin = new GUISkin();
		}

		internal static void Draw( string text )
		{
			s_Drawn.Add( text );
		}

		// True once, for the first button drawn with the clicked text.
		internal static bool Clicked( string text )
		{
			if( s_Click != text ) return false;
			s_Click = null;
			return true;
		}
	}

	public sealed class GUILayoutOption
	{
		internal string m_Name;
		internal float m_Value;

		internal GUILayoutOption( string name, float value )
		{
			m_Name = name;
			m_Value = value;
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width( float width )
		{
			return new GUILayoutOption( "Width", width );
		}

		public static GUILayoutOption Height( float height )
		{
			return new GUILayoutOption( "Height", height );
		}

		public static void BeginArea( Rect screenRect )
		{
			GUI.s_Groups.Push( "Area" );
		}

		public static void EndArea()
		{
			End( "Area" );
		}

		public static void BeginHorizontal( params GUILayoutOption[] options )
		{
			GUI.s_Groups.Push( "Horizontal" );
		}

		public static void EndHorizontal()
		{
			End( "Horizontal" );
		}

		public static void BeginVertical( params GUILayoutOption[] options )
		{
			GUI.s_Groups.Push( "Vertical" );
		}

		public static void EndVertical()
		{
			End( "Vertical" );
		}

		// Each End closes the group its Begin opened, as Unity requires.
		static void End( string group )
		{
			if( GUI.s_Groups.Count == 0 || GUI.s_Groups.Peek() != group ) throw new InvalidOperationException( "End" + group + ": Begin" + group + " must be called first." );
			GUI.s_Groups.Pop();
		}

		public static void Label( string text, params GUILayoutOption[] options )
		{
			GUI.Draw( text );
		}

		public static void Label( string text, GUIStyle style, params GUILayoutOption[] options )
		{
			GUI.Draw( text );
		}

		// True on the frame after the host clicked it.
		public static bool Button( string text, GUIStyle style, params GUILayoutOption[] options )
		{
			GUI.Draw( text );
			return GUI.Clicked( text );
		}
	}
}
