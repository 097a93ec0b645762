
            /*
             * Nested classes whose getters each return display text for one dialog or screen, read
             * from the type-level Language.listId table under a fixed key. Single-text getters
             * look the key up again on every read and cast the result to string. So they always
             * reflect the table's current content. The array getters build a SimpleJson.JSONArray
             * of several entries on first read, cache it in a private field of the instance, and
             * return that same array on later reads. The classes share no state with each other;
             * their only common dependency is Language.listId, which must already hold the needed
             * keys when a getter runs.
             */
            using Braredex.Vikings.Server.API;


/// <summary>
/// Stateless apart from the two lazily built arrays, so one instance can serve every read. Each
/// string getter does a fresh table lookup, which means constructing the class does no lookups at
/// all; they happen only when a property is read.
/// </summary>
public class XJewellery_Dialog
{
    /// <summary>
    /// Reads the table on every access instead of storing the text. A change made to
    /// Language.listId between two reads is seen by the second read.
    /// </summary>
    public string TabInlay_Text
    {
        get
        {
            return (string)Language.listId["id8191"];
        }
    }

    /// <summary>
    /// Same lookup-and-cast pattern as the other text getters: key in, string out. The key differs
    /// per property and is the only thing a maintainer changes to point the property at other text.
    /// </summary>
    public string GetStones
    {
        get
        {
            return (string)Language.listId["id8201"];
        }
    }

    /// <summary>
    /// The cast to string is explicit, so the value stored under this key must be convertible to
    /// string for the getter to return normally.
    /// </summary>
    public string MaxStoneClassInlay
    {
        get
        {
            return (string)Language.listId["id8213"];
        }
    }

    /// <summary>
    /// Two properties in this class share the same lookup pattern but not a key. Swapping keys
    /// between getters swaps the visible text with no compile-time warning, so keys should be
    /// edited with care.
    /// </summary>
    public string CombineStoneForUpgradeClass
    {
        get
        {
            return (string)Language.listId["id8173"];
        }
    }
    /// <summary>
    /// Backing store for StoneClassType. It stays null until the getter's first read and afterwards
    /// holds the array built then. Nothing else in the class assigns it.
    /// </summary>
    private SimpleJson.JSONArray _StoneClassType;
    
    /// <summary>
    /// Returns a seven-entry array, indexes 0 to 6. Entries are added in key order, so a caller
    /// using an index gets the entry added in that position. For example, index 0 holds the value
    /// stored under the first key added and index 6 the last. An index of 7 or more falls outside
    /// the array.
    /// </summary>
    public SimpleJson.JSONArray StoneClassType
    {
        get
        {
            // The cache check makes every read after the first return the same array object. The
            // table lookups below therefore run only once per instance.
            if (_StoneClassType != null)
                return _StoneClassType;
            // A fresh array is created and assigned to the field before it is filled. The fill
            // runs in the same call, so the first caller gets the complete array.
            _StoneClassType = new SimpleJson.JSONArray();
            // Entries are added as the raw stored values, without the string cast the single-text
            // getters apply. Readers of the array receive the table's own value objects, not
            // converted strings.
            _StoneClassType.Add(Language.listId["id11345"]);
            _StoneClassType.Add(Language.listId["id11346"]);
            _StoneClassType.Add(Language.listId["id11347"]);
            _StoneClassType.Add(Language.listId["id11348"]);
            _StoneClassType.Add(Language.listId["id11349"]);
            _StoneClassType.Add(Language.listId["id11350"]);
            _StoneClassType.Add(Language.listId["id11351"]);
            // Later reads skip the lookups, so the array keeps the entries obtained on this first
            // read even if Language.listId changes afterwards. The string getters would show such
            // a change.
            return _StoneClassType;
        }
    }

    /// <summary>
    /// Looked up again on every read, like the other tab captions in this class.
    /// </summary>
    public string TabName_Combine
    {
        get
        {
            return (string)Language.listId["id8172"];
        }
    }

    public string JewelleryTab_Info
    {
        get
        {
            return (string)Language.listId["id8212"];
        }
    }

    /// <summary>
    /// Read-only like every property here: there is no setter, so callers cannot override the text
    /// except by changing the table entry itself.
    /// </summary>
    public string Empty
    {
        get
        {
            return (string)Language.listId["id8196"];
        }
    }

    public string AmountStoneSlot
    {
        get
        {
            return (string)Language.listId["id8194"];
        }
    }

    public string RuneInlay
    {
        get
        {
            return (string)Language.listId["id8214"];
        }
    }

    public string ForGetStoneYouMustHaveLevelBuilding
    {
        get
        {
            return (string)Language.listId["id8180"];
        }
    }

    public string StoneInlaySpeed
    {
        get
        {
            return (string)Language.listId["id8215"];
        }
    }

    /// <summary>
    /// Another class below also has a property with this name, but it reads a different key. The
    /// two are independent texts despite the shared name.
    /// </summary>
    public string PlayerHas
    {
        get
        {
            return (string)Language.listId["id8192"];
        }
    }

    /// <summary>
    /// Button caption, fetched on demand. There is no caching, so frequent reads each repeat the
    /// table lookup.
    /// </summary>
    public string BtnInsert
    {
        get
        {
            return (string)Language.listId["id8198"];
        }
    }

    public string YouDontHaveAnyGems
    {
        get
        {
            return (string)Language.listId["id8260"];
        }
    }

