/*
 * Each frame, sets a ChangeGameState on the same object to switch to either Pause or PhotoMode.
 * The choice depends on which state gameplay was entered from, and zen mode forces PhotoMode.
 */
using UnityEngine;

public class PhotoModePauseButton : MonoBehaviour 
{
	ChangeGameState changeGameState;
	/// <summary>
	/// Keeps its value outside gameplay, so the target stays fixed while paused or in photo mode.
	/// </summary>
	GameState lastPauseMode = GameState.Pause;

	void Start ()
	{
		changeGameState = GetComponent<ChangeGameState> ();
	}

	void Update ()
	{
		if (GameStateManager.currentGameState == GameState.Gameplay)
		{
			if (GameStateManager.previousGameState == GameState.PhotoMode)
				lastPauseMode = GameState.PhotoMode;

			else if (GameStateManager.previousGameState == GameState.Pause || GameStateManager.previousGameState == GameState.TitleScreen)
				lastPauseMode = GameState.Pause;

			//Zen mode bug fix
			if (Singleton<GameStateManager>.Instance.zenModeActive)
				lastPauseMode = GameState.PhotoMode;
		}

		// Runs every frame, so Start must have found a ChangeGameState.
		changeGameState.changeToState = lastPauseMode;
	}
}
