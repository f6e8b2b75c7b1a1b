/*
 * Declares the protobuf-net contract for one saved profile. Each ProtoMember number is that
 * field's tag in the stream, so a field must keep its number for files written earlier to read
 * back into the same field. Reusing a tag for a field of another type would mix up old data. The
 * coins and metersTravelled properties wrap the serialized fields _coins and _metersTravelled, and
 * the tests set those properties in object initializers. From coins on, the fields carry the same
 * names and types as StatProfileNew, which GetMergedProfile produces from these profiles.
 */
using System;
using ProtoBuf;

namespace SerializableClasses
{
	/// <summary>
	/// One device's saved stats, as the legacy save manager writes them to a protobuf .alto file.
	/// </summary>
	[ProtoContract]
	public class StatProfile
	{
		/// <summary>
		/// deviceName and timeStamp describe the file's device and time and have no counterpart in
		/// StatProfileNew.
		/// </summary>
		[ProtoMember (1)] public string deviceName;
		[ProtoMember (2)] public DateTime timeStamp;
		/// <summary>
		/// The tag sits on the backing field; the property below carries no ProtoMember, so it is
		/// not written a second time.
		/// </summary>
		[ProtoMember (3)] public int _coins;
		public int coins { get { return _coins; } set { _coins = value; } }
		[ProtoMember (4)] public bool wingsuit;
		[ProtoMember (5)] public bool coinDoubler;
		[ProtoMember (6)] public bool llamaHorn;
		[ProtoMember (7)] public int helmets;
		[ProtoMember (8)] public int pickaxes;
		[ProtoMember (9)] public int magnetTimerLevel;
		[ProtoMember (10)] public int hoverTimerLevel;
		[ProtoMember (11)] public int wingsuitLevel;
		[ProtoMember (12)] public int llamaStampedeLevel;
		[ProtoMember (13)] public int score;
		[ProtoMember (14)] public int bestTotalScore;
		[ProtoMember (15)] public int bestChainScore;
		[ProtoMember (16)] public int bestChainMultiplier;
		[ProtoMember (17)] public float bestDistance;
		[ProtoMember (18)] public int goalListType;
		[ProtoMember (19)] public int currentGoalLevel;
		/// <summary>
		/// Tags 20 to 22 carry GoalManager's goalProgress entries 0 to 2 once they are copied into
		/// the stats.
		/// </summary>
		[ProtoMember (20)] public int goal1Progress;
		[ProtoMember (21)] public int goal2Progress;
		[ProtoMember (22)] public int goal3Progress;
		[ProtoMember (23)] public bool useGameCenter;
		[ProtoMember (24)] public bool tutorialComplete;
		[ProtoMember (25)] public bool wingsuitTutorialComplete;
		[ProtoMember (26)] public float totalPlayTime;
		[ProtoMember (27)] public int llamasSaved;
		[ProtoMember (28)] public int birdsSpooked;
		[ProtoMember (29)] public int chasmsJumped;
		/// <summary>
		/// Same pattern as _coins: only the field is tagged, and SaveTests read it back through the
		/// property.
		/// </summary>
		[ProtoMember (30)] public float _metersTravelled;
		public float metersTravelled { get { return _metersTravelled; } set { _metersTravelled = value; } }
		[ProtoMember (31)] public float metersDecended;
		[ProtoMember (32)] public int flipsLanded;
		[ProtoMember (33)] public int mostFlipsWithoutCrashing;
		[ProtoMember (34)] public int mostFlipsInOneJump;
		[ProtoMember (35)] public int highestBoostLevel;
		[ProtoMember (36)] public float highestSpeed;
		[ProtoMember (37)] public float highestJump;
		[ProtoMember (38)] public float furthestJump;
		[ProtoMember (39)] public int badLandings;
		[ProtoMember (40)] public int eldersWoken;
		[ProtoMember (41)] public int eldersEscaped;
		[ProtoMember (42)] public int eldersEscapedWithSpeed;
		[ProtoMember (43)] public int timesJumped;
		[ProtoMember (44)] public int rocksJumped;
		[ProtoMember (45)] public int rocksSmashed;
		[ProtoMember (46)] public int rocksHit;
		[ProtoMember (47)] public int rocksBounced;
		[ProtoMember (48)] public int rocksHoveredOver;
		[ProtoMember (49)] public int firepitsJumped;
		[ProtoMember (50)] public int firepitsSmashed;
		[ProtoMember (51)] public int firepitsHit;
		[ProtoMember (52)] public int firepitsBounced;
		[ProtoMember (53)] public int firepitsHoveredOver;
		[ProtoMember (54)] public int zoneCount;
		[ProtoMember (55)] public int weatherCount;
		[ProtoMember (56)] public int dayCount;
		[ProtoMember (57)] public int powerupsCollected;
		[ProtoMember (58)] public int superCoinsCollected;
		[ProtoMember (59)] public int icePatchesSlid;
		[ProtoMember (60)] public int buntingLinesGrinded;
		[ProtoMember (61)] public int roofsGrinded;
		[ProtoMember (62)] public float metersGrinded;
		[ProtoMember (63)] public int flagsRipped;
		[ProtoMember (64)] public float metersFlown;
		[ProtoMember (65)] public float metersFlownProximity;
		[ProtoMember (66)] public int wingsuitLoops;
		[ProtoMember (67)] public int wingsuitArchways;
		[ProtoMember (68)] public int chasmsFallenIn;
		[ProtoMember (69)] public int snowboardsStuckInSnow;
		[ProtoMember (70)] public int lightningStrikes;
		[ProtoMember (71)] public int rampsJumped;
		[ProtoMember (72)] public int savedCharacter;
		/// <summary>
		/// The last tag in use; a new field needs a number not taken above.
		/// </summary>
		[ProtoMember (73)] public bool shownCharacterSelectPopup;
	}
}
