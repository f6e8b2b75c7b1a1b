using UnityEngine;

/// <summary>
/// Loads the saved profiles into the game's stats at start, saves them when the app goes to the
/// background, and keeps the cloud setting.
/// </summary>
public class SaveManager : MonoBehaviour
{
	public bool useCloud;
	public LegacySaveManager legacySaveManager;

	void Awake ()
	{
		legacySaveManager = new LegacySaveManager ();
		if (legacySaveManager.autoSaveLoad)
			Load ();
	}

	void Load ()
	{
		legacySaveManager.LoadProfiles ();
		Singleton<StatsManager>.Instance.statsProfile = legacySaveManager.GetMergedProfile ();
		Singleton<GoalManager>.Instance.LoadProgressFromStatProfile ();
	}

	void OnApplicationPause (bool paused)
	{
		if (paused && legacySaveManager.autoSaveLoad)
			legacySaveManager.SaveProfile ();
	}

	public void EnableCloud (bool enable)
	{
		useCloud = enable;
	}

	public void ResetProgress ()
	{
		legacySaveManager.DeleteFiles (true);
		legacySaveManager.ClearProfiles ();
		Load ();
	}
}
