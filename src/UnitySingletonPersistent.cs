using UnityEngine;

/// <summary>
/// A singleton component that lives across scenes.
/// </summary>
public class UnitySingletonPersistent<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T Instance {
		get {
			return Singleton<T>.Instance;
		}
	}

	protected virtual void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}
}
