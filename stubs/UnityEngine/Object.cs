// Stand-in for the Unity engine's object model.
namespace UnityEngine
{
	public class Object
	{
		public string name;
	}
}
