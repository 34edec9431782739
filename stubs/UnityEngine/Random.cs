// Stand-in for the Unity engine's Random.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Random = new System.Random();

		// min inclusive, max exclusive, as Unity's int overload
		public static int Range( int min, int max )
		{
			return max <= min ? min : s_Random.Next( min, max );
		}
	}
}
