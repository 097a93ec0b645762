///<summary>
///Skills
///</summary>
public class XResearches_Dialog
{
	/// <summary>
	/// Each string property here looks up its text in Language.listId by a fixed key on every read
	/// and keeps nothing, so a change to listId's contents shows up on the next read. Only the
	/// three JSONArray properties further down hold on to what they build.
	/// </summary>
	public string Experience
	{
		get { return Language.listId["id1065"]; }
	}

	/// <summary>
	/// Level reads key id951, while XLocations_Dialog has its own Level bound to id2797. Same-named
	/// properties in these classes point at different keys, so a value can't be taken from the
	/// wrong class, and each class has to be edited on its own.
	/// </summary>
	public string Level
	{
		get { return Language.listId["id951"]; }
	}

	public string Bonuses
	{
		get { return Language.listId["id215"]; }
	}

	public string LearnForResources
	{
		get { return Language.listId["id917"]; }
	}

	public string Tab_Research
	{
		get { return Language.listId["id663"]; }
	}

	public string RequirementsForResearch
	{
		get { return Language.listId["id920"]; }
	}

	public string Value
	{
		get { return Language.listId["id1067"]; }
	}

	public string CostOfResearch
	{
		get { return Language.listId["id916"]; }
	}

	public string Window_Name
	{
		get { return Language.listId["id661"]; }
	}

	public string YouCantResearchNowAnotherOneIsInProgress
	{
		get { return Language.listId["id1032"]; }
	}

	/// <summary>
	/// The getter returns the raw text for id6086 and does no formatting, so filling in any values
	/// shown with it is left to whoever uses the text.
	/// </summary>
	public string NOfN
	{
		get { return Language.listId["id6086"]; }
	}

	public string Research
	{
		get { return Language.listId["id923"]; }
	}

	public string ResearchInProgress
	{
		get { return Language.listId["id919"]; }
	}

	public string LearnedOf
	{
		get { return Language.listId["id667"]; }
	}

	/// <summary>
	/// Power here is id1066. XLocations_Dialog.Power is id2007, XBank_Dialog.Power is id224,
	/// XStronghold_Statistics_Rating_Screen.Power is id2905 and
	/// XAlliance_PlayerIn_ApplicationsForMembership_Screen.Power is id2145, so a caller has to read
	/// Power from the class that matches its screen.
	/// </summary>
	public string Power
	{
		get { return Language.listId["id1066"]; }
	}

	public string Tab_Info
	{
		get { return Language.listId["id662"]; }
	}

	public string RewardForImprove
	{
		get { return Language.listId["id915"]; }
	}

	public string ResearchCancel
	{
		get { return Language.listId["id871"]; }
	}

	public string Learned
	{
		get { return Language.listId["id6085"]; }
	}

	/// <summary>
	/// This getter and ResearchCancel (id871) return text only; neither cancels anything or asks
	/// for confirmation.
	/// </summary>
	public string YouSureYouWantCancelResearch
	{
		get { return Language.listId["id922"]; }
	}

	public string SkillLevel
	{
		get { return Language.listId["id914"]; }
	}

	public string SaveOnTimeAndResources
	{
		get { return Language.listId["id918"]; }
	}

	/// <summary>
	/// Backing field for ResearchClassName. It stays null until the property is first read, then
	/// holds the array that later reads return.
	/// </summary>
	SimpleJson.JSONArray _ResearchClassName;
	/// <summary>
	/// On first read, builds a six-entry array: index 0 holds the text for id664, 1 for id665, 2
	/// for id666, 3 for id1277, 4 for id1278 and 5 for id7767. Position is the only link between an
	/// index and its key, so inserting or reordering an Add shifts every later index for callers
	/// that read by position.
	/// </summary>
	public SimpleJson.JSONArray ResearchClassName
	{
		get
		{
			// Returning the cached array means the keys are looked up once per instance. After
			// that, reads don't go back to listId, so the contents reflect listId as it stood at
			// the first read.
			if (_ResearchClassName != null) return _ResearchClassName;
			// The field is assigned before any Add. If a lookup below throws, the partly filled
			// array stays cached, and the next read returns it without retrying the entries that
			// were not added.
			_ResearchClassName = new SimpleJson.JSONArray();
			_ResearchClassName.Add(Language.listId["id664"]);
			_ResearchClassName.Add(Language.listId["id665"]);
			_ResearchClassName.Add(Language.listId["id666"]);
			_ResearchClassName.Add(Language.listId["id1277"]);
			_ResearchClassName.Add(Language.listId["id1278"]);
			_ResearchClassName.Add(Language.listId["id7767"]);
			return _ResearchClassName;
		}
	}

