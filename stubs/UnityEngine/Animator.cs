// Stand-in for the Unity engine's Animator (the game only holds a reference to one).
namespace UnityEngine
{
	public class Animator : Behaviour
	{
	}
}
