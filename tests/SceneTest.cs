using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, the title screen and an empty save folder of its own.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		ClearScene ();
		GameStateManager.currentGameState = GameStateManager.previousGameState = GameState.TitleScreen;
		Application.persistentDataPath = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
	}

	protected static void ClearScene ()
	{
		foreach (GameObject go in Object.FindObjectsOfType<GameObject> ())
			Object.Destroy (go);
	}

	protected static GameObject Make<T> () where T : Component
	{
		GameObject go = new GameObject (typeof (T).Name);
		go.AddComponent<T> ();
		return go;
	}
}
