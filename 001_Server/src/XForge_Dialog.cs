/*
 * Serves a fixed set of UI text strings, each fetched from the Language.listId table under a
 * hard-coded key, plus two ordered lists of such strings packed into SimpleJson JSONArray objects.
 * The plain string properties index the table again on every read, so they return whatever the
 * table holds at that moment. The two list properties build their array on first read and store it
 * in a private field. Every later read returns that same instance, so its contents reflect the
 * table as it was at that first read. No getter checks for a key before indexing Language.listId,
 * so every key must already be there when its getter runs.
 */
using UnityEngine;
using SimpleJson;

/// <summary>
/// An instance holds no state except the two cached arrays. Separate instances therefore build and
/// keep their own copies of those arrays, while the plain string properties of all instances read
/// the same Language.listId table.
/// </summary>
public class XForge_Dialog
{
	#region Global Redmine #9348 putting right tabs name in every language
   	/// <summary>
   	/// Stays null until Material_Types is first read. After that it holds the built seven-entry
   	/// array for the life of this instance, because nothing in the class clears or replaces it.
   	/// </summary>
   	private JSONArray _Material_Types;
    /// <summary>
    /// Entries are appended in a fixed order, so callers can address them by position. Index 0
    /// holds the text under id1998, index 5 the text under id2003, and index 6, the last, the text
    /// under id5512.
    /// </summary>
    public JSONArray Material_Types {
		get {
			// A non-null field is the only sign that the list was already built. Reading the
			// property twice therefore performs the seven lookups once and returns the identical
			// array object both times.
			if(this._Material_Types != null)
				return this._Material_Types;
			
			// The new array is stored in the field before it is filled, and each Add below appends
			// at the end. The order of the Add calls alone decides which position each key's text
			// occupies.
			this._Material_Types = new JSONArray();
			// The first six keys form an unbroken run, id1998 through id2003, and fill positions 0
			// through 5.
			this._Material_Types.Add(Language.listId["id1998"]);
			this._Material_Types.Add(Language.listId["id1999"]);
			this._Material_Types.Add(Language.listId["id2000"]);
			this._Material_Types.Add(Language.listId["id2001"]);
			this._Material_Types.Add(Language.listId["id2002"]);
			this._Material_Types.Add(Language.listId["id2003"]);
			// This last key falls outside that run. Inserting a new entry anywhere above it would
			// move it from position 6 and shift what callers get when they read by index.
			this._Material_Types.Add(Language.listId["id5512"]);
			
			// Callers receive the cached instance itself, not a copy. Any Add or change a caller
			// makes to the returned array is seen by every later reader of this property on the
			// same instance.
			return this._Material_Types;
		}
	}
    #endregion
    /// <summary>
    /// This getter, like each plain string property below, has no backing field. It returns
    /// Language.listId["id5339"] as found at the time of the read, so a change to the table between
    /// two reads yields different text.
    /// </summary>
    public string YouCanChooseMaterialOfAnyTypeOfThoseThatYouHaveMaterialTypeMatchesColorOfBackgroundIfCertainTypeOfMaterialIsMissingWindowOfSlotWillBeBlockedOnTypeOfSelectedMaterialsWillDependQualityOfCraftingItem
    {
        get
        {
            return Language.listId["id5339"];
        }
    }
    /// <summary>
    /// The property name gives no hint of the key; the mapping from property to key exists only in
    /// these getters. Renaming a property keeps its text, while changing a key changes what the
    /// property returns.
    /// </summary>
    public string Win_Name
    {
        get
        {
            return Language.listId["id1961"];
        }
    }
    public string Bonuses
    {
        get
        {
            return Language.listId["id5331"];
        }
    }
    /// <summary>
    /// SeparatorInvadersItem reads id7865 and SeparatorPlayerItem, further down, reads id7864. They
    /// are declared in the reverse order of their key numbers, and declaration order has no effect
    /// on either result.
    /// </summary>
    public string SeparatorInvadersItem
    {
        get
        {
            return Language.listId["id7865"];
        }
    }
    public string NotEnoughMaterials
    {
        get
        {
            // NotEnoughMaterials, NotEnoughMaterialsToCombine and NotEnoughMaterialsBuySome read
            // three different keys (id1696, id1978, id1702). Each text can therefore differ in the
            // table without affecting the other two.
            return Language.listId["id1696"];
        }
    }
    public string CreateForResources
    {
        get
        {
            return Language.listId["id5335"];
        }
    }
    /// <summary>
    /// The SubTab_ and Tab_ properties are separate getters with separate keys. None of them is
    /// gathered into a list the way Material_Types gathers its entries.
    /// </summary>
    public string SubTab_Armors
    {
        get
        {
            return Language.listId["id1981"];
        }
    }
    public string SubTab_Items
    {
        get
        {
            return Language.listId["id1970"];
        }
    }
    public string SubTab_Materials
    {
        get
        {
            return Language.listId["id1964"];
        }
    }
    public string Tab_Items
    {
        get
        {
            return Language.listId["id1967"];
        }
    }
    public string YouCanGetMoreMaterialsFollowingWays
    {
        get
        {
            // YouCanGetMoreMaterialsFollowingWays and the three By... properties read keys id1697
            // through id1700, but each is a separate getter. Nothing here joins them into one text
            // or list, so any grouping on screen is up to the caller.
            return Language.listId["id1697"];
        }
    }
    public string NoEquipment
    {
        get
        {
            return Language.listId["id1802"];
        }
    }
    public string ByPurchasingChestsInItemStore
    {
        get
        {
            return Language.listId["id1700"];
        }
    }
    public string ChoiceOfMaterialType
    {
        get
        {
            return Language.listId["id5338"];
        }
    }
    public string CreatingInProgress
    {
        get
        {
            return Language.listId["id1984"];
        }
    }
    /// <summary>
    /// SubTab_Weapon reads id4990, well apart from the id1980 to id1983 keys read by
    /// SubTab_Helmets, SubTab_Armors, SubTab_Boots and SubTab_Gloves. The code relies on no
    /// ordering among key numbers.
    /// </summary>
    public string SubTab_Weapon
    {
        get
        {
            return Language.listId["id4990"];
        }
    }
    public string ChancesOfGettingItemOfCertainType
    {
        get
        {
            // ChancesOfGettingItemOfCertainType, TypeOfItem and Type read id2491, id2492 and
            // id2489, and HeroOfNLevel reads id2490 from the same small range. All four remain
            // independent lookups.
            return Language.listId["id2491"];
        }
    }
    public string MaterialMaxLevel
    {
        get
        {
            return Language.listId["id2020"];
        }
    }
    public string TypeOfItem
    {
        get
        {
            return Language.listId["id2492"];
        }
    }
    public string NotEnoughMaterialsToCombine
    {
        get
        {
            return Language.listId["id1978"];
        }
    }
    public string CraftingItemInProgress
    {
        get
        {
            return Language.listId["id5337"];
        }
    }
    public string SubTab_Boots
    {
        get
        {
            return Language.listId["id1982"];
        }
    }
    public string SeparatorPlayerItem
    {
        get
        {
            return Language.listId["id7864"];
        }
    }
    public string CombineMaterialsToImproveTheirQuality
    {
        get
        {
            return Language.listId["id1963"];
        }
    }
    public string Tab_Storage
    {
        get
        {
            return Language.listId["id1965"];
        }
    }
    public string NoMaterials
    {
        get
        {
            return Language.listId["id1801"];
        }
    }
    public string EquippedOnTheHeroWhoIsOutOfTheTown
    {
        get
        {
            // Reads id11352, which lies past the end of the id11053 to id11331 run used by
            // BonusesOfMaterialsForCraft, so this text is not one of that list's entries.
            return Language.listId["id11352"];
        }
    }
    public string NotAvailable
    {
        get
        {
            return Language.listId["id5334"];
        }
    }
    public string SubTab_Gloves
    {
        get
        {
            return Language.listId["id1983"];
        }
    }
    public string HeroLevel
    {
        get
        {
            return Language.listId["id8193"];
        }
    }
    public string CreateForGold
    {
        get
        {
            return Language.listId["id5336"];
        }
    }
    public string Tab_Info
    {
        get
        {
            return Language.listId["id1962"];
        }
    }
    public string Connected_Win_Name_CraftingItem
    {
        get
        {
            // Returns only the string stored under id5333. It does not substitute Win_Name or any
            // other property's text.
            return Language.listId["id5333"];
        }
    }
    public string BtnInForge
    {
        get
        {
            return Language.listId["id8204"];
        }
    }
    public string SubTab_Helmets
    {
        get
        {
            return Language.listId["id1980"];
        }
    }
    public string ByCompletingTasksAndReceivingRewards
    {
        get
        {
            return Language.listId["id1698"];
        }
    }
    public string All
    {
        get
        {
            // All reads id1979, which sits between the key of NotEnoughMaterialsToCombine (id1978)
            // and that of SubTab_Helmets (id1980). Adjacent key numbers imply nothing about how
            // the texts are used.
            return Language.listId["id1979"];
        }
    }
    public string NOfTypeN
    {
        get
        {
            // The text is returned exactly as the table holds it. No formatting or value
            // substitution happens here, so any filling-in is left to the caller.
            return Language.listId["id5332"];
        }
    }
    public string HeroOfNLevel
    {
        get
        {
            // Like NOfTypeN, this returns the stored text unformatted, and the caller supplies any
            // values it needs.
            return Language.listId["id2490"];
        }
    }
    public string ChooseAnyMaterialAndItWillAutomaticallyPlacedInSlotsForCombining
    {
        get
        {
            return Language.listId["id1703"];
        }
    }
    public string ImpossibleToUpgradeEpicMaterial
    {
        get
        {
            // Performs no test of its own and only returns text. When to show it is decided
            // outside this class.
            return Language.listId["id1806"];
        }
    }
    public string ByCapturingResourceLocationsOnGlobalMap
    {
        get
        {
            return Language.listId["id1699"];
        }
    }
    public string PlayerHas
    {
        get
        {
            return Language.listId["id1971"];
        }
    }
    public string Tab_Materials
    {
        get
        {
            return Language.listId["id1966"];
        }
    }
    public string Type
    {
        get
        {
            return Language.listId["id2489"];
        }
    }
    public string NotEnoughMaterialsBuySome
    {
        get
        {
            return Language.listId["id1702"];
        }
    }

