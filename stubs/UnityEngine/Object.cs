// Stand-in for the Unity engine, which can't be had here: only the members that the scripts, the example and the tests call.
using System;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Removes a GameObject from the scene, so that GameObject.Find no longer sees it.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject.Remove(obj as GameObject);
		}

		/// <summary>
		/// Destroys the object once t seconds have passed.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			Task.Delay(TimeSpan.FromSeconds(t)).ContinueWith(_ => Destroy(obj));
		}
	}
}
