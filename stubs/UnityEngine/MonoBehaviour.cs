// Stand-in for the Unity engine, which can't be had here: only the members that the scripts, the example and the tests call.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine through at once; each yield stands for one frame of Time.deltaTime.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) { }
		}
	}
}
