// The start: does the engine's part for the game's scripts, and no more. It builds the scene, sends
// each line of standard input ("OBJECT MESSAGE [VALUE]") as a message, runs one frame and prints
// the game's status; at the end of input it sends the app to the background and prints the save
// manager's log.
using System;
using System.Globalization;
using System.Linq;
using SerializableClasses;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Each name given below is what the first word of an input line must match. Singletons that
/// Singleton creates later are named after their type, so a line such as "SaveManager EnableCloud
/// true" reaches them too.
/// </summary>
static class Program
{
	static void Main (string[] args)
	{
		if (args.Length > 0)
			Application.persistentDataPath = args [0];

		// Created first. Its Awake runs inside AddComponent and, when the legacy manager's
		// autoSaveLoad is set, loads the saved profiles into StatsManager and GoalManager, which
		// Singleton creates on demand.
		SaveManager saveManager = Singleton<SaveManager>.Instance;
		new GameObject ("cloud").AddComponent<UIToggle> ().gameObject.AddComponent<GuiCloudToggle> ();
		new GameObject ("slider").AddComponent<UISlider> ().gameObject.AddComponent<GuiInputSliderChange> ();
		new GameObject ("resetprogress").AddComponent<GuiResetProgressButton> ();
		new GameObject ("resettutorial").AddComponent<GuiResetTutorialButton> ();
		new GameObject ("wingsuittips").AddComponent<GuiWingsuitTipsToggle> ();
		new GameObject ("play").AddComponent<ChangeGameState> ().changeToState = GameState.Gameplay;
		new GameObject ("photo").AddComponent<ChangeGameState> ().changeToState = GameState.PhotoMode;
		// Kept so that its changeToState can be printed after each frame; the ControlTests expect
		// PhotoModePauseButton to rewrite it on Update.
		ChangeGameState pause = new GameObject ("pause").AddComponent<ChangeGameState> ();
		pause.gameObject.AddComponent<PhotoModePauseButton> ();
		new GameObject ("wingsuit").AddComponent<ToggleWingsuit> ();
		GameObject video = new GameObject ("video");
		video.AddComponent<WatchVideoForCoinsButton> ();
		// Sent once, after every object exists. The array is taken before the sends, so objects
		// created during them get no Start.
		SendToAll ("Start", null);

		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			GameObject target = Object.FindObjectsOfType<GameObject> ().FirstOrDefault (go => go.name == words [0]);
			if (target == null || words.Length < 2) {
				Console.WriteLine ("{0}: no object of the scene, or no message (OBJECT MESSAGE [VALUE])", words [0]);
				continue;
			}
			// A third word of true or false, in any case, becomes a bool. Any other third word is
			// read as an invariant-culture float, so "0.5" parses on any locale, and a non-number
			// throws FormatException.
			object value = null;
			if (words.Length > 2 && bool.TryParse (words [2], out bool flag))
				value = flag;
			else if (words.Length > 2)
				value = float.Parse (words [2], CultureInfo.InvariantCulture);

			target.SendMessage (words [1], value);
			SendToAll ("Update", null);

			// Read anew for each line, since SaveManager.Load, also run by ResetProgress, assigns
			// a new profile object.
			StatProfileNew stats = Singleton<StatsManager>.Instance.statsProfile;
			Console.WriteLine ("state {0} (was {1}), pause goes to {2}, wingsuit {3}, coins {4}, tutorial {5}, wingsuit tips {6}, cloud {7}, video button {8}",
				GameStateManager.currentGameState, GameStateManager.previousGameState, pause.changeToState,
				Singleton<Player>.Instance.wingsuitOut ? "out" : "away", stats.coins, stats.tutorialComplete ? "done" : "to do",
				stats.wingsuitTutorialComplete ? "off" : "on", saveManager.useCloud ? "on" : "off", video.activeSelf ? "shown" : "hidden");
		}

		SendToAll ("OnApplicationPause", true);
		Console.Write (saveManager.legacySaveManager.log);
	}

	static void SendToAll (string message, object value)
	{
		foreach (GameObject go in Object.FindObjectsOfType<GameObject> ())
			go.SendMessage (message, value);
	}
}
