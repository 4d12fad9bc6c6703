// Stand-in for the Unity engine, which can't be had here: only the members that the scripts, the example and the tests call.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
	}
}
