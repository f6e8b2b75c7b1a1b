/*
 * Drives the menu components by sending OnClick, OnPress, OnValueChange, Start and Update by hand,
 * as NGUI and the engine would. Each test begins on SceneTest's empty scene at the title screen.
 */
using UnityEngine;
using Xunit;

public class ControlTests : SceneTest
{
	[Fact]
	public void ResetTutorialButtonStartsTheTutorialAgain ()
	{
		// Set first, so the assertion shows the click cleared the flag rather than its default
		// false.
		Singleton<StatsManager>.Instance.statsProfile.tutorialComplete = true;
		Make<GuiResetTutorialButton> ().SendMessage ("OnClick");
		Assert.False (Singleton<StatsManager>.Instance.statsProfile.tutorialComplete);
	}

	[Fact]
	public void WingsuitTipsToggleSetsTheTipsTutorial ()
	{
		GameObject toggle = Make<GuiWingsuitTipsToggle> ();
		// false hides the tips, which marks the wingsuit tutorial complete.
		toggle.SendMessage ("OnValueChange", false);
		Assert.True (Singleton<StatsManager>.Instance.statsProfile.wingsuitTutorialComplete);
		toggle.SendMessage ("OnValueChange", true);
		Assert.False (Singleton<StatsManager>.Instance.statsProfile.wingsuitTutorialComplete);
	}

	[Fact]
	public void PauseButtonTargetFollowsHowGameplayWasEntered ()
	{
		GameObject button = Make<ChangeGameState> ();
		button.AddComponent<PhotoModePauseButton> ();
		button.SendMessage ("Start");
		ChangeGameState change = button.GetComponent<ChangeGameState> ();

		// After these two calls, current is Gameplay and previous is PhotoMode, so gameplay was
		// entered from photo mode.
		Singleton<GameStateManager>.Instance.ChangeState (GameState.PhotoMode);
		Singleton<GameStateManager>.Instance.ChangeState (GameState.Gameplay);
		button.SendMessage ("Update");
		Assert.Equal (GameState.PhotoMode, change.changeToState);

		// The click moves to PhotoMode; the target must stay PhotoMode on the next Update.
		button.SendMessage ("OnClick");
		Assert.Equal (GameState.PhotoMode, GameStateManager.currentGameState);
		button.SendMessage ("Update");
		Assert.Equal (GameState.PhotoMode, change.changeToState);

		// The statics are set directly to fake gameplay entered from Pause, without a ChangeState
		// call.
		GameStateManager.previousGameState = GameState.Pause;
		GameStateManager.currentGameState = GameState.Gameplay;
		button.SendMessage ("Update");
		Assert.Equal (GameState.Pause, change.changeToState);

		// With zen mode on, the target is expected to be PhotoMode whatever the previous state
		// was.
		Singleton<GameStateManager>.Instance.zenModeActive = true;
		button.SendMessage ("Update");
		Assert.Equal (GameState.PhotoMode, change.changeToState);
	}

	[Fact]
	public void WingsuitButtonTogglesOnPressDuringGameplayOnly ()
	{
		GameObject button = Make<ToggleWingsuit> ();
		// Still at the title screen, so the press must not take the wingsuit out.
		button.SendMessage ("OnPress", true);
		Assert.False (Singleton<Player>.Instance.wingsuitOut);

		GameStateManager.currentGameState = GameState.Gameplay;
		button.SendMessage ("OnPress", true);
		Assert.True (Singleton<Player>.Instance.wingsuitOut);
		// A release (false) must not toggle the wingsuit back.
		button.SendMessage ("OnPress", false);
		Assert.True (Singleton<Player>.Instance.wingsuitOut);
	}
}