    public string CannotUpgradeStoneMaxLevel
    {
        get
        {
            return (string)Language.listId["id8176"];
        }
    }

    public string CrushGem
    {
        get
        {
            return (string)Language.listId["id8289"];
        }
    }

    public string StoneInfoCaption
    {
        get
        {
            return (string)Language.listId["id8182"];
        }
    }

    public string ResultStoneCombine
    {
        get
        {
            return (string)Language.listId["id8175"];
        }
    }

    public string DismantleEquipment
    {
        get
        {
            return (string)Language.listId["id8202"];
        }
    }

    /// <summary>
    /// Single lookup per read. A missing key is handled however Language.listId handles it; this
    /// getter adds no fallback of its own.
    /// </summary>
    public string RemoveGem
    {
        get
        {
            return (string)Language.listId["id8288"];
        }
    }

    /// <summary>
    /// This is the first of three numbered getters (Text1, Text2, Text3). Each reads its own key,
    /// and nothing here joins them.
    /// </summary>
    public string YouCanGetStoneText1
    {
        get
        {
            return (string)Language.listId["id8183"];
        }
    }

    public string EquipmentBonus
    {
        get
        {
            return (string)Language.listId["id8200"];
        }
    }

    public string ClassDiamondKnifeLowerThanGemClass
    {
        get
        {
            return (string)Language.listId["id8293"];
        }
    }

    public string YouCanGetStoneText2
    {
        get
        {
            return (string)Language.listId["id8184"];
        }
    }

    public string TabName_Inlay
    {
        get
        {
            return (string)Language.listId["id8190"];
        }
    }

    public string TabName_Cache
    {
        get
        {
            return (string)Language.listId["id8259"];
        }
    }

    public string BtnRemove
    {
        get
        {
            return (string)Language.listId["id8199"];
        }
    }

    public string YouHaveForJewelly
    {
        get
        {
            return (string)Language.listId["id8292"];
        }
    }

    public string AttackInvadersOnWorldMap
    {
        get
        {
            return (string)Language.listId["id8301"];
        }
    }

    /// <summary>
    /// Its key lies far from most keys in this class, but it is fetched the same way as its
    /// neighbours.
    /// </summary>
    public string Jewellis
    {
        get
        {
            return (string)Language.listId["id11976"];
        }
    }

    public string ProcessCombineGems
    {
        get
        {
            return (string)Language.listId["id8187"];
        }
    }

    public string StoneForUpgrade
    {
        get
        {
            return (string)Language.listId["id8174"];
        }
    }

    /// <summary>
    /// Backing store for StoneName, null until the first read of that property. It is then filled
    /// once and never reassigned.
    /// </summary>
    private SimpleJson.JSONArray _StoneName;