	/// <summary>
	/// Same caching as _ResearchClassName: null until the first read, then reused by later reads.
	/// </summary>
	SimpleJson.JSONArray _ResearchClassDescription;
	/// <summary>
	/// Six entries, the same count as ResearchClassName, so an index valid in one is valid in the
	/// other. Index 3 here yields id1275 while ResearchClassName index 3 yields id1277, so the key
	/// numbers don't run in step between the two lists.
	/// </summary>
	public SimpleJson.JSONArray ResearchClassDescription
	{
		get
		{
			if (_ResearchClassDescription != null) return _ResearchClassDescription;
			_ResearchClassDescription = new SimpleJson.JSONArray();
			_ResearchClassDescription.Add(Language.listId["id668"]);
			_ResearchClassDescription.Add(Language.listId["id669"]);
			_ResearchClassDescription.Add(Language.listId["id670"]);
			_ResearchClassDescription.Add(Language.listId["id1275"]);
			_ResearchClassDescription.Add(Language.listId["id1276"]);
			_ResearchClassDescription.Add(Language.listId["id7766"]);
			return _ResearchClassDescription;
		}
	}

	SimpleJson.JSONArray _BonusesFromResearches;
	/// <summary>
	/// On first read, builds a 114-entry array in five runs of consecutive keys: indices 0–62 are
	/// id3157–id3219, 63–74 are id6272–id6283, 75–77 are id7922–id7924, 78–99 are id7934–id7955 and
	/// 100–113 are id11921–id11934. Because the runs have gaps, index 63 maps to id6272, not
	/// id3220, and index 78 to id7934. Appending at the end keeps existing indices; inserting in
	/// the middle shifts them.
	/// </summary>
	public SimpleJson.JSONArray BonusesFromResearches
	{
		get
		{
			// A non-null field skips the build, so the 114 lookups run only on the first read of
			// this instance.
			if (_BonusesFromResearches != null) return _BonusesFromResearches;
			_BonusesFromResearches = new SimpleJson.JSONArray();
			_BonusesFromResearches.Add(Language.listId["id3157"]);
			_BonusesFromResearches.Add(Language.listId["id3158"]);
			_BonusesFromResearches.Add(Language.listId["id3159"]);
			_BonusesFromResearches.Add(Language.listId["id3160"]);
			_BonusesFromResearches.Add(Language.listId["id3161"]);
			_BonusesFromResearches.Add(Language.listId["id3162"]);
			_BonusesFromResearches.Add(Language.listId["id3163"]);
			_BonusesFromResearches.Add(Language.listId["id3164"]);
			_BonusesFromResearches.Add(Language.listId["id3165"]);
			_BonusesFromResearches.Add(Language.listId["id3166"]);
			_BonusesFromResearches.Add(Language.listId["id3167"]);
			_BonusesFromResearches.Add(Language.listId["id3168"]);
			_BonusesFromResearches.Add(Language.listId["id3169"]);
			_BonusesFromResearches.Add(Language.listId["id3170"]);
			_BonusesFromResearches.Add(Language.listId["id3171"]);
			_BonusesFromResearches.Add(Language.listId["id3172"]);
			_BonusesFromResearches.Add(Language.listId["id3173"]);
			_BonusesFromResearches.Add(Language.listId["id3174"]);
			_BonusesFromResearches.Add(Language.listId["id3175"]);
			_BonusesFromResearches.Add(Language.listId["id3176"]);
			_BonusesFromResearches.Add(Language.listId["id3177"]);
			_BonusesFromResearches.Add(Language.listId["id3178"]);
			_BonusesFromResearches.Add(Language.listId["id3179"]);
			_BonusesFromResearches.Add(Language.listId["id3180"]);
			_BonusesFromResearches.Add(Language.listId["id3181"]);
			_BonusesFromResearches.Add(Language.listId["id3182"]);
			_BonusesFromResearches.Add(Language.listId["id3183"]);
			_BonusesFromResearches.Add(Language.listId["id3184"]);
			_BonusesFromResearches.Add(Language.listId["id3185"]);
			_BonusesFromResearches.Add(Language.listId["id3186"]);
			_BonusesFromResearches.Add(Language.listId["id3187"]);
			_BonusesFromResearches.Add(Language.listId["id3188"]);
			_BonusesFromResearches.Add(Language.listId["id3189"]);
			_BonusesFromResearches.Add(Language.listId["id3190"]);
			_BonusesFromResearches.Add(Language.listId["id3191"]);
			_BonusesFromResearches.Add(Language.listId["id3192"]);
			_BonusesFromResearches.Add(Language.listId["id3193"]);
			_BonusesFromResearches.Add(Language.listId["id3194"]);
			_BonusesFromResearches.Add(Language.listId["id3195"]);
			_BonusesFromResearches.Add(Language.listId["id3196"]);
			_BonusesFromResearches.Add(Language.listId["id3197"]);
			_BonusesFromResearches.Add(Language.listId["id3198"]);
			_BonusesFromResearches.Add(Language.listId["id3199"]);
			_BonusesFromResearches.Add(Language.listId["id3200"]);
			_BonusesFromResearches.Add(Language.listId["id3201"]);
			_BonusesFromResearches.Add(Language.listId["id3202"]);
			_BonusesFromResearches.Add(Language.listId["id3203"]);
			_BonusesFromResearches.Add(Language.listId["id3204"]);
			_BonusesFromResearches.Add(Language.listId["id3205"]);
			_BonusesFromResearches.Add(Language.listId["id3206"]);
			_BonusesFromResearches.Add(Language.listId["id3207"]);
			_BonusesFromResearches.Add(Language.listId["id3208"]);
			_BonusesFromResearches.Add(Language.listId["id3209"]);
			_BonusesFromResearches.Add(Language.listId["id3210"]);
			_BonusesFromResearches.Add(Language.listId["id3211"]);
			_BonusesFromResearches.Add(Language.listId["id3212"]);
			_BonusesFromResearches.Add(Language.listId["id3213"]);
			_BonusesFromResearches.Add(Language.listId["id3214"]);
			_BonusesFromResearches.Add(Language.listId["id3215"]);
			_BonusesFromResearches.Add(Language.listId["id3216"]);
			_BonusesFromResearches.Add(Language.listId["id3217"]);
			_BonusesFromResearches.Add(Language.listId["id3218"]);
			_BonusesFromResearches.Add(Language.listId["id3219"]);
			// The key sequence jumps here from id3219 to id6272, so the offset rule id3157 + index
			// holds only for indices 0 to 62.
			_BonusesFromResearches.Add(Language.listId["id6272"]);
			_BonusesFromResearches.Add(Language.listId["id6273"]);
			_BonusesFromResearches.Add(Language.listId["id6274"]);
			_BonusesFromResearches.Add(Language.listId["id6275"]);
			_BonusesFromResearches.Add(Language.listId["id6276"]);
			_BonusesFromResearches.Add(Language.listId["id6277"]);
			_BonusesFromResearches.Add(Language.listId["id6278"]);
			_BonusesFromResearches.Add(Language.listId["id6279"]);
			_BonusesFromResearches.Add(Language.listId["id6280"]);
			_BonusesFromResearches.Add(Language.listId["id6281"]);
			_BonusesFromResearches.Add(Language.listId["id6282"]);
			_BonusesFromResearches.Add(Language.listId["id6283"]);
			// Keys id7922 to id7924 fill indices 75–77, then the sequence jumps to id7934, so keys
			// id7925–id7933 are not in this list.
			_BonusesFromResearches.Add(Language.listId["id7922"]);
			_BonusesFromResearches.Add(Language.listId["id7923"]);
			_BonusesFromResearches.Add(Language.listId["id7924"]);
			_BonusesFromResearches.Add(Language.listId["id7934"]);
			_BonusesFromResearches.Add(Language.listId["id7935"]);
			_BonusesFromResearches.Add(Language.listId["id7936"]);
			_BonusesFromResearches.Add(Language.listId["id7937"]);
			_BonusesFromResearches.Add(Language.listId["id7938"]);
			_BonusesFromResearches.Add(Language.listId["id7939"]);
			_BonusesFromResearches.Add(Language.listId["id7940"]);
			_BonusesFromResearches.Add(Language.listId["id7941"]);
			_BonusesFromResearches.Add(Language.listId["id7942"]);
			_BonusesFromResearches.Add(Language.listId["id7943"]);
			_BonusesFromResearches.Add(Language.listId["id7944"]);
			_BonusesFromResearches.Add(Language.listId["id7945"]);
			_BonusesFromResearches.Add(Language.listId["id7946"]);
			_BonusesFromResearches.Add(Language.listId["id7947"]);
			_BonusesFromResearches.Add(Language.listId["id7948"]);
			_BonusesFromResearches.Add(Language.listId["id7949"]);
			_BonusesFromResearches.Add(Language.listId["id7950"]);
			_BonusesFromResearches.Add(Language.listId["id7951"]);
			_BonusesFromResearches.Add(Language.listId["id7952"]);
			_BonusesFromResearches.Add(Language.listId["id7953"]);
			_BonusesFromResearches.Add(Language.listId["id7954"]);
			_BonusesFromResearches.Add(Language.listId["id7955"]);
			// The last fourteen entries, indices 100 to 113, come from this run; index 113
			// (id11934) is the highest valid index.
			_BonusesFromResearches.Add(Language.listId["id11921"]);
			_BonusesFromResearches.Add(Language.listId["id11922"]);
			_BonusesFromResearches.Add(Language.listId["id11923"]);
			_BonusesFromResearches.Add(Language.listId["id11924"]);
			_BonusesFromResearches.Add(Language.listId["id11925"]);
			_BonusesFromResearches.Add(Language.listId["id11926"]);
			_BonusesFromResearches.Add(Language.listId["id11927"]);
			_BonusesFromResearches.Add(Language.listId["id11928"]);
			_BonusesFromResearches.Add(Language.listId["id11929"]);
			_BonusesFromResearches.Add(Language.listId["id11930"]);
			_BonusesFromResearches.Add(Language.listId["id11931"]);
			_BonusesFromResearches.Add(Language.listId["id11932"]);
			_BonusesFromResearches.Add(Language.listId["id11933"]);
			_BonusesFromResearches.Add(Language.listId["id11934"]);
			return _BonusesFromResearches;
		}
	}
}
///<summary>
///Chat
///</summary>
public class XChat_Dialog
{
	/// <summary>
	/// Like the research dialog, these getters read Language.listId on each call and cache nothing.
	/// </summary>
	public string ToBlackList
	{
		get { return Language.listId["id2500"]; }
	}

