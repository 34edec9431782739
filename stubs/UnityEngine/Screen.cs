// Stand-in for the Unity engine's Screen: the host sets width, height and orientation.
namespace UnityEngine
{
	public enum ScreenOrientation
	{
		LandscapeLeft = 3,
		LandscapeRight = 4,
		Landscape = LandscapeLeft,
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Landscape;
	}
}