    /// <summary>
    /// Builds a 201-entry array. Indexes 0 to 18 come from the first, shorter run of keys and
    /// indexes 19 to 200 from the second, longer run. For example, the 20th entry (index 19) is the
    /// first one from the second run.
    /// </summary>
    public SimpleJson.JSONArray StoneName
    {
        get
        {
            // Once the array exists it is returned directly. All 201 lookups below happen only on
            // the first read of this property per instance.
            if (_StoneName != null)
                return _StoneName;
            // The array is created and stored before the entries are added. The whole fill
            // completes within this getter before it returns.
            _StoneName = new SimpleJson.JSONArray();
            // Start of the first run: 19 consecutive keys, one Add each. They become array indexes
            // 0 through 18 in the order written.
            _StoneName.Add(Language.listId["id8263"]);
            _StoneName.Add(Language.listId["id8264"]);
            _StoneName.Add(Language.listId["id8265"]);
            _StoneName.Add(Language.listId["id8266"]);
            _StoneName.Add(Language.listId["id8267"]);
            _StoneName.Add(Language.listId["id8268"]);
            _StoneName.Add(Language.listId["id8269"]);
            _StoneName.Add(Language.listId["id8270"]);
            _StoneName.Add(Language.listId["id8271"]);
            _StoneName.Add(Language.listId["id8272"]);
            _StoneName.Add(Language.listId["id8273"]);
            _StoneName.Add(Language.listId["id8274"]);
            _StoneName.Add(Language.listId["id8275"]);
            _StoneName.Add(Language.listId["id8276"]);
            _StoneName.Add(Language.listId["id8277"]);
            _StoneName.Add(Language.listId["id8278"]);
            _StoneName.Add(Language.listId["id8279"]);
            _StoneName.Add(Language.listId["id8280"]);
            _StoneName.Add(Language.listId["id8281"]);

            // Start of the second run: 182 consecutive keys. They continue the array at index 19,
            // so the last Add in this run lands at index 200.
            _StoneName.Add(Language.listId["id10871"]);
            _StoneName.Add(Language.listId["id10872"]);
            _StoneName.Add(Language.listId["id10873"]);
            _StoneName.Add(Language.listId["id10874"]);
            _StoneName.Add(Language.listId["id10875"]);
            _StoneName.Add(Language.listId["id10876"]);
            _StoneName.Add(Language.listId["id10877"]);
            _StoneName.Add(Language.listId["id10878"]);
            _StoneName.Add(Language.listId["id10879"]);
            _StoneName.Add(Language.listId["id10880"]);
            _StoneName.Add(Language.listId["id10881"]);
            _StoneName.Add(Language.listId["id10882"]);
            _StoneName.Add(Language.listId["id10883"]);
            _StoneName.Add(Language.listId["id10884"]);
            _StoneName.Add(Language.listId["id10885"]);
            _StoneName.Add(Language.listId["id10886"]);
            _StoneName.Add(Language.listId["id10887"]);
            _StoneName.Add(Language.listId["id10888"]);
            _StoneName.Add(Language.listId["id10889"]);
            _StoneName.Add(Language.listId["id10890"]);
            _StoneName.Add(Language.listId["id10891"]);
            _StoneName.Add(Language.listId["id10892"]);
            _StoneName.Add(Language.listId["id10893"]);
            _StoneName.Add(Language.listId["id10894"]);
            _StoneName.Add(Language.listId["id10895"]);
            _StoneName.Add(Language.listId["id10896"]);
            _StoneName.Add(Language.listId["id10897"]);
            _StoneName.Add(Language.listId["id10898"]);
            _StoneName.Add(Language.listId["id10899"]);
            _StoneName.Add(Language.listId["id10900"]);
            _StoneName.Add(Language.listId["id10901"]);
            _StoneName.Add(Language.listId["id10902"]);
            _StoneName.Add(Language.listId["id10903"]);
            _StoneName.Add(Language.listId["id10904"]);
            _StoneName.Add(Language.listId["id10905"]);
            _StoneName.Add(Language.listId["id10906"]);
            _StoneName.Add(Language.listId["id10907"]);
            _StoneName.Add(Language.listId["id10908"]);
            _StoneName.Add(Language.listId["id10909"]);
            _StoneName.Add(Language.listId["id10910"]);
            _StoneName.Add(Language.listId["id10911"]);
            _StoneName.Add(Language.listId["id10912"]);
            _StoneName.Add(Language.listId["id10913"]);
            _StoneName.Add(Language.listId["id10914"]);
            _StoneName.Add(Language.listId["id10915"]);
            _StoneName.Add(Language.listId["id10916"]);
            _StoneName.Add(Language.listId["id10917"]);
            _StoneName.Add(Language.listId["id10918"]);
            _StoneName.Add(Language.listId["id10919"]);
            _StoneName.Add(Language.listId["id10920"]);
            _StoneName.Add(Language.listId["id10921"]);
            _StoneName.Add(Language.listId["id10922"]);
            _StoneName.Add(Language.listId["id10923"]);
            _StoneName.Add(Language.listId["id10924"]);
            _StoneName.Add(Language.listId["id10925"]);
            _StoneName.Add(Language.listId["id10926"]);
            _StoneName.Add(Language.listId["id10927"]);
            _StoneName.Add(Language.listId["id10928"]);
            _StoneName.Add(Language.listId["id10929"]);
            _StoneName.Add(Language.listId["id10930"]);
            _StoneName.Add(Language.listId["id10931"]);
            _StoneName.Add(Language.listId["id10932"]);
            _StoneName.Add(Language.listId["id10933"]);
            _StoneName.Add(Language.listId["id10934"]);
            _StoneName.Add(Language.listId["id10935"]);
            _StoneName.Add(Language.listId["id10936"]);
            _StoneName.Add(Language.listId["id10937"]);
            _StoneName.Add(Language.listId["id10938"]);
            _StoneName.Add(Language.listId["id10939"]);
            _StoneName.Add(Language.listId["id10940"]);
            _StoneName.Add(Language.listId["id10941"]);
            _StoneName.Add(Language.listId["id10942"]);
            _StoneName.Add(Language.listId["id10943"]);
            _StoneName.Add(Language.listId["id10944"]);
            _StoneName.Add(Language.listId["id10945"]);
            _StoneName.Add(Language.listId["id10946"]);
            _StoneName.Add(Language.listId["id10947"]);
            _StoneName.Add(Language.listId["id10948"]);
            _StoneName.Add(Language.listId["id10949"]);
            _StoneName.Add(Language.listId["id10950"]);
            _StoneName.Add(Language.listId["id10951"]);
            _StoneName.Add(Language.listId["id10952"]);
            _StoneName.Add(Language.listId["id10953"]);
            _StoneName.Add(Language.listId["id10954"]);
            _StoneName.Add(Language.listId["id10955"]);
            _StoneName.Add(Language.listId["id10956"]);
            _StoneName.Add(Language.listId["id10957"]);
            _StoneName.Add(Language.listId["id10958"]);
            _StoneName.Add(Language.listId["id10959"]);
            _StoneName.Add(Language.listId["id10960"]);
            _StoneName.Add(Language.listId["id10961"]);
            _StoneName.Add(Language.listId["id10962"]);
            _StoneName.Add(Language.listId["id10963"]);
            _StoneName.Add(Language.listId["id10964"]);
            _StoneName.Add(Language.listId["id10965"]);
            _StoneName.Add(Language.listId["id10966"]);
            _StoneName.Add(Language.listId["id10967"]);
            _StoneName.Add(Language.listId["id10968"]);
            _StoneName.Add(Language.listId["id10969"]);
            _StoneName.Add(Language.listId["id10970"]);
            _StoneName.Add(Language.listId["id10971"]);
            _StoneName.Add(Language.listId["id10972"]);
            _StoneName.Add(Language.listId["id10973"]);
            _StoneName.Add(Language.listId["id10974"]);
            _StoneName.Add(Language.listId["id10975"]);
            _StoneName.Add(Language.listId["id10976"]);
            _StoneName.Add(Language.listId["id10977"]);
            _StoneName.Add(Language.listId["id10978"]);
            _StoneName.Add(Language.listId["id10979"]);
            _StoneName.Add(Language.listId["id10980"]);
            _StoneName.Add(Language.listId["id10981"]);
            _StoneName.Add(Language.listId["id10982"]);
            _StoneName.Add(Language.listId["id10983"]);
            _StoneName.Add(Language.listId["id10984"]);
            _StoneName.Add(Language.listId["id10985"]);
            _StoneName.Add(Language.listId["id10986"]);
            _StoneName.Add(Language.listId["id10987"]);
            _StoneName.Add(Language.listId["id10988"]);
            _StoneName.Add(Language.listId["id10989"]);
            _StoneName.Add(Language.listId["id10990"]);
            _StoneName.Add(Language.listId["id10991"]);
            _StoneName.Add(Language.listId["id10992"]);
            _StoneName.Add(Language.listId["id10993"]);
            _StoneName.Add(Language.listId["id10994"]);
            _StoneName.Add(Language.listId["id10995"]);
            _StoneName.Add(Language.listId["id10996"]);
            _StoneName.Add(Language.listId["id10997"]);
            _StoneName.Add(Language.listId["id10998"]);
            _StoneName.Add(Language.listId["id10999"]);
            _StoneName.Add(Language.listId["id11000"]);
            _StoneName.Add(Language.listId["id11001"]);
            _StoneName.Add(Language.listId["id11002"]);
            _StoneName.Add(Language.listId["id11003"]);
            _StoneName.Add(Language.listId["id11004"]);
            _StoneName.Add(Language.listId["id11005"]);
            _StoneName.Add(Language.listId["id11006"]);
            _StoneName.Add(Language.listId["id11007"]);
            _StoneName.Add(Language.listId["id11008"]);
            _StoneName.Add(Language.listId["id11009"]);
            _StoneName.Add(Language.listId["id11010"]);
            _StoneName.Add(Language.listId["id11011"]);
            _StoneName.Add(Language.listId["id11012"]);
            _StoneName.Add(Language.listId["id11013"]);
            _StoneName.Add(Language.listId["id11014"]);
            _StoneName.Add(Language.listId["id11015"]);
            _StoneName.Add(Language.listId["id11016"]);
            _StoneName.Add(Language.listId["id11017"]);
            _StoneName.Add(Language.listId["id11018"]);
            _StoneName.Add(Language.listId["id11019"]);
            _StoneName.Add(Language.listId["id11020"]);
            _StoneName.Add(Language.listId["id11021"]);
            _StoneName.Add(Language.listId["id11022"]);
            _StoneName.Add(Language.listId["id11023"]);
            _StoneName.Add(Language.listId["id11024"]);
            _StoneName.Add(Language.listId["id11025"]);
            _StoneName.Add(Language.listId["id11026"]);
            _StoneName.Add(Language.listId["id11027"]);
            _StoneName.Add(Language.listId["id11028"]);
            _StoneName.Add(Language.listId["id11029"]);
            _StoneName.Add(Language.listId["id11030"]);
            _StoneName.Add(Language.listId["id11031"]);
            _StoneName.Add(Language.listId["id11032"]);
            _StoneName.Add(Language.listId["id11033"]);
            _StoneName.Add(Language.listId["id11034"]);
            _StoneName.Add(Language.listId["id11035"]);
            _StoneName.Add(Language.listId["id11036"]);
            _StoneName.Add(Language.listId["id11037"]);
            _StoneName.Add(Language.listId["id11038"]);
            _StoneName.Add(Language.listId["id11039"]);
            _StoneName.Add(Language.listId["id11040"]);
            _StoneName.Add(Language.listId["id11041"]);
            _StoneName.Add(Language.listId["id11042"]);
            _StoneName.Add(Language.listId["id11043"]);
            _StoneName.Add(Language.listId["id11044"]);
            _StoneName.Add(Language.listId["id11045"]);
            _StoneName.Add(Language.listId["id11046"]);
            _StoneName.Add(Language.listId["id11047"]);
            _StoneName.Add(Language.listId["id11048"]);
            _StoneName.Add(Language.listId["id11049"]);
            _StoneName.Add(Language.listId["id11050"]);
            _StoneName.Add(Language.listId["id11051"]);
            _StoneName.Add(Language.listId["id11052"]);

            // The returned array keeps the values gathered on first read. Later changes to the
            // table do not reach it because the cache check returns early.
            return _StoneName;
        }
    }

