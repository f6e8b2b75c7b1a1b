/*
 * Holds the live stats as plain fields without protobuf attributes, so this class is never written
 * directly; saving goes through StatProfile. Every field starts at zero or false, so a fresh
 * StatsManager begins with no coins and the tutorial not done. SaveManager.Load replaces
 * StatsManager's instance with a merged profile, so any reference held from before a load keeps
 * the old values.
 */
namespace SerializableClasses
{
	/// <summary>
	/// The game's stats as they are played: StatsManager holds one, and the save manager fills it
	/// from the saved profiles.
	/// </summary>
	public class StatProfileNew
	{
		/// <summary>
		/// SaveTests expect the merged profile to raise negative coins, helmets and pickaxes to
		/// zero, while score stays negative.
		/// </summary>
		public int coins;
		public bool wingsuit;
		public bool coinDoubler;
		public bool llamaHorn;
		public int helmets;
		public int pickaxes;
		public int magnetTimerLevel;
		public int hoverTimerLevel;
		public int wingsuitLevel;
		public int llamaStampedeLevel;
		public int score;
		public int bestTotalScore;
		public int bestChainScore;
		public int bestChainMultiplier;
		public float bestDistance;
		public int goalListType;
		public int currentGoalLevel;
		/// <summary>
		/// GoalManager copies goalProgress[0], [1] and [2] into these three fields and back.
		/// </summary>
		public int goal1Progress;
		public int goal2Progress;
		public int goal3Progress;
		public bool useGameCenter;
		/// <summary>
		/// TutorialManager.ResetToTutorial sets this back to false.
		/// </summary>
		public bool tutorialComplete;
		/// <summary>
		/// True means the wingsuit tips are off, because WingsuitTutorialToggle stores the negation
		/// of showTips.
		/// </summary>
		public bool wingsuitTutorialComplete;
		public float totalPlayTime;
		public int llamasSaved;
		public int birdsSpooked;
		public int chasmsJumped;
		public float metersTravelled;
		public float metersDecended;
		public int flipsLanded;
		public int mostFlipsWithoutCrashing;
		public int mostFlipsInOneJump;
		public int highestBoostLevel;
		public float highestSpeed;
		public float highestJump;
		public float furthestJump;
		public int badLandings;
		public int eldersWoken;
		public int eldersEscaped;
		public int eldersEscapedWithSpeed;
		public int timesJumped;
		public int rocksJumped;
		public int rocksSmashed;
		public int rocksHit;
		public int rocksBounced;
		public int rocksHoveredOver;
		public int firepitsJumped;
		public int firepitsSmashed;
		public int firepitsHit;
		public int firepitsBounced;
		public int firepitsHoveredOver;
		public int zoneCount;
		public int weatherCount;
		public int dayCount;
		public int powerupsCollected;
		public int superCoinsCollected;
		public int icePatchesSlid;
		public int buntingLinesGrinded;
		public int roofsGrinded;
		public float metersGrinded;
		public int flagsRipped;
		public float metersFlown;
		public float metersFlownProximity;
		public int wingsuitLoops;
		public int wingsuitArchways;
		public int chasmsFallenIn;
		public int snowboardsStuckInSnow;
		public int lightningStrikes;
		public int rampsJumped;
		public int savedCharacter;
		public bool shownCharacterSelectPopup;
	}
}