	public string SendResources
	{
		get { return Language.listId["id2502"]; }
	}

	public string Tab_Alliance
	{
		get { return Language.listId["id1076"]; }
	}

	public string ThisChatIsForAllianceMembersCreateOneOrJoinTheExisting
	{
		get { return Language.listId["id1078"]; }
	}

	/// <summary>
	/// Win_Name (id1048) and Connected_Win_Name (id2496) are separate keys, so changing one caption
	/// does not affect the other.
	/// </summary>
	public string Win_Name
	{
		get { return Language.listId["id1048"]; }
	}

	public string SendMessage
	{
		get { return Language.listId["id2499"]; }
	}

	public string SendReinforcement
	{
		get { return Language.listId["id2504"]; }
	}

	public string Connected_Win_Name
	{
		get { return Language.listId["id2496"]; }
	}

	public string Tab_MyKingdom
	{
		get { return Language.listId["id11658"]; }
	}

	public string Tab_EnemyKingdom
	{
		get { return Language.listId["id11659"]; }
	}

	public string Tab_Chief
	{
		get { return Language.listId["id11556"]; }
	}

	public string Alliance
	{
		get { return Language.listId["id2497"]; }
	}

	public string CopyName
	{
		get { return Language.listId["id2498"]; }
	}

	public string SendGift
	{
		get { return Language.listId["id2503"]; }
	}