    /// <summary>
    /// Third of the numbered texts; fetched independently of the first two.
    /// </summary>
    public string YouCanGetStoneText3
    {
        get
        {
            return (string)Language.listId["id8185"];
        }
    }

    public string NotAvailable
    {
        get
        {
            return (string)Language.listId["id8197"];
        }
    }

    public string StoneInfoBonusStone
    {
        get
        {
            return (string)Language.listId["id8186"];
        }
    }

    public string AllowsClearSlotFree
    {
        get
        {
            return (string)Language.listId["id8290"];
        }
    }

    /// <summary>
    /// Read on each access and cast to string like the other single-text getters of the class.
    /// </summary>
    public string NotEnoughStoneForUpgrade
    {
        get
        {
            return (string)Language.listId["id8177"];
        }
    }

    /// <summary>
    /// Distinct from MaxStoneClassInlay above, which reads a different key. The two names are
    /// close, but the texts come from separate entries.
    /// </summary>
    public string MaxStoneClass
    {
        get
        {
            return (string)Language.listId["id8195"];
        }
    }
}

/// <summary>
/// Five text getters and no fields, so the class holds no state and every read goes straight to the
/// table.
/// </summary>
public class XPalaceWarrior_ChangeHeroAppearance_Screen
{
    /// <summary>
    /// Several classes in this file each define a property with this name. Each reads a different
    /// key, so the text depends on which class instance is used.
    /// </summary>
    public string Win_Name
    {
        get
        {
            return (string)Language.listId["id2650"];
        }
    }

