using UnityEngine;

/// <summary>
/// A click changes the game state to changeToState.
/// </summary>
public class ChangeGameState : MonoBehaviour
{
	public GameState changeToState;

	void OnClick ()
	{
		Singleton<GameStateManager>.Instance.ChangeState (changeToState);
	}
}