	public string Tab_All
	{
		get { return Language.listId["id1077"]; }
	}
}
///<summary>
///Places of Power
///</summary>
public class XLocations_Dialog
{
	/// <summary>
	/// The string getters in this class re-read listId on each call; Timing is the only cached
	/// member. Property order here does not follow key order, so find entries by name.
	/// </summary>
	public string LocationCapturedByYourClansman
	{
		get { return Language.listId["id1807"]; }
	}

	public string CityLevel
	{
		get { return Language.listId["id1101"]; }
	}

	public string LocationIsNotCapturedTransferringCityPossible
	{
		get { return Language.listId["id6019"]; }
	}

	public string InfoGoldOfGodsMine_SpeedText
	{
		get { return Language.listId["id11609"]; }
	}

	public string LocationIsNotCapturedTransferringCityCanNot
	{
		get { return Language.listId["id6018"]; }
	}

	/// <summary>
	/// The Invaders properties map as Caption1 id7929, Caption2 id7931, Part1 id7866, Part2 id7930
	/// and Part3 id7932. Their numeric suffixes don't follow key order, so match by property name
	/// rather than by neighbouring key numbers.
	/// </summary>
	public string Invaders_Text_Caption2
	{
		get { return Language.listId["id7931"]; }
	}

	public string CitiesOfOtherJarlsUsuallyAreGoodProtectedButInCaseOfSuccessfulAttackLootWillCompensateAllLosses
	{
		get { return Language.listId["id2798"]; }
	}

	public string LocationCapturedByAnotherPlayer
	{
		get { return Language.listId["id1113"]; }
	}

	public string City
	{
		get { return Language.listId["id6324"]; }
	}

	public string CannotAttackLocationCapturedByJarlOfYourClan
	{
		get { return Language.listId["id1808"]; }
	}

