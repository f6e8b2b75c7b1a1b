/*
 * Stores the player's stat profile as protobuf files in Unity's persistent data folder, with one
 * file per device whose name comes from the device name and a short hash of its ID. LoadProfiles
 * reads this device's file into thisDeviceProfile and every other matching file into
 * otherDeviceProfiles. Only after that does SaveProfile write anything, so a fresh empty profile
 * never overwrites real progress. Saving copies live values from the stats singleton into the same
 * thisDeviceProfile instance and serializes it, while GetMergedProfile converts that instance to
 * the newer profile type. Every step appends progress text to a shared log buffer.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using SerializableClasses;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Holds loaded profiles and a diagnostic log as instance state, so loading, saving and merging
/// must be called on the same instance.
/// </summary>
public class LegacySaveManager {

	// =============================== Vars ===============================
	[NonSerialized]
	public bool init = false;

	/// <summary>
	/// Set by LoadProfiles and cleared by ClearProfiles; SaveProfile refuses to write while it is
	/// false.
	/// </summary>
	[NonSerialized]
	public bool profilesHaveBeenLoaded = false;

	public string icloud_unavailable_title;
	public string icloud_unavailable_string;
	public string icloud_unavailable_ok;

	/// <summary>
	/// Used both to build this device's file name and to filter the folder when loading, so
	/// changing it hides files already saved under the old extension.
	/// </summary>
	public string protoBufFileExtention = ".alto";
	/// <summary>
	/// Replaced wholesale by LoadProfiles, then refilled in place by GetActiveProfile, so outside
	/// references to it can go stale after a load.
	/// </summary>
	public StatProfile thisDeviceProfile = new StatProfile ();
	public List<StatProfile> otherDeviceProfiles = new List<StatProfile> ();
	/// <summary>
	/// Set once in the constructor; this is the bare file name, not a full path.
	/// </summary>
	private string _thisDeviceFileName;
	public bool autoSaveLoad = true;
	/// <summary>
	/// Delegates to the SaveManager singleton, so reading it requires that singleton to exist.
	/// </summary>
	public bool useCloud {
		get {
			return Singleton<SaveManager>.Instance.useCloud;
		}
	}

	/// <summary>
	/// Always reports false in this class.
	/// </summary>
	public bool cloudAvailable {
		get {
			return false;
		}
	}

	/// <summary>
	/// Always reports zero in this class.
	/// </summary>
	private int filesDownloading {
		get {
			return 0;
		}
	}

	public string thisDeviceFileName {
		get {
			return _thisDeviceFileName;
		}
	}

	// =============================== Serializer ===============================
	private MySerializer protoSerializer = new MySerializer ();

	// =============================== Log ===============================
	public StringBuilder _log = new StringBuilder ();
	/// <summary>
	/// The setter appends rather than replaces, so every "log = ..." in this class adds text, and
	/// the getter returns the whole history. Nothing in this class clears it.
	/// </summary>
	public string log {
		get {
			return _log.ToString ();
		}
		set {
			_log.Append (value);
		}
	}


	private SaveManager newManager;


	// =============================== Init ===============================
	public LegacySaveManager() {
		// Fixes the file name for the lifetime of the instance, so this device's profile always
		// maps to the same file.
		_thisDeviceFileName = GetFileName (SystemInfo.deviceName, SystemInfo.deviceUniqueIdentifier);
		CreateEventListeners (true);
	}


	// =============================== Manual Save ===============================
	public void SaveProfile() {
		// Each of these assignments appends to the log through the log setter.
		log = "========================\n";
		log = "Saving Profile\n\n";

		// Without this guard, saving before a load would serialize a default profile over the
		// existing file.
		if (!profilesHaveBeenLoaded) {
			log = "No profiles have been loaded! Push aborted to prevent data loss \n\n";
			return;
		}

		string fileName = thisDeviceFileName;

		// Gathers current stats first, then writes them to this device's file in local storage.
		SerializeAndSave (GetActiveProfile (), fileName);

		log = "\nSave Complete\n========================\n\n";
	}

	/** Get the current stats **/
	public StatProfile GetActiveProfile() {

		// Runs before any field is copied, so the goal fields read below come after the goal
		// manager has saved its progress.
		Singleton<GoalManager>.Instance.SaveProgressToStatProfile ();

		// Uses local clock time, not UTC.
		thisDeviceProfile.timeStamp = DateTime.Now;
		
		Debug.Log("[LegacySaveManager] WARNING - AVOIDING USE OF SYSTEM INFO ON ANDROID 1");

		// Copies each field from the stats singleton one by one. A field added to StatProfile must
		// also be added here or it will not be saved.
		thisDeviceProfile.coins = Singleton<StatsManager>.Instance.statsProfile.coins;
		thisDeviceProfile.wingsuit = Singleton<StatsManager>.Instance.statsProfile.wingsuit;
		thisDeviceProfile.coinDoubler = Singleton<StatsManager>.Instance.statsProfile.coinDoubler;
		thisDeviceProfile.llamaHorn = Singleton<StatsManager>.Instance.statsProfile.llamaHorn;
		thisDeviceProfile.helmets = Singleton<StatsManager>.Instance.statsProfile.helmets;
		thisDeviceProfile.pickaxes = Singleton<StatsManager>.Instance.statsProfile.pickaxes;
		thisDeviceProfile.magnetTimerLevel = Singleton<StatsManager>.Instance.statsProfile.magnetTimerLevel;
		thisDeviceProfile.hoverTimerLevel = Singleton<StatsManager>.Instance.statsProfile.hoverTimerLevel;
	thisDeviceProfile.wingsuitLevel = Singleton<StatsManager>.Instance.statsProfile.wingsuitLevel;
		thisDeviceProfile.llamaStampedeLevel = Singleton<StatsManager>.Instance.statsProfile.llamaStampedeLevel;
		thisDeviceProfile.score = Singleton<StatsManager>.Instance.statsProfile.score;
		thisDeviceProfile.bestTotalScore = Singleton<StatsManager>.Instance.statsProfile.bestTotalScore;
		thisDeviceProfile.bestChainScore = Singleton<StatsManager>.Instance.statsProfile.bestChainScore;
		thisDeviceProfile.bestChainMultiplier = Singleton<StatsManager>.Instance.statsProfile.bestChainMultiplier;
		thisDeviceProfile.bestDistance = Singleton<StatsManager>.Instance.statsProfile.bestDistance;

		thisDeviceProfile.goalListType = Singleton<StatsManager>.Instance.statsProfile.goalListType;
		thisDeviceProfile.currentGoalLevel = Singleton<StatsManager>.Instance.statsProfile.currentGoalLevel;
		thisDeviceProfile.goal1Progress = Singleton<StatsManager>.Instance.statsProfile.goal1Progress;
		thisDeviceProfile.goal2Progress = Singleton<StatsManager>.Instance.statsProfile.goal2Progress;
		thisDeviceProfile.goal3Progress = Singleton<StatsManager>.Instance.statsProfile.goal3Progress;

		thisDeviceProfile.useGameCenter = Singleton<StatsManager>.Instance.statsProfile.useGameCenter;
		thisDeviceProfile.tutorialComplete = Singleton<StatsManager>.Instance.statsProfile.tutorialComplete;
		thisDeviceProfile.wingsuitTutorialComplete = Singleton<StatsManager>.Instance.statsProfile.wingsuitTutorialComplete;
		thisDeviceProfile.totalPlayTime = Singleton<StatsManager>.Instance.statsProfile.totalPlayTime;
		
		thisDeviceProfile.llamasSaved = Singleton<StatsManager>.Instance.statsProfile.llamasSaved;
		thisDeviceProfile.birdsSpooked = Singleton<StatsManager>.Instance.statsProfile.birdsSpooked;
		thisDeviceProfile.chasmsJumped = Singleton<StatsManager>.Instance.statsProfile.chasmsJumped;
		thisDeviceProfile.metersTravelled = Singleton<StatsManager>.Instance.statsProfile.metersTravelled;
		thisDeviceProfile.metersDecended = Singleton<StatsManager>.Instance.statsProfile.metersDecended;
		thisDeviceProfile.flipsLanded = Singleton<StatsManager>.Instance.statsProfile.flipsLanded;
		thisDeviceProfile.mostFlipsWithoutCrashing = Singleton<StatsManager>.Instance.statsProfile.mostFlipsWithoutCrashing;
		thisDeviceProfile.mostFlipsInOneJump = Singleton<StatsManager>.Instance.statsProfile.mostFlipsInOneJump;
		thisDeviceProfile.highestBoostLevel = Singleton<StatsManager>.Instance.statsProfile.highestBoostLevel;
		thisDeviceProfile.highestSpeed = Singleton<StatsManager>.Instance.statsProfile.highestSpeed;
		thisDeviceProfile.highestJump = Singleton<StatsManager>.Instance.statsProfile.highestJump;
		thisDeviceProfile.furthestJump = Singleton<StatsManager>.Instance.statsProfile.furthestJump;
		thisDeviceProfile.badLandings = Singleton<StatsManager>.Instance.statsProfile.badLandings;
		thisDeviceProfile.eldersWoken = Singleton<StatsManager>.Instance.statsProfile.eldersWoken;
		thisDeviceProfile.eldersEscaped = Singleton<StatsManager>.Instance.statsProfile.eldersEscaped;
		thisDeviceProfile.eldersEscapedWithSpeed = Singleton<StatsManager>.Instance.statsProfile.eldersEscapedWithSpeed;
		thisDeviceProfile.timesJumped = Singleton<StatsManager>.Instance.statsProfile.timesJumped;
		thisDeviceProfile.rocksJumped = Singleton<StatsManager>.Instance.statsProfile.rocksJumped;
		thisDeviceProfile.rocksSmashed = Singleton<StatsManager>.Instance.statsProfile.rocksSmashed;
		thisDeviceProfile.rocksHit = Singleton<StatsManager>.Instance.statsProfile.rocksHit;
		thisDeviceProfile.rocksBounced = Singleton<StatsManager>.Instance.statsProfile.rocksBounced;
		thisDeviceProfile.rocksHoveredOver = Singleton<StatsManager>.Instance.statsProfile.rocksHoveredOver;
		thisDeviceProfile.firepitsJumped = Singleton<StatsManager>.Instance.statsProfile.firepitsJumped;
		thisDeviceProfile.firepitsSmashed = Singleton<StatsManager>.Instance.statsProfile.firepitsSmashed;
		thisDeviceProfile.firepitsHit = Singleton<StatsManager>.Instance.statsProfile.firepitsHit;
		thisDeviceProfile.firepitsBounced = Singleton<StatsManager>.Instance.statsProfile.firepitsBounced;
		thisDeviceProfile.firepitsHoveredOver = Singleton<StatsManager>.Instance.statsProfile.firepitsHoveredOver;
		thisDeviceProfile.zoneCount = Singleton<StatsManager>.Instance.statsProfile.zoneCount;
		thisDeviceProfile.weatherCount = Singleton<StatsManager>.Instance.statsProfile.weatherCount;
		thisDeviceProfile.dayCount = Singleton<StatsManager>.Instance.statsProfile.dayCount;
		thisDeviceProfile.powerupsCollected = Singleton<StatsManager>.Instance.statsProfile.powerupsCollected;
		thisDeviceProfile.superCoinsCollected = Singleton<StatsManager>.Instance.statsProfile.superCoinsCollected;
		thisDeviceProfile.icePatchesSlid = Singleton<StatsManager>.Instance.statsProfile.icePatchesSlid;
		thisDeviceProfile.buntingLinesGrinded = Singleton<StatsManager>.Instance.statsProfile.buntingLinesGrinded;
		thisDeviceProfile.roofsGrinded = Singleton<StatsManager>.Instance.statsProfile.roofsGrinded;
		thisDeviceProfile.metersGrinded = Singleton<StatsManager>.Instance.statsProfile.metersGrinded;
		thisDeviceProfile.flagsRipped = Singleton<StatsManager>.Instance.statsProfile.flagsRipped;
		thisDeviceProfile.metersFlown = Singleton<StatsManager>.Instance.statsProfile.metersFlown;
		thisDeviceProfile.metersFlownProximity = Singleton<StatsManager>.Instance.statsProfile.metersFlownProximity;
		thisDeviceProfile.wingsuitLoops = Singleton<StatsManager>.Instance.statsProfile.wingsuitLoops;
		thisDeviceProfile.wingsuitArchways = Singleton<StatsManager>.Instance.statsProfile.wingsuitArchways;
		thisDeviceProfile.chasmsFallenIn = Singleton<StatsManager>.Instance.statsProfile.chasmsFallenIn;
		thisDeviceProfile.snowboardsStuckInSnow = Singleton<StatsManager>.Instance.statsProfile.snowboardsStuckInSnow;
		thisDeviceProfile.lightningStrikes = Singleton<StatsManager>.Instance.statsProfile.lightningStrikes;
		thisDeviceProfile.rampsJumped = Singleton<StatsManager>.Instance.statsProfile.rampsJumped;
		thisDeviceProfile.savedCharacter = Singleton<StatsManager>.Instance.statsProfile.savedCharacter;
		thisDeviceProfile.shownCharacterSelectPopup = Singleton<StatsManager>.Instance.statsProfile.shownCharacterSelectPopup;

		// The same instance held in thisDeviceProfile is returned, so callers and the field share
		// one object.
		Debug.Log("[LegacySaveManager] WARNING - AVOIDING USE OF SYSTEM INFO ON ANDROID");

		// Return our varsiable
		return thisDeviceProfile;
	}



	// =============================== Save with ProtoBuf ===============================
	public void SerializeAndSave(StatProfile activeProfile, string fileName) {
		// Only the local persistent data folder is written. A failed write has already been
		// logged, and nothing else is attempted afterwards.
		if (!SaveWithProtoBuf (Application.persistentDataPath, fileName, activeProfile)) {
			// Don't save to cloud is saving to local failed as this leads to
			// instances where the cloud file is larger than local save
			return;
		}
	}


	/// <summary>
	/// Returns false and logs the exception when any exception occurs, otherwise true. The "local"
	/// or "cloud" label in the log depends only on whether the directory string equals the
	/// persistent data path.
	/// </summary>
	public bool SaveWithProtoBuf(string directory, string filename, StatProfile profile) {
		// Get the full file path


		var filePath = Path.Combine (directory, filename);

		log = string.Format("Serializing profile to {0} file...\n", directory == Application.persistentDataPath ? "local" : "cloud");

		try {
			// FileMode.Create truncates an existing file, and SetLength(0) also empties it, so an
			// older and longer payload leaves no trailing bytes.
			using(var file = new FileStream(filePath, FileMode.Create)) {
				file.SetLength(0);
				protoSerializer.Serialize(file, profile);
			}
		}
		catch(IOException ioe) {
			log = string.Format ("Unable to save file, data could be lost: {0}\n", ioe);
			return false;
		}
		catch(Exception ex) {
			log = string.Format ("Unable to save file, data could be lost: {0}\n", ex);
			return false;
		}

		return true;
	}


	// =============================== Load ===============================
	public void LoadProfiles() {
		// Both lookups scan the same local folder. This device's file is matched by exact name and
		// the rest become the other profiles.
		log = "========== Loading Profiles ==========\n\n";

		// If no file matches, or the file fails to load or is empty, this falls back to a new
		// default profile. Only the first match is used.
		thisDeviceProfile = DeserializeFiles (FindFilesInDirectory (Application.persistentDataPath, true)).FirstOrDefault () ?? new StatProfile ();
		// Files for other devices that are null or empty are dropped, and empty ones are deleted
		// by DeserializeFiles.
		otherDeviceProfiles = DeserializeFiles (FindFilesInDirectory (Application.persistentDataPath, false));

		// Flag that we should not save to use to the cloud
		profilesHaveBeenLoaded = true;
		// From here on SaveProfile is allowed to write.
		log = "\n========== Load Complete ==========\n\n";
	}


	/** Load files with ProtoBuf **/
	public List<FileInfo> FindFilesInDirectory(string directory, bool forThisDevice) {

		// The format arguments are swapped on purpose: {1} is the location and {0} is the device
		// target.
		log = string.Format("Searching {1} files for {0}: ", forThisDevice ? "this device" : "other devices", directory == Application.persistentDataPath ? "local" : "cloud");

		List<FileInfo> fileList = new List<FileInfo>();

		// Directory.GetFiles throws if the directory does not exist, and nothing here catches
		// that.
		string[] files = Directory.GetFiles(directory);
		for(int i = 0; i < files.Length; i++) {
			FileInfo file = new FileInfo(files[i]);
			// The extension comparison is an exact, case-sensitive string match against ".alto".
			if(file != null && file.Extension == protoBufFileExtention){
				// Matching is by file name against thisDeviceFileName.
				if(forThisDevice && file.Name == thisDeviceFileName) {
					fileList.Add(file);
				}
				else if(!forThisDevice && file.Name != thisDeviceFileName){
					fileList.Add(file);
				}
			}
		}



		// The count can be zero, and callers then get an empty list.
		log = string.Format ("found {0}\n", fileList.Count);
		return fileList;
	}

	// Returns list of stat profiles
	public List<StatProfile> DeserializeFiles(List<FileInfo> fileList) {

		// Each profile falls into one of three cases. An unreadable file yields null and is
		// skipped. A profile with no device name, zero meters travelled and zero coins counts as
		// empty and its file is deleted. Anything else is kept.
		List<StatProfile> profiles = new List<StatProfile>();

		for(int i = 0; i < fileList.Count; i++) {
			StatProfile profile = Deserialize (fileList [i].FullName);
			if(profile == null){
				log = "Extracted profile was null - could be still downloading\n";
			}else if (String.IsNullOrEmpty(profile.deviceName) && profile._metersTravelled == 0 && profile._coins == 0) {
				log = "Extracted profile was empty, deleting file\n";
				try{
					// A failed delete is logged and the loop continues with the next file.
					File.Delete(fileList[i].FullName);
				}catch(Exception e){
					log = string.Format("Error deleting null/empty profile: {0}\n", e);
				}
			}else{
				// The output keeps the input order, minus the skipped entries.
				profiles.Add (profile);
			}
		}

		return profiles;
	}

	// Returns extracted profile
	public StatProfile Deserialize(string filePath) {
		// Returns null when the file is missing or when any exception is thrown, and the reason
		// goes to the log.
		log = "Deserialising ProtoBuf file... \n";
		StatProfile deserializedProfile = null;

		if (File.Exists (filePath)) {
			try {
				// FileMode.Open throws if the file disappeared after the Exists check. That case
				// lands in the catch below.
				using (var file = new FileStream (filePath, FileMode.Open)) {
					// The "as" cast gives null instead of throwing if the serializer returns a
					// different type.
					deserializedProfile = protoSerializer.Deserialize (file, null, typeof(StatProfile)) as StatProfile;
					log = string.Format ("Extracted profile for \"{0}\", (coins: {1}) \n", deserializedProfile.deviceName, deserializedProfile._coins);
				}
			}catch (Exception e) {
				log = string.Format ("Error extracting profile: {0}\n", e);
			}
		} else {
			log = string.Format ("File {0} not found \n", filePath);
		}

		return deserializedProfile;
	}



	// =============================== Utils ===============================
	private void OverwriteProfile(StatProfile profile) {
		// Only writes to the log and the Unity console; no file or profile is changed.
		log = string.Format("Overwriting profile for {0}: ", profile.deviceName);
		Debug.Log("[LegacySaveManager] WARNING - AVOIDING USE OF SYSTEM INFO ON ANDROID 3");
	}

	/// <summary>
	/// Returns false when the source is missing or the copy throws. On success the destination is
	/// overwritten and given the source's last-write time.
	/// </summary>
	private bool CopyFile(string source, string destination) {
		bool success = false;
		if (!File.Exists (source)) {
			log = string.Format ("Source file does not exist or is still downloading: \n{0}\n", source);
			return false;
		}

		// Read before copying, because File.Copy would otherwise leave the destination with the
		// copy time as its write time.
		DateTime dt = File.GetLastWriteTime (source);

		try{
			File.Copy (source, destination, true);
			File.SetLastWriteTime (destination, dt);
			success = true;
		}catch (Exception e){
			log = string.Format ("Could not copy file from: \n{0} \nto: \n{1}\ndue to the following exception: {2}", source, destination, e.ToString());
		}

		return success;
	}


	/// <summary>
	/// Deletes every file in the persistent data folder, not just profile files, and only when
	/// local is true. Otherwise the array stays empty and only "No files were found" is logged.
	/// Delete errors are not caught.
	/// </summary>
	public void DeleteFiles(bool local = false) {
		log = "*** Deleting files... \n";
		string[] files = new string[0];

		if (local) {
			files = Directory.GetFiles(Application.persistentDataPath);
		}

		foreach(string file in files) {
			File.Delete(file);
		}

		if (files.Length > 0)
			log = string.Format ("Deleted {0} files \n\n", files.Length);
		else
			log = "No files were found\n\n";
	}

	/// <summary>
	/// Counts every file in the persistent data folder, whatever its extension.
	/// </summary>
	public int CountFiles() {
		return Directory.GetFiles (Application.persistentDataPath).Length;
	}

	/// <summary>
	/// Always returns false in this class.
	/// </summary>
	private bool IsDownloadingCloudFile(string directory, string name) {

		return false;
	}


	/// <summary>
	/// After this, SaveProfile refuses to write until LoadProfiles runs again.
	/// </summary>
	public void ClearProfiles() {
		thisDeviceProfile = new StatProfile();
		otherDeviceProfiles.Clear();
		profilesHaveBeenLoaded = false;
	}

	/// <summary>
	/// Lists each file in the persistent data folder as a name padded to 30 columns, followed by
	/// its local last-write time. When local is false, the list is empty and the "No files found"
	/// text is returned.
	/// </summary>
	public string GetFormattedFileList(bool local = false) {
		string strFiles = string.Empty;
		string[] files = new string[0];

		if (local) {
			files = Directory.GetFiles (Application.persistentDataPath);
		} else {
		}

		foreach (string file in files) {
			FileInfo f = new FileInfo (file);
			int nameLength = f.Name.Length;
			strFiles += f.Name;
			// For example, a 6-character name gets 24 spaces. Names of 30 or more characters get
			// no padding, so their columns shift.
			for (int i = 0; i < 30-nameLength; i++) {
				strFiles += " ";
			}

			strFiles = strFiles + File.GetLastWriteTime (f.FullName).ToString () + "\n";
		}

		if (files.Length > 0)
			return strFiles;
		else
			return "No files found\n\n";
	}



	// =============================== Events ===============================

	public string GetFileName(string deviceName, string deviceID) {
		// The result is the sanitized device name, an underscore, five uppercase hex digits and
		// ".alto". A device called Phone, for instance, gives "Phone_" followed by five hex digits
		// and ".alto".
		return string.Join (string.Empty, new[]{ MakeValidFileName (deviceName), "_", GetHash (deviceID), protoBufFileExtention });
	}

	/// <summary>
	/// Replaces each run of characters that are invalid in file names with a single underscore. A
	/// trailing run of dots, together with any invalid characters just before it, also becomes one
	/// underscore, so "a&lt;&gt;b" becomes "a_b" and "phone..." becomes "phone_". The invalid set
	/// comes from the running platform.
	/// </summary>
	private static string MakeValidFileName( string name )
	{
		// The characters are escaped so they can sit safely inside the regex character class.
		string invalidChars = System.Text.RegularExpressions.Regex.Escape( new string( System.IO.Path.GetInvalidFileNameChars() ) );
		string invalidRegStr = string.Format( @"([{0}]*\.+$)|([{0}]+)", invalidChars );

		return System.Text.RegularExpressions.Regex.Replace( name, invalidRegStr, "_" );
	}

	/// <summary>
	/// MD5-hashes the ASCII bytes of the input and keeps only the first five uppercase hex digits
	/// of the 32. That means 20 bits, so different IDs can share a suffix.
	/// </summary>
	public string GetHash(string st) {
		using MD5 md5 = MD5.Create ();
		// Encoding.ASCII turns any non-ASCII character into '?', so IDs that differ only in such
		// characters hash the same. A null input throws.
		byte[] asciiBytes = Encoding.ASCII.GetBytes (st);
		byte[] hash = md5.ComputeHash (asciiBytes);
		
		StringBuilder stringBuilder = new StringBuilder ();
		for (int i = 0; i < hash.Length; i++) {
			// "X2" gives two uppercase hex digits per byte, keeping leading zeros.
			stringBuilder.Append (hash [i].ToString ("X2"));
		}
		
		return stringBuilder.ToString ().Substring (0, 5);
	}
	
	
	// =============================== Events ===============================
	public void CreateEventListeners(bool create) {

	}

	/** Finds the most recent values from all profiles and uses them to create a merged profile **/
	public StatProfileNew GetMergedProfile() {
		// Every value comes from thisDeviceProfile alone; otherDeviceProfiles is not read here,
		// despite the comment above. Call LoadProfiles first, or this copies a default profile.
		StatProfileNew mergedProfile = new StatProfileNew ();

		mergedProfile.coins = thisDeviceProfile.coins;
		mergedProfile.wingsuit = thisDeviceProfile.wingsuit;
		mergedProfile.coinDoubler = thisDeviceProfile.coinDoubler;
		mergedProfile.llamaHorn = thisDeviceProfile.llamaHorn;
		mergedProfile.helmets = thisDeviceProfile.helmets;
		mergedProfile.pickaxes = thisDeviceProfile.pickaxes;
		mergedProfile.magnetTimerLevel = thisDeviceProfile.magnetTimerLevel;
		mergedProfile.hoverTimerLevel = thisDeviceProfile.hoverTimerLevel;
		mergedProfile.wingsuitLevel = thisDeviceProfile.wingsuitLevel;
		mergedProfile.llamaStampedeLevel = thisDeviceProfile.llamaStampedeLevel;
		mergedProfile.score = thisDeviceProfile.score;
		mergedProfile.bestTotalScore = thisDeviceProfile.bestTotalScore;
		mergedProfile.bestChainScore = thisDeviceProfile.bestChainScore;
		mergedProfile.bestChainMultiplier = thisDeviceProfile.bestChainMultiplier;
		mergedProfile.bestDistance = thisDeviceProfile.bestDistance;
		mergedProfile.goalListType = thisDeviceProfile.goalListType;
		mergedProfile.currentGoalLevel = thisDeviceProfile.currentGoalLevel;
		mergedProfile.goal1Progress = thisDeviceProfile.goal1Progress;
		mergedProfile.goal2Progress = thisDeviceProfile.goal2Progress;
		mergedProfile.goal3Progress = thisDeviceProfile.goal3Progress;
		mergedProfile.useGameCenter = thisDeviceProfile.useGameCenter;
		mergedProfile.tutorialComplete = thisDeviceProfile.tutorialComplete;
		mergedProfile.wingsuitTutorialComplete = thisDeviceProfile.wingsuitTutorialComplete;
		mergedProfile.totalPlayTime = thisDeviceProfile.totalPlayTime;
		mergedProfile.llamasSaved = thisDeviceProfile.llamasSaved;
		mergedProfile.birdsSpooked = thisDeviceProfile.birdsSpooked;
		mergedProfile.chasmsJumped = thisDeviceProfile.chasmsJumped;
		mergedProfile.metersTravelled = thisDeviceProfile.metersTravelled;
		mergedProfile.metersDecended = thisDeviceProfile.metersDecended;
		mergedProfile.flipsLanded = thisDeviceProfile.flipsLanded;
		mergedProfile.mostFlipsWithoutCrashing = thisDeviceProfile.mostFlipsWithoutCrashing;
		mergedProfile.mostFlipsInOneJump = thisDeviceProfile.mostFlipsInOneJump;
		mergedProfile.highestBoostLevel = thisDeviceProfile.highestBoostLevel;
		mergedProfile.highestSpeed = thisDeviceProfile.highestSpeed;
		mergedProfile.highestJump = thisDeviceProfile.highestJump;
		mergedProfile.furthestJump = thisDeviceProfile.furthestJump;
		mergedProfile.badLandings = thisDeviceProfile.badLandings;
		mergedProfile.eldersWoken = thisDeviceProfile.eldersWoken;
		mergedProfile.eldersEscaped = thisDeviceProfile.eldersEscaped;
		mergedProfile.eldersEscapedWithSpeed = thisDeviceProfile.eldersEscapedWithSpeed;
		mergedProfile.timesJumped = thisDeviceProfile.timesJumped;
		mergedProfile.rocksJumped = thisDeviceProfile.rocksJumped;
		mergedProfile.rocksSmashed = thisDeviceProfile.rocksSmashed;
		mergedProfile.rocksHit = thisDeviceProfile.rocksHit;
		mergedProfile.rocksBounced = thisDeviceProfile.rocksBounced;
		mergedProfile.rocksHoveredOver = thisDeviceProfile.rocksHoveredOver;
		mergedProfile.firepitsJumped = thisDeviceProfile.firepitsJumped;
		mergedProfile.firepitsSmashed = thisDeviceProfile.firepitsSmashed;
		mergedProfile.firepitsHit = thisDeviceProfile.firepitsHit;
		mergedProfile.firepitsBounced = thisDeviceProfile.firepitsBounced;
		mergedProfile.firepitsHoveredOver = thisDeviceProfile.firepitsHoveredOver;
		mergedProfile.zoneCount = thisDeviceProfile.zoneCount;
		mergedProfile.weatherCount = thisDeviceProfile.weatherCount;
		mergedProfile.dayCount = thisDeviceProfile.dayCount;
		mergedProfile.powerupsCollected = thisDeviceProfile.powerupsCollected;
		mergedProfile.superCoinsCollected = thisDeviceProfile.superCoinsCollected;
		mergedProfile.icePatchesSlid = thisDeviceProfile.icePatchesSlid;
		mergedProfile.buntingLinesGrinded = thisDeviceProfile.buntingLinesGrinded;
		mergedProfile.roofsGrinded = thisDeviceProfile.roofsGrinded;
		mergedProfile.metersGrinded = thisDeviceProfile.metersGrinded;
		mergedProfile.flagsRipped = thisDeviceProfile.flagsRipped;
		mergedProfile.metersFlown = thisDeviceProfile.metersFlown;
		mergedProfile.metersFlownProximity = thisDeviceProfile.metersFlownProximity;
		mergedProfile.wingsuitLoops = thisDeviceProfile.wingsuitLoops;
		mergedProfile.wingsuitArchways = thisDeviceProfile.wingsuitArchways;
		mergedProfile.chasmsFallenIn = thisDeviceProfile.chasmsFallenIn;
		mergedProfile.snowboardsStuckInSnow = thisDeviceProfile.snowboardsStuckInSnow;
		mergedProfile.lightningStrikes = thisDeviceProfile.lightningStrikes;
		mergedProfile.rampsJumped = thisDeviceProfile.rampsJumped;
		mergedProfile.savedCharacter = thisDeviceProfile.savedCharacter;
		mergedProfile.shownCharacterSelectPopup = thisDeviceProfile.shownCharacterSelectPopup;
	

		// Negative balances are clamped to zero, so coins of -5 become 0. Helmets and pickaxes are
		// clamped the same way, and no other field is checked.
		if (mergedProfile.coins < 0)
			mergedProfile.coins = 0;

		if (mergedProfile.helmets < 0)
			mergedProfile.helmets = 0;

		if (mergedProfile.pickaxes < 0)
			mergedProfile.pickaxes = 0;

		return mergedProfile;
	}
}
