using UnityEngine;

/// <summary>
/// Gives the scene's one T, creating it on a new GameObject named after the type when the scene
/// has none.
/// </summary>
public static class Singleton<T> where T : MonoBehaviour
{
	public static T Instance {
		get {
			T instance = Object.FindObjectOfType<T> ();
			if (instance == null)
				instance = new GameObject (typeof (T).Name).AddComponent<T> ();
			return instance;
		}
	}
}