	public string LocationNotCaptured
	{
		get { return Language.listId["id1099"]; }
	}

	public string Status
	{
		get { return Language.listId["id6319"]; }
	}

	public string MetalAmount
	{
		get { return Language.listId["id1106"]; }
	}

	public string ClansChief
	{
		get { return Language.listId["id6402"]; }
	}

	public string YouCanPlaceYourTownHereButRememberIfAnEnemyAttackIsSuccessfulTownWillBeRelocatedToARandomSpotOnGlobalMap
	{
		get { return Language.listId["id6811"]; }
	}

	public string PlayerHas
	{
		get { return Language.listId["id2796"]; }
	}

	public string Coordinates
	{
		get { return Language.listId["id6325"]; }
	}

	public string ResourceProductionInProgress
	{
		get { return Language.listId["id1109"]; }
	}

	public string ChooseTimeTillBeginningOfJointOnslaughtOfTargetWithinAllForcesUnitedUnderYourBanners
	{
		get { return Language.listId["id6253"]; }
	}

	public string YourForcesAreLeavingLocation
	{
		get { return Language.listId["id1112"]; }
	}

	/// <summary>
	/// Power reads id2007 here, and Alliance further down reads id2006. Both differ from the Power
	/// and Alliance keys in the other classes.
	/// </summary>
	public string Power
	{
		get { return Language.listId["id2007"]; }
	}

	public string Title
	{
		get { return Language.listId["id6326"]; }
	}

	public string OtherPlayerCityActiveShield
	{
		get { return Language.listId["id7720"]; }
	}

	public string UnderProtection
	{
		get { return Language.listId["id6322"]; }
	}

	public string FoodAmount
	{
		get { return Language.listId["id1105"]; }
	}

	public string CoordinatesChiefs
	{
		get { return Language.listId["id6449"]; }
	}

	/// <summary>
	/// This caption (id6252) and ChooseTimeTillBeginningOfJointOnslaught… (id6253) sit numerically
	/// next to the Timing keys id6255–id6260, but they are separate properties, not array entries.
	/// </summary>
	public string Connected_Win_Name_BeginningOfOnslaught
	{
		get { return Language.listId["id6252"]; }
	}

	public string Invaders_Text_Part1
	{
		get { return Language.listId["id7866"]; }
	}

	public string RequiredItemsIsMissing
	{
		get { return Language.listId["id7451"]; }
	}

	public string YourForcesAreInLocation
	{
		get { return Language.listId["id1110"]; }
	}

	public string WithHelpOfItemYouAtAnyMomentCanMoveYourCity
	{
		get { return Language.listId["id2808"]; }
	}

	public string Level
	{
		get { return Language.listId["id2797"]; }
	}

	public string SilverAmount
	{
		get { return Language.listId["id1104"]; }
	}

	public string PlacePowerCapturedYourClanAndIsInProtectedYouCanSendItToTheirReinforcement
	{
		get { return Language.listId["id6451"]; }
	}

	public string YourForcesAreAttackingLocation
	{
		get { return Language.listId["id1111"]; }
	}

	public string InfoGoldMine_TextCaption
	{
		get { return Language.listId["id7540"]; }
	}

	public string IsMissing
	{
		get { return Language.listId["id1792"]; }
	}

	public string InCityRunsPeaceTreatyAttackOrEspionageIsImpossible
	{
		get { return Language.listId["id2799"]; }
	}

	public string WoodAmount
	{
		get { return Language.listId["id1103"]; }
	}

	public string LocationLevel
	{
		get { return Language.listId["id1102"]; }
	}

	public string InfoGoldOfGodsMine_Text
	{
		get { return Language.listId["id11610"]; }
	}

	public string StoneAmount
	{
		get { return Language.listId["id1108"]; }
	}

	public string Alliance
	{
		get { return Language.listId["id2006"]; }
	}

	public string MovingCityIsImpossible
	{
		get { return Language.listId["id2794"]; }
	}

	public string Invaders_Text_Part3
	{
		get { return Language.listId["id7932"]; }
	}

	public string PlacePowerCapturedByAStrangerClansAndIsInProtectedAttackLocationIsNotPossible
	{
		get { return Language.listId["id6450"]; }
	}

	public string GoldMineDisappear
	{
		get { return Language.listId["id11652"]; }
	}

	/// <summary>
	/// The 5 in this name is part of the name only. The getter returns whatever text id7452 holds
	/// and checks no level.
	/// </summary>
	public string NotCapturedCantMoveTownTownLevelIsAbove5
	{
		get { return Language.listId["id7452"]; }
	}

	public string GoldAmount
	{
		get { return Language.listId["id1107"]; }
	}

