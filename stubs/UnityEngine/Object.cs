// Stand-in for the Unity engine, which can't be had here: only the members that the scripts, the example and the tests call.
using System;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Object
	{
		private string _name;

		internal bool destroyed;

		public virtual string name { get { ThrowIfDestroyed(); return _name; } set { _name = value; } }

		/// <summary>
		/// Removes a GameObject from the scene, so that GameObject.Find no longer sees it; from
		/// then on it and its components compare equal to null and can't be read.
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

		internal void ThrowIfDestroyed()
		{
			if (destroyed) throw new InvalidOperationException("The " + GetType().Name + " has been destroyed but you are still trying to access it.");
		}

		public static bool operator ==(Object a, Object b)
		{
			bool _aIsNull = a is null || a.destroyed, _bIsNull = b is null || b.destroyed;
			return _aIsNull || _bIsNull ? _aIsNull && _bIsNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