    public string Male
    {
        get
        {
            return (string)Language.listId["id2648"];
        }
    }

    public string Female
    {
        get
        {
            return (string)Language.listId["id2647"];
        }
    }

    /// <summary>
    /// Shares its name with a property of XJewellery_Dialog but uses its own key, so changing one
    /// does not affect the other.
    /// </summary>
    public string PlayerHas
    {
        get
        {
            return (string)Language.listId["id2649"];
        }
    }

    /// <summary>
    /// A long descriptive property name; the text itself still comes only from the table entry
    /// under its key.
    /// </summary>
    public string WithHelpOfItemChangingAppearanceYouAtAnyTimeCanChangeLookOfYourHero
    {
        get
        {
            return (string)Language.listId["id2651"];
        }
    }
}

/// <summary>
/// Four result texts plus a caption, all fetched per read. Choosing which result text to show is
/// left to callers; no logic here picks between them.
/// </summary>
public class XAlliance_PlayerIn_BattlesOfClanParticipants_Screen
{
    /// <summary>
    /// Paired with the next getter as the failure/success variants for defence. They use separate
    /// keys, so each can be edited alone.
    /// </summary>
    public string DefenceOfCityHasBeenUnsuccessful
    {
        get
        {
            return (string)Language.listId["id2102"];
        }
    }

    public string DefenceOfCityHasBeenSuccessful
    {
        get
        {
            return (string)Language.listId["id2101"];
        }
    }

    /// <summary>
    /// Attack counterpart of the two defence texts above. Its success and failure variants likewise
    /// read separate keys.
    /// </summary>
    public string AttackHasBeenSuccessful
    {
        get
        {
            return (string)Language.listId["id2099"];
        }
    }

    public string AttackHasBeenUnsuccessful
    {
        get
        {
            return (string)Language.listId["id2100"];
        }
    }

    /// <summary>
    /// Window caption for this screen, looked up on every read.
    /// </summary>
    public string Win_Name
    {
        get
        {
            return (string)Language.listId["id2098"];
        }
    }
}

/// <summary>
/// Four stateless text getters. Each returns the table text for one rule message, and none of them
/// checks the rule itself.
/// </summary>
public class XJewellery_MoreInformation
{
    /// <summary>
    /// Only returns text. Enforcing that a slot takes stones happens elsewhere; this getter just
    /// supplies the message.
    /// </summary>
    public string ThisSlotOnlyForStones
    {
        get
        {
            return (string)Language.listId["id8207"];
        }
    }

    /// <summary>
    /// Message text only, fetched per read with a string cast.
    /// </summary>
    public string YouCantInlayFewStoneOneType
    {
        get
        {
            return (string)Language.listId["id8206"];
        }
    }

    public string YouCantUseStoneWhichTypeHigherThenEquipment
    {
        get
        {
            return (string)Language.listId["id8205"];
        }
    }

    /// <summary>
    /// Counterpart of ThisSlotOnlyForStones, with its own key.
    /// </summary>
    public string ThisSlotOnlyForRunes
    {
        get
        {
            return (string)Language.listId["id8208"];
        }
    }
}

/// <summary>
/// The largest plain-text class: every member is a getter with its own key and none caches
/// anything. The class therefore adds no state between reads, and the order of reads does not
/// matter.
/// </summary>
public class XGameAccountConnection_Dialog
{
    /// <summary>
    /// Like every getter here, returns the current table text for its key at the moment of the
    /// read.
    /// </summary>
    public string YourGameAccountHasBeenLinked
    {
        get
        {
            return (string)Language.listId["id11495"];
        }
    }

    /// <summary>
    /// This and YoursGameProgressWasntSavedAndWillBeLost differ only by the _qtn suffix but read
    /// different keys. They are separate texts, not one text with a variant.
    /// </summary>
    public string YoursGameProgressWasntSavedAndWillBeLost_qtn
    {
        get
        {
            return (string)Language.listId["id11541"];
        }
    }

    public string GameAccountFound_CurrentGameInfo
    {
        get
        {
            return (string)Language.listId["id11539"];
        }
    }

    public string Influence
    {
        get
        {
            return (string)Language.listId["id11519"];
        }
    }

    public string StartOfTheGame
    {
        get
        {
            return (string)Language.listId["id11522"];
        }
    }

    /// <summary>
    /// First of several AuthorizationFailed getters. Each suffix reads its own key, so the base
    /// caption and each detail text can be changed independently.
    /// </summary>
    public string AuthorizationFailed
    {
        get
        {
            return (string)Language.listId["id11498"];
        }
    }

    public string RestoreCaption_Text
    {
        get
        {
            return (string)Language.listId["id11534"];
        }
    }