	public string Invaders_Text_Part2
	{
		get { return Language.listId["id7930"]; }
	}

	public string Invaders_Text_Caption1
	{
		get { return Language.listId["id7929"]; }
	}

	public string WhilePlaceOfPowerIsInStatusUnderProtectionYouCantAttackIt
	{
		get { return Language.listId["id6323"]; }
	}

	public string ThisIsYourCity
	{
		get { return Language.listId["id2004"]; }
	}

	public string ThisLocationIsFree
	{
		get { return Language.listId["id1100"]; }
	}

	public string InfoGoldMine_Text
	{
		get { return Language.listId["id7539"]; }
	}

	public string GoldOfTheGodsTimer_Text
	{
		get { return Language.listId["id11608"]; }
	}

	public string ThisCityBelongsToYou
	{
		get { return Language.listId["id2804"]; }
	}

	public string Siege
	{
		get { return Language.listId["id6321"]; }
	}

	public string MillennialForest
	{
		get { return Language.listId["id6810"]; }
	}

	public string MovingCityIsPossible
	{
		get { return Language.listId["id2795"]; }
	}

	public string OhJarlGodsFavorYouByRevealingPlaceOfPower
	{
		get { return Language.listId["id6417"]; }
	}

	public string Open
	{
		get { return Language.listId["id6320"]; }
	}

	/// <summary>
	/// Backing field for Timing; null until the first read.
	/// </summary>
	SimpleJson.JSONArray _Timing;
	/// <summary>
	/// On first read, builds a six-entry array from id6255 through id6260 in ascending order, so
	/// index i maps to key id(6255 + i); for example, index 4 gives id6259. Later reads return the
	/// same array without new lookups.
	/// </summary>
	public SimpleJson.JSONArray Timing
	{
		get
		{
			if (_Timing != null) return _Timing;
			_Timing = new SimpleJson.JSONArray();
			_Timing.Add(Language.listId["id6255"]);
			_Timing.Add(Language.listId["id6256"]);
			_Timing.Add(Language.listId["id6257"]);
			_Timing.Add(Language.listId["id6258"]);
			_Timing.Add(Language.listId["id6259"]);
			_Timing.Add(Language.listId["id6260"]);
			return _Timing;
		}
	}
}
/// <summary>
/// The getters resolve their text from Language.listId on each read, and this class caches nothing.
/// The property names do not follow key order; for example, HelpMeFasterUpgradeNNToNLevel reads
/// id225 while HelpMeConstructBuildingOfLevel reads id2106.
/// </summary>
public class XAlliance_PlayerIn_HelpClan_Screen
{
	public string HelpMeConstructBuildingOfLevel
	{
		get { return Language.listId["id2106"]; }
	}

	public string LoyaltyPoints
	{
		get { return Language.listId["id2105"]; }
	}

	public string Building
	{
		get { return Language.listId["id6005"]; }
	}

	public string YouHaventRequestedHelp
	{
		get { return Language.listId["id11595"]; }
	}

	public string Win_Name
	{
		get { return Language.listId["id2103"]; }
	}

	public string Knowledge
	{
		get { return Language.listId["id6004"]; }
	}

	public string Tab_ReceivedRequests
	{
		get { return Language.listId["id11592"]; }
	}

	/// <summary>
	/// Returns the raw text for id225 with no formatting, so any values shown with it are inserted
	/// by the caller.
	/// </summary>
	public string HelpMeFasterUpgradeNNToNLevel
	{
		get { return Language.listId["id225"]; }
	}

	public string PointsTodayEarned
	{
		get { return Language.listId["id901"]; }
	}

	public string Tab_YourRequests
	{
		get { return Language.listId["id11593"]; }
	}

	/// <summary>
	/// Like RunningProcessesAtMomentNo and RequestsForAssistanceNo, this returns display text only;
	/// the property reads no counters or timers.
	/// </summary>
	public string TodayYouEarnedMaximumPointsAbilityGetPointsWillBeAvailableThrough
	{
		get { return Language.listId["id5882"]; }
	}

	public string Loyalty
	{
		get { return Language.listId["id2976"]; }
	}

	public string RunningProcessesAtMomentNo
	{
		get { return Language.listId["id11567"]; }
	}

	public string Prowess
	{
		get { return Language.listId["id5807"]; }
	}

	public string HelpParticipantsInYourClanTheHigherLevelOfPalaceTheMoreHelpYouCanGet
	{
		get { return Language.listId["id2107"]; }
	}

	public string RequestsForAssistanceNo
	{
		get { return Language.listId["id5883"]; }
	}

