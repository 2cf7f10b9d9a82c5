using UnityEngine;

namespace Cross {

	/// <summary>
	/// The scene's T, or a new GameObject with a T added when the scene has none.
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

		private static T instance;

		public static T Instance {
			get {
				if (instance == null) {
					instance = FindObjectOfType<T> ();
				}
				if (instance == null) {
					instance = new GameObject (typeof(T).Name).AddComponent<T> ();
				}
				return instance;
			}
		}
	}
}
