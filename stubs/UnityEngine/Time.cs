// Stand-in for the Unity engine, which can't be had here: only the members that the scripts, the example and the tests call.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// One frame at 60 frames a second.
		/// </summary>
		public static float deltaTime => 1f / 60f;
	}
}
