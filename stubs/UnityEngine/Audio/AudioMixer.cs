// Stand-in for the Unity engine, which can't be had here: only the members that the scripts, the example and the tests call.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		private readonly Dictionary<string, float> _exposed = new Dictionary<string, float>();

		public bool SetFloat(string name, float value)
		{
			_exposed[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value)
		{
			return _exposed.TryGetValue(name, out value);
		}
	}
}