    public string GameAccountFound_Info
    {
        get
        {
            return (string)Language.listId["id11518"];
        }
    }

    public string GameAccountFound_Text
    {
        get
        {
            return (string)Language.listId["id11517"];
        }
    }

    public string RestoreSaveCaption
    {
        get
        {
            return (string)Language.listId["id11504"];
        }
    }

    /// <summary>
    /// Detail text alongside AuthorizationFailed; fetched per read with no link to the base caption
    /// in code.
    /// </summary>
    public string AuthorizationFailed_AccountDetailsNotFound
    {
        get
        {
            return (string)Language.listId["id11543"];
        }
    }

    public string RestoreCaption_RestoreGameProgress
    {
        get
        {
            return (string)Language.listId["id11535"];
        }
    }

    public string LinkUnlink_AccountLinked
    {
        get
        {
            return (string)Language.listId["id11531"];
        }
    }

    public string AuthorizationFailed_Text
    {
        get
        {
            return (string)Language.listId["id11499"];
        }
    }

    /// <summary>
    /// Without the suffix this reads a separate key from the _qtn property above. Callers choose
    /// which of the two to show.
    /// </summary>
    public string YoursGameProgressWasntSavedAndWillBeLost
    {
        get
        {
            return (string)Language.listId["id11513"];
        }
    }

    public string LinkBtn
    {
        get
        {
            return (string)Language.listId["id11590"];
        }
    }

    public string LinkUnlink_AccountUnlinked
    {
        get
        {
            return (string)Language.listId["id11532"];
        }
    }

    public string RestoreSave_Text
    {
        get
        {
            return (string)Language.listId["id11505"];
        }
    }

    public string YouCanRestoreYourGameProgress
    {
        get
        {
            return (string)Language.listId["id11496"];
        }
    }

    public string UnlinkBtn
    {
        get
        {
            return (string)Language.listId["id11591"];
        }
    }

    public string Kingdom
    {
        get
        {
            return (string)Language.listId["id11521"];
        }
    }

    public string LinkingDate
    {
        get
        {
            return (string)Language.listId["id11523"];
        }
    }

    public string LinkCurrentAccountBtn
    {
        get
        {
            return (string)Language.listId["id11589"];
        }
    }

    public string GameAccountFound_Warning
    {
        get
        {
            return (string)Language.listId["id11536"];
        }
    }

    /// <summary>
    /// Another AuthorizationFailed detail text with its own key; selecting the right one for an
    /// outcome is up to the caller.
    /// </summary>
    public string AuthorizationFailed_ServiceUnavailable
    {
        get
        {
            return (string)Language.listId["id11542"];
        }
    }

    public string RestoreCaption
    {
        get
        {
            return (string)Language.listId["id11533"];
        }
    }

    public string GameAccountFound_RestoreProgress
    {
        get
        {
            return (string)Language.listId["id11524"];
        }
    }

    public string YouTryingRestoreTheSameAccount
    {
        get
        {
            return (string)Language.listId["id11544"];
        }
    }

    public string GameAccountFound_AccountLinkedToGame
    {
        get
        {
            return (string)Language.listId["id11537"];
        }
    }

    public string PalacesLevel
    {
        get
        {
            return (string)Language.listId["id11520"];
        }
    }

    public string HelpWhatNeedPlayerMemory_Text
    {
        get
        {
            return (string)Language.listId["id11626"];
        }
    }

    public string GameAccountFound_ReplaceAccount
    {
        get
        {
            return (string)Language.listId["id11538"];
        }
    }

    /// <summary>
    /// The property name is used as written; callers must reference it by this exact spelling.
    /// </summary>
    public string LinkUnlink_Captoin
    {
        get
        {
            return (string)Language.listId["id11526"];
        }
    }

    public string RestoreSave_Question
    {
        get
        {
            return (string)Language.listId["id11506"];
        }
    }

    public string LinkUnlink_Text
    {
        get
        {
            return (string)Language.listId["id11527"];
        }
    }

    /// <summary>
    /// Text only. Any error code shown with it would have to come from the caller, since this
    /// getter takes no input.
    /// </summary>
    public string AuthorizationFailed_ErrorCode
    {
        get
        {
            return (string)Language.listId["id11500"];
        }
    }

    public string GameAccountFound_Caption
    {
        get
        {
            return (string)Language.listId["id11516"];
        }
    }

    /// <summary>
    /// Last AuthorizationFailed variant in the class, looked up like the others.
    /// </summary>
    public string AuthorizationFailed_WrongInfo
    {
        get
        {
            return (string)Language.listId["id11515"];
        }
    }

    public string HelpSaveLoadPlayer_Text
    {
        get
        {
            return (string)Language.listId["id11625"];
        }
    }

    /// <summary>
    /// Numbered variant of GameAccountFound_Text with its own key; the two are unrelated in code.
    /// </summary>
    public string GameAccountFound_Text1
    {
        get
        {
            return (string)Language.listId["id11525"];
        }
    }
}

/// <summary>
/// Stateless text getters for one dialog. Each read performs one table lookup and a string cast.
/// </summary>
public class XEmbassy_Dialog
{
    public string ForcesInReinforcements
    {
        get
        {
            return (string)Language.listId["id2395"];
        }
    }

    public string City
    {
        get
        {
            return (string)Language.listId["id2391"];
        }
    }

