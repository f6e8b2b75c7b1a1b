using UnityEngine;

/// <summary>
/// Turns the tutorial and the wingsuit tips back on or off in the game's stats.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	public void ResetToTutorial ()
	{
		Singleton<StatsManager>.Instance.statsProfile.tutorialComplete = false;
	}

	public void WingsuitTutorialToggle (bool showTips)
	{
		Singleton<StatsManager>.Instance.statsProfile.wingsuitTutorialComplete = !showTips;
	}
}
