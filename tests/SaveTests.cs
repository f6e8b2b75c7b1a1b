/*
 * Tests the save path from SaveManager down to LegacySaveManager and its .alto files. Each test
 * has its own random save folder. Restart clears the scene but keeps that folder, so the new
 * SaveManager's Awake reads what the old one wrote.
 */
using System.IO;
using SerializableClasses;
using UnityEngine;
using Xunit;

public class SaveTests : SceneTest
{
	/// <summary>
	/// Re-read on every use, because a load replaces StatsManager's profile object.
	/// </summary>
	static StatProfileNew Stats {
		get {
			return Singleton<StatsManager>.Instance.statsProfile;
		}
	}

	SaveManager saveManager;

	public SaveTests ()
	{
		saveManager = Singleton<SaveManager>.Instance;
	}

	/// <summary>A new scene on the same save folder, as at the game's next start.</summary>
	void Restart ()
	{
		// Removes every GameObject, singletons included, so Singleton builds fresh ones. The
		// static GameStateManager fields are not reset here.
		ClearScene ();
		saveManager = Singleton<SaveManager>.Instance;
	}

	[Fact]
	public void CloudToggleSetsUseCloud ()
	{
		GameObject toggle = Make<GuiCloudToggle> ();
		toggle.SendMessage ("OnValueChange", true);
		Assert.True (saveManager.legacySaveManager.useCloud);
		toggle.SendMessage ("OnValueChange", false);
		Assert.False (saveManager.useCloud);
		Assert.False (saveManager.legacySaveManager.cloudAvailable);
	}

	[Fact]
	public void SaveAfterLoadComesBackAtNextStart ()
	{
		Stats.coins = 120;
		Stats.metersTravelled = 3.5f;
		Stats.tutorialComplete = true;
		// Set on GoalManager, not on the profile, so goal2Progress coming back requires the save
		// to copy goalProgress[1].
		Singleton<GoalManager>.Instance.goalProgress [1] = 7;
		// Sent only to SaveManager's object, the only one whose OnApplicationPause this test
		// needs.
		saveManager.gameObject.SendMessage ("OnApplicationPause", true);
		Restart ();

		Assert.Equal (120, Stats.coins);
		Assert.Equal (3.5f, Stats.metersTravelled);
		Assert.True (Stats.tutorialComplete);
		Assert.Equal (7, Stats.goal2Progress);
		Assert.Equal (7, Singleton<GoalManager>.Instance.goalProgress [1]);
	}

	[Fact]
	public void VideoCoinsSavedBeforeAnyRideComeBackAtNextStart ()
	{
		// The video stub always reports the video as watched, so starting from 0 coins the stats
		// should hold exactly videoReward.
		Make<WatchVideoForCoinsButton> ().SendMessage ("OnClick");
		saveManager.gameObject.SendMessage ("OnApplicationPause", true);
		Restart ();
		Assert.Equal (Singleton<ShopManager>.Instance.videoReward, Stats.coins);
	}

	[Fact]
	public void SaveBeforeAnyLoadWritesNothing ()
	{
		// A manager whose LoadProfiles was never called, so the test expects the save to refuse
		// and log the reason.
		LegacySaveManager manager = new LegacySaveManager ();
		manager.SaveProfile ();
		Assert.Equal (0, manager.CountFiles ());
		Assert.Contains ("No profiles have been loaded", manager.log);
	}

	[Fact]
	public void ResetProgressDeletesFilesAndZeroesStats ()
	{
		Stats.coins = 50;
		Stats.metersTravelled = 10;
		saveManager.gameObject.SendMessage ("OnApplicationPause", true);
		// Saving is expected to leave exactly one file in the fresh folder.
		Assert.Equal (1, saveManager.legacySaveManager.CountFiles ());

		Make<GuiResetProgressButton> ().SendMessage ("OnClick");
		Assert.Equal (0, saveManager.legacySaveManager.CountFiles ());
		Assert.Equal (0, Stats.coins);
		Assert.Equal (0, Stats.metersTravelled);
	}

	[Fact]
	public void LoadTakesOtherDevicesFilesAndDeletesEmptyOnes ()
	{
		LegacySaveManager manager = new LegacySaveManager ();
		string folder = Application.persistentDataPath;
		// Three files: an all-default profile, another device's profile, and the same data under
		// .txt. The load is expected to delete only the first, take the second into
		// otherDeviceProfiles and leave the .txt file alone.
		manager.SaveWithProtoBuf (folder, "empty_00000.alto", new StatProfile ());
		manager.SaveWithProtoBuf (folder, "other_11111.alto", new StatProfile { coins = 9, metersTravelled = 1 });
		manager.SaveWithProtoBuf (folder, "other_22222.txt", new StatProfile { coins = 9, metersTravelled = 1 });

		manager.LoadProfiles ();
		Assert.Equal (9, Assert.Single (manager.otherDeviceProfiles).coins);
		Assert.False (File.Exists (Path.Combine (folder, "empty_00000.alto")));
		Assert.True (File.Exists (Path.Combine (folder, "other_22222.txt")));
		// This device's file does not exist yet, so its profile is expected to start at 0 coins.
		Assert.Equal (0, manager.thisDeviceProfile.coins);
	}

	[Fact]
	public void DeserializeOfMissingFileIsNull ()
	{
		Assert.Null (new LegacySaveManager ().Deserialize (Path.Combine (Application.persistentDataPath, "none.alto")));
	}

	[Fact]
	public void MergedProfileRaisesNegativeItemsToZero ()
	{
		LegacySaveManager manager = new LegacySaveManager ();
		manager.thisDeviceProfile = new StatProfile { coins = -5, helmets = -1, pickaxes = -2, score = -3 };
		StatProfileNew merged = manager.GetMergedProfile ();
		// Only coins, helmets and pickaxes are raised; score keeps its -3.
		Assert.Equal (new[] { 0, 0, 0, -3 }, new[] { merged.coins, merged.helmets, merged.pickaxes, merged.score });
	}

	[Fact]
	public void FileNameIsCleanedAndHashed ()
	{
		// The pattern requires the exact prefix "a_b__", so neither '/' nor '.' survives. Five
		// uppercase hex digits and .alto must follow.
		Assert.Matches ("^a_b__[0-9A-F]{5}\\.alto$", new LegacySaveManager ().GetFileName ("a/b.", "id"));
	}
}