	public string HereYouCanAskYourClansmenHelp_Text
	{
		get { return Language.listId["id11594"]; }
	}
}
/// <summary>
/// This class holds string getters only, with no cached arrays, so each read goes to
/// Language.listId. VipPoints (id223) and Power (id224) use neighbouring keys but are independent
/// properties.
/// </summary>
public class XBank_Dialog
{
	public string ForFree
	{
		get { return Language.listId["id3461"]; }
	}

	public string OldPrice
	{
		get { return Language.listId["id3456"]; }
	}

	public string ForYouOnlyJarlN
	{
		get { return Language.listId["id5868"]; }
	}

	public string SpecialBonus
	{
		get { return Language.listId["id5804"]; }
	}

	public string BestOfferForWiseJarl
	{
		get { return Language.listId["id3452"]; }
	}

	public string ThisOfferOnlyConsistsOfGold
	{
		get { return Language.listId["id8161"]; }
	}

	/// <summary>
	/// Returns display text only; the getter starts no connection.
	/// </summary>
	public string ConnectingToThePaymentServer
	{
		get { return Language.listId["id11363"]; }
	}

	public string Power
	{
		get { return Language.listId["id224"]; }
	}

	public string VipPoints
	{
		get { return Language.listId["id223"]; }
	}

	public string Remained
	{
		get { return Language.listId["id3451"]; }
	}

	public string Connected_Win_Name_Items
	{
		get { return Language.listId["id3455"]; }
	}

	public string BonusGold
	{
		get { return Language.listId["id7837"]; }
	}

	public string Connected_Win_Name_LucrativeOffer
	{
		get { return Language.listId["id5864"]; }
	}

	public string MoreInfoOnItemBonuses
	{
		get { return Language.listId["id11437"]; }
	}

	public string SpecialOffer
	{
		get { return Language.listId["id3450"]; }
	}

	/// <summary>
	/// OfferListCanRefreshOver and RefreshListForNewOffers (id8084) only return text; no refresh or
	/// countdown logic lives in this class.
	/// </summary>
	public string OfferListCanRefreshOver
	{
		get { return Language.listId["id8085"]; }
	}

	public string Win_Name
	{
		get { return Language.listId["id3449"]; }
	}

	public string RefreshListForNewOffers
	{
		get { return Language.listId["id8084"]; }
	}

	public string ShowAllItems
	{
		get { return Language.listId["id5805"]; }
	}
}
///<summary>
///Allies - Clan tab - Clan statistics screen
///</summary>
public class XAlliance_PlayerIn_Statistics_Screen
{
	/// <summary>
	/// The string getters read listId on each call; AllianceStatistics is the only cached member.
	/// DestroyedForces here is id2089, not the id2906 used by
	/// XStronghold_Statistics_Rating_Screen.DestroyedForces.
	/// </summary>
	public string Earned
	{
		get { return Language.listId["id2097"]; }
	}

	public string DestroyedCities
	{
		get { return Language.listId["id2093"]; }
	}

	public string LostForces
	{
		get { return Language.listId["id2090"]; }
	}

	public string RatioWinsDefeats
	{
		get { return Language.listId["id2096"]; }
	}

	public string DestroyedForces
	{
		get { return Language.listId["id2089"]; }
	}

	public string Win_Name
	{
		get { return Language.listId["id2088"]; }
	}

	public string DestroyedTraps
	{
		get { return Language.listId["id2091"]; }
	}

	public string RatioKillsDeaths
	{
		get { return Language.listId["id2092"]; }
	}

	public string Defeats
	{
		get { return Language.listId["id2095"]; }
	}

	public string Wins
	{
		get { return Language.listId["id2094"]; }
	}

