// Stand-in for the Unity engine's Input (touches, mouse button): the host sets them with Input.SetTouches and Input.SetMouseButtonDown, EngineHost.Reset lifts them.
namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		static Touch[] s_Touches = new Touch[0];

		// Host entry (not Unity API): the screen positions of the fingers now down, in order.
		public static void SetTouches( params Vector2[] positions )
		{
			s_Touches = new Touch[positions.Length];
			for( int i = 0; i < positions.Length; i++ ) s_Touches[i].position = positions[i];
		}

		public static int touchCount
		{
			get { return s_Touches.Length; }
		}

		public static Touch GetTouch( int index )
		{
			return s_Touches[index];
		}

		static int s_MouseDownFrame = -1;

		// Host entry (not Unity API): the left mouse button goes down in the next frame run (false: it does not).
		public static void SetMouseButtonDown( bool down = true )
		{
			s_MouseDownFrame = down ? EngineHost.s_Frame + 1 : -1;
		}

		// Whether the button went down this frame (only the left one, 0, is set by the host).
		public static bool GetMouseButtonDown( int button )
		{
			return button == 0 && s_MouseDownFrame == EngineHost.s_Frame;
		}
	}
}
