/*
 * Copies the three goal counters between goalProgress and the live StatProfileNew, with index 0 to
 * goal1 through index 2 to goal3. SaveManager.Load calls the load after it replaces the profile.
 */
using UnityEngine;
using SerializableClasses;

/// <summary>
/// Keeps the three current goals' progress while the game runs.
/// </summary>
public class GoalManager : MonoBehaviour
{
	public int[] goalProgress = new int[3];

	public void SaveProgressToStatProfile ()
	{
		StatProfileNew stats = Singleton<StatsManager>.Instance.statsProfile;
		stats.goal1Progress = goalProgress [0];
		stats.goal2Progress = goalProgress [1];
		stats.goal3Progress = goalProgress [2];
	}

	public void LoadProgressFromStatProfile ()
	{
		StatProfileNew stats = Singleton<StatsManager>.Instance.statsProfile;
		// A new array, so goalProgress always has exactly three entries afterwards.
		goalProgress = new[] { stats.goal1Progress, stats.goal2Progress, stats.goal3Progress };
	}
}