	/// <summary>
	/// Backing field for AllianceStatistics; null until the first read, then returned as is.
	/// </summary>
	SimpleJson.JSONArray _AllianceStatistics;
	/// <summary>
	/// On first read, builds a 49-entry array: index 0 is id5578, indices 1–47 are the consecutive
	/// keys id6022–id6068, and index 48 is id8153. For example, index 10 gives id6031 (6021 + 10),
	/// and index 47 gives id6068.
	/// </summary>
	public SimpleJson.JSONArray AllianceStatistics
	{
		get
		{
			if (_AllianceStatistics != null) return _AllianceStatistics;
			_AllianceStatistics = new SimpleJson.JSONArray();
			// The first entry is the lone id5578, so the rule key = 6021 + index holds only for
			// indices 1 to 47.
			_AllianceStatistics.Add(Language.listId["id5578"]);
			_AllianceStatistics.Add(Language.listId["id6022"]);
			_AllianceStatistics.Add(Language.listId["id6023"]);
			_AllianceStatistics.Add(Language.listId["id6024"]);
			_AllianceStatistics.Add(Language.listId["id6025"]);
			_AllianceStatistics.Add(Language.listId["id6026"]);
			_AllianceStatistics.Add(Language.listId["id6027"]);
			_AllianceStatistics.Add(Language.listId["id6028"]);
			_AllianceStatistics.Add(Language.listId["id6029"]);
			_AllianceStatistics.Add(Language.listId["id6030"]);
			_AllianceStatistics.Add(Language.listId["id6031"]);
			_AllianceStatistics.Add(Language.listId["id6032"]);
			_AllianceStatistics.Add(Language.listId["id6033"]);
			_AllianceStatistics.Add(Language.listId["id6034"]);
			_AllianceStatistics.Add(Language.listId["id6035"]);
			_AllianceStatistics.Add(Language.listId["id6036"]);
			_AllianceStatistics.Add(Language.listId["id6037"]);
			_AllianceStatistics.Add(Language.listId["id6038"]);
			_AllianceStatistics.Add(Language.listId["id6039"]);
			_AllianceStatistics.Add(Language.listId["id6040"]);
			_AllianceStatistics.Add(Language.listId["id6041"]);
			_AllianceStatistics.Add(Language.listId["id6042"]);
			_AllianceStatistics.Add(Language.listId["id6043"]);
			_AllianceStatistics.Add(Language.listId["id6044"]);
			_AllianceStatistics.Add(Language.listId["id6045"]);
			_AllianceStatistics.Add(Language.listId["id6046"]);
			_AllianceStatistics.Add(Language.listId["id6047"]);
			_AllianceStatistics.Add(Language.listId["id6048"]);
			_AllianceStatistics.Add(Language.listId["id6049"]);
			_AllianceStatistics.Add(Language.listId["id6050"]);
			_AllianceStatistics.Add(Language.listId["id6051"]);
			_AllianceStatistics.Add(Language.listId["id6052"]);
			_AllianceStatistics.Add(Language.listId["id6053"]);
			_AllianceStatistics.Add(Language.listId["id6054"]);
			_AllianceStatistics.Add(Language.listId["id6055"]);
			_AllianceStatistics.Add(Language.listId["id6056"]);
			_AllianceStatistics.Add(Language.listId["id6057"]);
			_AllianceStatistics.Add(Language.listId["id6058"]);
			_AllianceStatistics.Add(Language.listId["id6059"]);
			_AllianceStatistics.Add(Language.listId["id6060"]);
			_AllianceStatistics.Add(Language.listId["id6061"]);
			_AllianceStatistics.Add(Language.listId["id6062"]);
			_AllianceStatistics.Add(Language.listId["id6063"]);
			_AllianceStatistics.Add(Language.listId["id6064"]);
			_AllianceStatistics.Add(Language.listId["id6065"]);
			_AllianceStatistics.Add(Language.listId["id6066"]);
			_AllianceStatistics.Add(Language.listId["id6067"]);
			_AllianceStatistics.Add(Language.listId["id6068"]);
			// The last entry, index 48, breaks the run with id8153. Anything appended after it
			// becomes index 49, and inserting earlier shifts this entry.
			_AllianceStatistics.Add(Language.listId["id8153"]);
			return _AllianceStatistics;
		}
	}
}
///<summary>
///RATING - STRONGHOLD STATISTICS
///</summary>
public class XStronghold_Statistics_Rating_Screen
{
	/// <summary>
	/// Five getters, each reading listId per call with nothing cached. CollectedResources uses
	/// id2909, the highest key here, although it is declared first.
	/// </summary>
	public string CollectedResources
	{
		get { return Language.listId["id2909"]; }
	}

	public string Power
	{
		get { return Language.listId["id2905"]; }
	}

	public string RatioOfKillsLossesOfWarriors
	{
		get { return Language.listId["id2907"]; }
	}

	public string SuccessfullyAttackedCities
	{
		get { return Language.listId["id2908"]; }
	}

	public string DestroyedForces
	{
		get { return Language.listId["id2906"]; }
	}
}
///<summary>
///Apply to join.
///</summary>
public class XAlliance_PlayerIn_ApplicationsForMembership_Screen
{
	/// <summary>
	/// Four getters, each reading listId per call. Coordinates here is id2146, separate from
	/// XLocations_Dialog.Coordinates at id6325.
	/// </summary>
	public string Sent
	{
		get { return Language.listId["id2147"]; }
	}

	public string Win_Name
	{
		get { return Language.listId["id2142"]; }
	}

	public string Power
	{
		get { return Language.listId["id2145"]; }
	}

	public string Coordinates
	{
		get { return Language.listId["id2146"]; }
	}
}
