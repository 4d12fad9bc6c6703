// Stand-in for the Unity engine, which can't be had here: only the members that the scripts, the example and the tests call.
namespace UnityEngine
{
	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}
}