    /// <summary>
    /// Its key sits apart from most in this class, but the lookup is the same.
    /// </summary>
    public string Tab_ReadyForOnslaught
    {
        get
        {
            return (string)Language.listId["id6247"];
        }
    }

    public string Player
    {
        get
        {
            return (string)Language.listId["id2387"];
        }
    }

    public string MembersOfReinforcement
    {
        get
        {
            return (string)Language.listId["id2394"];
        }
    }

    public string NoReinforcements
    {
        get
        {
            return (string)Language.listId["id1795"];
        }
    }

    /// <summary>
    /// The _Spaces variant reads a different key from TownCannotHostSelectedNumberWarriors below.
    /// These are two distinct texts.
    /// </summary>
    public string TownCannotHostSelectedNumberWarriors_Spaces
    {
        get
        {
            return (string)Language.listId["id11552"];
        }
    }

    public string Power
    {
        get
        {
            return (string)Language.listId["id2386"];
        }
    }

    /// <summary>
    /// Shares its name with Tab_Info in XPlaceOfPower_Title_Dialog but reads a different key.
    /// </summary>
    public string Tab_Info
    {
        get
        {
            return (string)Language.listId["id2384"];
        }
    }

    public string Warriors
    {
        get
        {
            return (string)Language.listId["id2388"];
        }
    }

    public string Connected_Win_Name
    {
        get
        {
            return (string)Language.listId["id2390"];
        }
    }

    public string Hero
    {
        get
        {
            return (string)Language.listId["id2392"];
        }
    }

    public string Tab_Reinforcements
    {
        get
        {
            return (string)Language.listId["id2385"];
        }
    }

    public string TotalNumberOfForcesInReinforcements
    {
        get
        {
            return (string)Language.listId["id2389"];
        }
    }

    /// <summary>
    /// Base form of the _Spaces variant above, with its own key.
    /// </summary>
    public string TownCannotHostSelectedNumberWarriors
    {
        get
        {
            return (string)Language.listId["id11551"];
        }
    }

    public string TotalForcesReadyForOnslaught
    {
        get
        {
            return (string)Language.listId["id6248"];
        }
    }

    /// <summary>
    /// Fetched per read like the rest of the class; uses the lowest-numbered key in this class.
    /// </summary>
    public string HeroIsMissing
    {
        get
        {
            return (string)Language.listId["id216"];
        }
    }
}

/// <summary>
/// Seven stateless text getters. No message data is held here, only labels fetched from the table
/// on each read.
/// </summary>
public class XAlliance_PlayerIn_MessageToAllClanParticipants_Screen
{
    public string TextOfMessage
    {
        get
        {
            return (string)Language.listId["id2112"];
        }
    }

    public string AllParticipantsOfClan
    {
        get
        {
            return (string)Language.listId["id2113"];
        }
    }

    public string ToWhom
    {
        get
        {
            return (string)Language.listId["id2110"];
        }
    }

    /// <summary>
    /// Caption for this screen, independent of the same-named properties in other classes.
    /// </summary>
    public string Win_Name
    {
        get
        {
            return (string)Language.listId["id2108"];
        }
    }

    public string SendMessageToAllClanParticipants
    {
        get
        {
            return (string)Language.listId["id2109"];
        }
    }

    /// <summary>
    /// Looked up on demand; nothing here checks whether a wall is actually empty.
    /// </summary>
    public string NoMessagesOnWall
    {
        get
        {
            return (string)Language.listId["id11368"];
        }
    }

    public string Subject
    {
        get
        {
            return (string)Language.listId["id2111"];
        }
    }
}

/// <summary>
/// Mixes plain text getters with two cached arrays, Titles_Name and Titles_Description. Each array
/// is built once per instance on first read.
/// </summary>
public class XPlaceOfPower_Title_Dialog
{
    public string AllOfYourClansmensTroopsGuardingPlaceOfPowerAreShownHere
    {
        get
        {
            return (string)Language.listId["id6415"];
        }
    }

    public string GivenTo
    {
        get
        {
            return (string)Language.listId["id6409"];
        }
    }

    public string Duration
    {
        get
        {
            return (string)Language.listId["id6408"];
        }
    }

    public string TitleNotGiven
    {
        get
        {
            return (string)Language.listId["id6410"];
        }
    }

    public string Tab_Troops
    {
        get
        {
            return (string)Language.listId["id6411"];
        }
    }

    /// <summary>
    /// Returns the text as stored. Any placeholders it may hold are filled by callers, since the
    /// getter takes no arguments.
    /// </summary>
    public string AssignToJarlNTitleN
    {
        get
        {
            return (string)Language.listId["id6345"];
        }
    }

    public string PlaceOfPowerKonung
    {
        get
        {
            return (string)Language.listId["id6403"];
        }
    }

    public string RewardPlacePower
    {
        get
        {
            return (string)Language.listId["id6400"];
        }
    }

    public string TotalTroopsGuardingPlaceOfPower
    {
        get
        {
            return (string)Language.listId["id6412"];
        }
    }

    public string NumberOfTroops
    {
        get
        {
            return (string)Language.listId["id6413"];
        }
    }

    public string YouHaveAlreadyAssignedAllAvailableTitles
    {
        get
        {
            return (string)Language.listId["id6398"];
        }
    }

    public string Connected_Win_Name_AssignTitle
    {
        get
        {
            return (string)Language.listId["id6344"];
        }
    }

    public string NumberOfScouts
    {
        get
        {
            return (string)Language.listId["id6414"];
        }
    }

