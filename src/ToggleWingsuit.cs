/*
 * On press-down only, toggles the player's wingsuit, and only while the game is in Gameplay.
 */
using UnityEngine;

public class ToggleWingsuit : MonoBehaviour 
{
	void OnPress (bool pressed)
	{
		if (pressed == true)
		{
			if (GameStateManager.currentGameState == GameState.Gameplay) 
				Singleton<Player>.Instance.ToggleWingsuit ();
		}
	}
}