   	/// <summary>
   	/// Null until BonusesOfMaterialsForCraft is first read. After that it holds the built 301-entry
   	/// array for the life of this instance.
   	/// </summary>
   	private JSONArray _BonusesOfMaterialsForCraft;
   	/// <summary>
   	/// Builds a 301-entry list in four runs of keys. Positions 0 to 12 take id3318 to id3330,
   	/// positions 13 to 15 take id7956 to id7958, positions 16 to 21 take id8282 to id8287, and
   	/// positions 22 to 300 take id11053 to id11331.
   	/// </summary>
   	public JSONArray BonusesOfMaterialsForCraft {
   		get {
   			// Follows the same caching rule as Material_Types: once the list is built, later reads
   			// skip all 301 lookups and return the same array object.
   			if(this._BonusesOfMaterialsForCraft != null)
   				return this._BonusesOfMaterialsForCraft;
   		
			// The field is assigned the empty array first and filled afterwards. The order of the
			// Add calls fixes each entry's index.
			this._BonusesOfMaterialsForCraft = new JSONArray();
			// First run of 13 keys: position p from 0 to 12 holds id(3318 + p), so position 12 is
			// id3330.
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3318"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3319"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3320"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3321"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3322"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3323"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3324"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3325"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3326"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3327"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3328"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3329"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id3330"]);
			// Second run of three keys starts at position 13: id7956 at 13, id7957 at 14 and
			// id7958 at 15.
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id7956"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id7957"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id7958"]);
			// Third run of six keys starts at position 16, running from id8282 at 16 through
			// id8287 at 21.
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id8282"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id8283"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id8284"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id8285"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id8286"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id8287"]);
			// Fourth run of 279 keys starts at position 22, and position p holds id(11031 + p).
			// For example, position 22 is id11053, position 100 is id11131 and position 300 is
			// id11331.
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11053"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11054"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11055"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11056"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11057"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11058"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11059"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11060"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11061"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11062"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11063"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11064"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11065"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11066"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11067"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11068"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11069"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11070"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11071"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11072"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11073"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11074"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11075"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11076"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11077"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11078"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11079"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11080"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11081"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11082"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11083"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11084"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11085"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11086"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11087"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11088"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11089"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11090"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11091"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11092"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11093"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11094"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11095"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11096"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11097"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11098"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11099"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11100"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11101"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11102"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11103"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11104"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11105"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11106"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11107"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11108"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11109"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11110"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11111"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11112"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11113"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11114"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11115"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11116"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11117"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11118"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11119"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11120"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11121"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11122"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11123"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11124"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11125"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11126"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11127"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11128"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11129"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11130"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11131"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11132"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11133"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11134"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11135"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11136"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11137"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11138"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11139"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11140"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11141"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11142"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11143"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11144"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11145"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11146"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11147"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11148"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11149"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11150"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11151"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11152"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11153"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11154"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11155"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11156"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11157"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11158"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11159"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11160"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11161"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11162"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11163"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11164"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11165"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11166"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11167"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11168"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11169"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11170"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11171"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11172"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11173"]);
			// Checks the formula mid-run: this entry is position 143 and holds id11174, which
			// equals 11031 + 143.
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11174"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11175"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11176"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11177"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11178"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11179"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11180"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11181"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11182"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11183"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11184"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11185"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11186"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11187"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11188"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11189"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11190"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11191"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11192"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11193"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11194"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11195"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11196"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11197"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11198"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11199"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11200"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11201"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11202"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11203"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11204"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11205"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11206"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11207"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11208"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11209"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11210"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11211"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11212"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11213"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11214"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11215"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11216"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11217"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11218"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11219"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11220"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11221"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11222"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11223"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11224"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11225"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11226"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11227"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11228"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11229"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11230"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11231"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11232"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11233"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11234"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11235"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11236"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11237"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11238"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11239"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11240"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11241"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11242"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11243"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11244"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11245"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11246"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11247"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11248"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11249"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11250"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11251"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11252"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11253"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11254"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11255"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11256"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11257"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11258"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11259"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11260"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11261"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11262"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11263"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11264"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11265"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11266"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11267"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11268"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11269"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11270"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11271"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11272"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11273"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11274"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11275"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11276"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11277"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11278"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11279"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11280"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11281"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11282"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11283"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11284"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11285"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11286"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11287"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11288"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11289"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11290"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11291"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11292"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11293"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11294"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11295"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11296"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11297"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11298"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11299"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11300"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11301"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11302"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11303"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11304"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11305"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11306"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11307"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11308"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11309"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11310"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11311"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11312"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11313"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11314"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11315"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11316"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11317"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11318"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11319"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11320"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11321"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11322"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11323"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11324"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11325"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11326"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11327"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11328"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11329"]);
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11330"]);
			// Final entry, at position 300. Appending keys after it leaves every existing index
			// unchanged, while inserting or removing one earlier shifts every later position by
			// one.
			this._BonusesOfMaterialsForCraft.Add(Language.listId["id11331"]);
			// Returns the cached instance itself. A caller that alters it changes what every later
			// reader of this property sees on this instance.
			return this._BonusesOfMaterialsForCraft;
   		}
   	}
}
