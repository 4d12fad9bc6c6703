// Stand-in for the Unity engine, which can't be had here: only the members that the scripts, the example and the tests call.
namespace UnityEngine
{
	public class Component : Object
	{
		private GameObject _gameObject;

		public GameObject gameObject { get { ThrowIfDestroyed(); return _gameObject; } internal set { _gameObject = value; } }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}
}