    public string ForSuccessfulOwnershipOfPlacesOfPowerForADayYouGetAReward
    {
        get
        {
            return (string)Language.listId["id6401"];
        }
    }

    public string ItIistsAllAvailableTitlesThatYouCanAssignToSelectedJarl
    {
        get
        {
            return (string)Language.listId["id6397"];
        }
    }

    public string PlaceOfPowerMostImportantLocationInCenterOfEachKingdomLeaderOfAClanThatOwnsAPlaceOfPowerItIsKonung
    {
        get
        {
            return (string)Language.listId["id6405"];
        }
    }

    public string IfYourPlaceWasCaptureWhenYourReinforceOnMarch
    {
        get
        {
            return (string)Language.listId["id7455"];
        }
    }

    public string PlaceOfPowerStatus
    {
        get
        {
            return (string)Language.listId["id6404"];
        }
    }

    public string HereAreListedAllTitlesThatKingCanAppointAndJarlsWhichTheyAreAssigned
    {
        get
        {
            return (string)Language.listId["id6407"];
        }
    }

    /// <summary>
    /// Backing store for Titles_Name, null until the first read and then holding the 17-entry
    /// array.
    /// </summary>
    private SimpleJson.JSONArray _Titles_Name;

    /// <summary>
    /// Returns 17 entries at indexes 0 to 16, in the order the keys are added below.
    /// Titles_Description also has 17 entries, so any index valid here is valid there too.
    /// </summary>
    public SimpleJson.JSONArray Titles_Name
    {
        get
        {
            // The cache check means the 17 lookups run once per instance. Every later read returns
            // the same array.
            if (_Titles_Name != null)
                return _Titles_Name;
            // Created and assigned before filling; the fill finishes in this same call.
            _Titles_Name = new SimpleJson.JSONArray();
            _Titles_Name.Add(Language.listId["id6346"]);
            _Titles_Name.Add(Language.listId["id6347"]);
            _Titles_Name.Add(Language.listId["id6348"]);
            _Titles_Name.Add(Language.listId["id6349"]);
            _Titles_Name.Add(Language.listId["id6350"]);
            _Titles_Name.Add(Language.listId["id6351"]);
            _Titles_Name.Add(Language.listId["id6352"]);
            _Titles_Name.Add(Language.listId["id6353"]);
            _Titles_Name.Add(Language.listId["id6354"]);
            _Titles_Name.Add(Language.listId["id6355"]);
            _Titles_Name.Add(Language.listId["id6356"]);
            _Titles_Name.Add(Language.listId["id6357"]);
            _Titles_Name.Add(Language.listId["id6358"]);
            _Titles_Name.Add(Language.listId["id6359"]);
            _Titles_Name.Add(Language.listId["id6360"]);
            _Titles_Name.Add(Language.listId["id6361"]);
            _Titles_Name.Add(Language.listId["id6362"]);

            return _Titles_Name;
        }
    }

    /// <summary>
    /// Backing store for Titles_Description, filled on the first read of that property.
    /// </summary>
    private SimpleJson.JSONArray _Titles_Description;

    /// <summary>
    /// Built the same way as Titles_Name, with 17 raw table values and no string cast, at indexes 0
    /// to 16. Its keys continue right after those of Titles_Name.
    /// </summary>
    public SimpleJson.JSONArray Titles_Description
    {
        get
        {
            if (_Titles_Description != null)
                return _Titles_Description;
            // From here the array is filled once. Later reads return it unchanged even if the
            // table changes.
            _Titles_Description = new SimpleJson.JSONArray();
            _Titles_Description.Add(Language.listId["id6363"]);
            _Titles_Description.Add(Language.listId["id6364"]);
            _Titles_Description.Add(Language.listId["id6365"]);
            _Titles_Description.Add(Language.listId["id6366"]);
            _Titles_Description.Add(Language.listId["id6367"]);
            _Titles_Description.Add(Language.listId["id6368"]);
            _Titles_Description.Add(Language.listId["id6369"]);
            _Titles_Description.Add(Language.listId["id6370"]);
            _Titles_Description.Add(Language.listId["id6371"]);
            _Titles_Description.Add(Language.listId["id6372"]);
            _Titles_Description.Add(Language.listId["id6373"]);
            _Titles_Description.Add(Language.listId["id6374"]);
            _Titles_Description.Add(Language.listId["id6375"]);
            _Titles_Description.Add(Language.listId["id6376"]);
            _Titles_Description.Add(Language.listId["id6377"]);
            _Titles_Description.Add(Language.listId["id6378"]);
            _Titles_Description.Add(Language.listId["id6379"]);

            return _Titles_Description;
        }
    }

    /// <summary>
    /// Same property name as the Tab_Info in XEmbassy_Dialog but a different key, so the two tabs
    /// can carry different text.
    /// </summary>
    public string Tab_Info
    {
        get
        {
            return (string)Language.listId["id7454"];
        }
    }

    public string TotalTroopsHeadcount
    {
        get
        {
            return (string)Language.listId["id6416"];
        }
    }

    public string Tab_Title
    {
        get
        {
            return (string)Language.listId["id6406"];
        }
    }

    /// <summary>
    /// Its key sits far from the others in this class, but it is read the same way, on every
    /// access.
    /// </summary>
    public string GiveTitle
    {
        get
        {
            return (string)Language.listId["id11885"];
        }
    }
}
