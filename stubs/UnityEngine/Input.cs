// Stand-in for the Unity engine's Input (touches): the host sets the fingers down with Input.SetTouches, EngineHost.Reset lifts them.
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
	}
}
