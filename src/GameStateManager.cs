using UnityEngine;

/// <summary>
/// Keeps the game's state and the one before it.
/// </summary>
public class GameStateManager : MonoBehaviour
{
	public static GameState currentGameState = GameState.TitleScreen;
	public static GameState previousGameState = GameState.TitleScreen;
	public bool zenModeActive;

	public void ChangeState (GameState newState)
	{
		previousGameState = currentGameState;
		currentGameState = newState;
	}
}
