// Stand-in for the Unity engine, which can't be had here: only the members that the scripts, the example and the tests call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		private static readonly List<GameObject> _scene = new List<GameObject>();

		private readonly List<Component> _components = new List<Component>();

		public bool activeSelf { get; private set; } = true;

		public Transform transform => GetComponent<Transform>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			lock (_scene) _scene.Add(this);
		}

		/// <summary>
		/// Adds the component and runs its Awake, as Unity does. A Transform (such as a
		/// RectTransform) replaces the one the GameObject had.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T _component = new T { gameObject = this };
			if (_component is Transform) _components.RemoveAll(c => c is Transform);
			_components.Add(_component);
			Invoke(_component, "Awake");
			return _component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)_components.Find(c => c is T);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Calls the method of that name on every component that has one.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in _components.ToArray()) Invoke(c, methodName);
		}

		/// <summary>
		/// Of several GameObjects with that name, the newest.
		/// </summary>
		public static GameObject Find(string name)
		{
			lock (_scene) return _scene.FindLast(g => g.name == name);
		}

		internal static void Remove(GameObject gameObject)
		{
			lock (_scene) _scene.Remove(gameObject);
			gameObject.destroyed = true;
			foreach (Component c in gameObject._components) c.destroyed = true;
		}

		private static void Invoke(Component component, string methodName)
		{
			component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new System.Type[0], null)?.Invoke(component, null);
		}
	}
}
