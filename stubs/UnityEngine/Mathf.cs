// Stand-in for the Unity engine's Mathf.
namespace UnityEngine
{
	public static class Mathf
	{
		public static float Sin( float f ) { return (float)System.Math.Sin( f ); }
		public static float Cos( float f ) { return (float)System.Math.Cos( f ); }
		public static float Sqrt( float f ) { return (float)System.Math.Sqrt( f ); }
		public static float Min( float a, float b ) { return a < b ? a : b; }
		/// <summary>
		/// Max takes only ints here, unlike Unity's, which also takes floats.
		/// </summary>
		public static int Max( int a, int b ) { return a > b ? a : b; }
		public static float Floor( float f ) { return (float)System.Math.Floor( f ); }
		public static int FloorToInt( float f ) { return (int)System.Math.Floor( f ); }
	}
}
