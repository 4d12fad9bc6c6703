// Stand-in for the Unity engine, which can't be had here: only the members that the scripts, the example and the tests call.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>
		/// Seconds of sound.
		/// </summary>
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}
}
