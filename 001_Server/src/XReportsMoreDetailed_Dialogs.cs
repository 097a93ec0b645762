/// <summary>
/// Serves dialog text by looking fixed keys up in Language.listId. Each string property fetches and
/// casts one entry on every read, so nothing is stored for them. Each SimpleJson.JSONArray property
/// gathers a fixed, ordered run of entries on its first read, and a private backing field holds the
/// result; the field is null until that read. No call order is required. A cached array keeps the
/// values the table held when it was built, while each string read sees the table's current
/// contents.
/// </summary>
public class XReportsMoreDetailed_Dialogs
{
    /// <summary>
    /// Each string property is an expression-bodied getter. It looks its own fixed key up in
    /// Language.listId on every access and casts the result to string. Nothing is cached, so a
    /// change to the table shows up on the next read. Only the key literal drives the lookup; the
    /// property name plays no part.
    /// </summary>
    public string YouRepelledAttackOfPlayer => (string)Language.listId["id2360"];

    public string YouSentEspionageToLocationN => (string)Language.listId["id214"];

    public string HideHeroBonus => (string)Language.listId["id8043"];

    public string Hero => (string)Language.listId["id2334"];

    public string YouSentEspionageIntoCityJarlN => (string)Language.listId["id213"];

    public string HideMoreDetailedInformation => (string)Language.listId["id2333"];

    public string Bonuses => (string)Language.listId["id2336"];

    public string YouAttackedLocation => (string)Language.listId["id2343"];

    public string NoForces => (string)Language.listId["id2850"];

    public string AttackPowerPlaceCanOnlyClanMember => (string)Language.listId["id7743"];

    public string DuringStayingInLocationYourForcesWerentAttacked => (string)Language.listId["id2358"];

    public string NoBonuses => (string)Language.listId["id8041"];

    public string Power => (string)Language.listId["id2327"];

    public string PlayersProfit => (string)Language.listId["id2322"];

    public string Victory => (string)Language.listId["id2323"];

    public string NoLosses => (string)Language.listId["id2357"];

    public string ArrivedResourcesToN => (string)Language.listId["id201"];

    public string YouAttackedCity => (string)Language.listId["id2321"];

    public string SentResources => (string)Language.listId["id2370"];

    public string Results => (string)Language.listId["id2347"];

    public string Materials => (string)Language.listId["id2356"];

    /// <summary>
    /// Keys id1772, id1773 and id1774 are read one at a time by three single string properties. The
    /// attack list below continues the same numbering from id1775 as an array.
    /// </summary>
    public string YourTroopCouldntReachTargetAndReturnedToCity => (string)Language.listId["id1774"];

    public string ForcesInReinforcement => (string)Language.listId["id2363"];

    public string Attacked => (string)Language.listId["id2324"];

    public string PowerPlaceInStatusDefencePlayrCannotAttack => (string)Language.listId["id7503"];

    public string OnslaugthMembers => (string)Language.listId["id7505"];

    public string Defended => (string)Language.listId["id2325"];

    public string Losses => (string)Language.listId["id2335"];

    public string ArrivedTo => (string)Language.listId["id2361"];

    public string Defeat => (string)Language.listId["id2344"];

    public string Trophies => (string)Language.listId["id2847"];

    public string Reinforcements => (string)Language.listId["id2326"];

    public string Resources => (string)Language.listId["id2348"];

    /// <summary>
    /// Unlike the ActionNotCompleted_* arrays further down, this is a single entry, re-read on
    /// every access rather than cached.
    /// </summary>
    public string ActionNotCompleted => (string)Language.listId["id1772"];

    public string Forces => (string)Language.listId["id2349"];

    public string TotalLoss => (string)Language.listId["id2328"];

    public string Received => (string)Language.listId["id2368"];

    public string NoDefenders => (string)Language.listId["id7449"];

    /// <summary>
    /// XWatchTower_Dialog also has a property named City, but it reads a different key (id2788
    /// instead of id2367). The same name does not mean the same text.
    /// </summary>
    public string City => (string)Language.listId["id2367"];

    public string Defence => (string)Language.listId["id2341"];

    public string Researches => (string)Language.listId["id2340"];

    public string Boosts => (string)Language.listId["id2849"];

    public string Gained => (string)Language.listId["id2355"];

    public string WhilePerformingMarch => (string)Language.listId["id1773"];

    public string Success => (string)Language.listId["id2346"];

    public string MembersOfReinforcement => (string)Language.listId["id2362"];

    public string ReceivedResources => (string)Language.listId["id2369"];

    public string Spied => (string)Language.listId["id2351"];

    public string EspionageInCity => (string)Language.listId["id2345"];

    public string CollectingResourcesInLocation => (string)Language.listId["id2354"];

    public string TroopLeftFrom => (string)Language.listId["id970"];

    public string Target => (string)Language.listId["id3459"];

    /// <summary>
    /// XWatchTower_Dialog's Level reads id2802, not id3406, so the two classes are not
    /// interchangeable for this label.
    /// </summary>
    public string Level => (string)Language.listId["id3406"];

    public string HeroIsMissing => (string)Language.listId["id3405"];

    public string Total => (string)Language.listId["id2350"];

    public string EnemyAttackedYourLocationN => (string)Language.listId["id200"];

    public string TimeLifeInvaderOver => (string)Language.listId["id7862"];

    public string ShowMoreDetailedInformation => (string)Language.listId["id2329"];

    public string InvaderDestroyByJarl => (string)Language.listId["id7861"];

    public string ShowHeroBonus => (string)Language.listId["id8042"];

    public string ForAttackInvadersJarlMustJoinClan => (string)Language.listId["id7863"];

    public string YourTroopsWereAttackedByEnemyNumberOfAttacks => (string)Language.listId["id5581"];

    public string TroopReturnedTo => (string)Language.listId["id1088"];

    public string ScoutHealth => (string)Language.listId["id11501"];

    public string EspionageSentFromCity => (string)Language.listId["id2353"];

    public string OnlyMembersClanCanSendReinforcementsPlacePower => (string)Language.listId["id11919"];

    public string TargetInvaders => (string)Language.listId["id7860"];

    public string YourForcesWereAttackedByEnemy => (string)Language.listId["id2359"];

    public string ReceivedReinforcement => (string)Language.listId["id2364"];

    public string Fail => (string)Language.listId["id2352"];

    public string Buildings => (string)Language.listId["id2339"];

    public string HeroSkills => (string)Language.listId["id2338"];

    public string A2Of9 => (string)Language.listId["id2152"];

    public string SentReinforcement => (string)Language.listId["id2365"];

    public string WithdrawnFrom => (string)Language.listId["id2366"];

    /// <summary>
    /// Backing cache for ActionNotCompleted_Attack. Null means the array has not been built yet.
    /// Nothing in this class resets the field, so once set, the array lasts as long as the
    /// instance.
    /// </summary>
    private SimpleJson.JSONArray _ActionNotCompleted_Attack;

    /// <summary>
    /// Builds the attack array once per instance. Later reads return the object held in
    /// _ActionNotCompleted_Attack and do not touch Language.listId again.
    /// </summary>
    public SimpleJson.JSONArray ActionNotCompleted_Attack
    {
        get
        {
            // A non-null field skips the build. Only a fully built array is ever stored, so this
            // check cannot see a partial list.
            if (_ActionNotCompleted_Attack != null)
                return _ActionNotCompleted_Attack;

            // The array is filled in a local first and stored in the field only after every lookup
            // has run.
            SimpleJson.JSONArray jSon = new SimpleJson.JSONArray();

            // Entries are appended in call order, giving 9 entries with id1775 at position 0 and
            // id11645 at position 8. Unlike the string properties, values are added without a
            // cast, so the array receives whatever object the table stores for each key.
            jSon.Add(Language.listId["id1775"]);
            jSon.Add(Language.listId["id1776"]);
            jSon.Add(Language.listId["id1777"]);
            jSon.Add(Language.listId["id1778"]);
            jSon.Add(Language.listId["id1779"]);
            jSon.Add(Language.listId["id1780"]);
            // The keys jump here from id1780 to id11643. Positions 0 to 5 hold id1775 to id1780,
            // and positions 6 to 8 hold id11643 to id11645, so array position does not follow key
            // number.
            jSon.Add(Language.listId["id11643"]);
            jSon.Add(Language.listId["id11644"]);
            jSon.Add(Language.listId["id11645"]);

            // If any lookup above throws, this assignment is never reached. The field stays null
            // and the next read retries the whole build.
            _ActionNotCompleted_Attack = jSon;

            return _ActionNotCompleted_Attack;
        }
    }

    /// <summary>
    /// Separate backing field, so building one ActionNotCompleted_* list never builds or replaces
    /// another.
    /// </summary>
    private SimpleJson.JSONArray _ActionNotCompleted_Onslaught;

    public SimpleJson.JSONArray ActionNotCompleted_Onslaught
    {
        get
        {
            if (_ActionNotCompleted_Onslaught != null)
                return _ActionNotCompleted_Onslaught;

            SimpleJson.JSONArray jSon = new SimpleJson.JSONArray();

            // 11 contiguous keys, so position i holds key id(6302 + i). For example, position 4 is
            // 6302 + 4 = id6306, and the last position, 10, is id6312.
            jSon.Add(Language.listId["id6302"]);
            jSon.Add(Language.listId["id6303"]);
            jSon.Add(Language.listId["id6304"]);
            jSon.Add(Language.listId["id6305"]);
            jSon.Add(Language.listId["id6306"]);
            jSon.Add(Language.listId["id6307"]);
            jSon.Add(Language.listId["id6308"]);
            jSon.Add(Language.listId["id6309"]);
            jSon.Add(Language.listId["id6310"]);
            jSon.Add(Language.listId["id6311"]);
            jSon.Add(Language.listId["id6312"]);

            // Stored only after all 11 additions succeed, like the attack list.
            _ActionNotCompleted_Onslaught = jSon;

            return _ActionNotCompleted_Onslaught;
        }
    }

    private SimpleJson.JSONArray _ActionNotCompleted_Reinforcements;

    /// <summary>
    /// Same lazy build and caching as the lists above, producing four entries.
    /// </summary>
    public SimpleJson.JSONArray ActionNotCompleted_Reinforcements
    {
        get
        {
            if (_ActionNotCompleted_Reinforcements != null)
                return _ActionNotCompleted_Reinforcements;

            SimpleJson.JSONArray jSon = new SimpleJson.JSONArray();

            // Positions 0 to 3 hold id1787 to id1790.
            jSon.Add(Language.listId["id1787"]);
            jSon.Add(Language.listId["id1788"]);
            jSon.Add(Language.listId["id1789"]);
            jSon.Add(Language.listId["id1790"]);

            _ActionNotCompleted_Reinforcements = jSon;

            return _ActionNotCompleted_Reinforcements;
        }
    }

    private SimpleJson.JSONArray _ActionNotCompleted_Espionage;

    public SimpleJson.JSONArray ActionNotCompleted_Espionage
    {
        get
        {
            if (_ActionNotCompleted_Espionage != null)
                return _ActionNotCompleted_Espionage;

            // Built fresh in a local on the first read; the result is cached in
            // _ActionNotCompleted_Espionage.
            SimpleJson.JSONArray jSon = new SimpleJson.JSONArray();

            // 10 entries in total: id1781 to id1786 at positions 0 to 5, id1791 at 6, id8116 and
            // id8117 at 7 and 8, and id11646 at 9.
            jSon.Add(Language.listId["id1781"]);
            jSon.Add(Language.listId["id1782"]);
            jSon.Add(Language.listId["id1783"]);
            jSon.Add(Language.listId["id1784"]);
            jSon.Add(Language.listId["id1785"]);
            jSon.Add(Language.listId["id1786"]);
            // The keys id1787 to id1790, which are absent from this run, make up
            // ActionNotCompleted_Reinforcements. The key ranges of the two lists interleave, so
            // neither list is a contiguous slice of ids.
            jSon.Add(Language.listId["id1791"]);
            jSon.Add(Language.listId["id8116"]);
            jSon.Add(Language.listId["id8117"]);
            jSon.Add(Language.listId["id11646"]);

            _ActionNotCompleted_Espionage = jSon;

            return _ActionNotCompleted_Espionage;
        }
    }

    private SimpleJson.JSONArray _BonusesList;

    /// <summary>
    /// The largest list, with 167 entries in three contiguous runs: id3221 to id3294 (74 entries,
    /// positions 0 to 73), id7982 to id8040 (59 entries, positions 74 to 132) and id11988 to
    /// id12021 (34 entries, positions 133 to 166). The whole array is built on the first read, so
    /// that first read makes all 167 lookups.
    /// </summary>
    public SimpleJson.JSONArray BonusesList
    {
        get
        {
            if (_BonusesList != null)
                return _BonusesList;

            SimpleJson.JSONArray jSon = new SimpleJson.JSONArray();

            // First run. Position i in 0 to 73 holds id(3221 + i); for example, position 10 is
            // id3231.
            jSon.Add(Language.listId["id3221"]);
            jSon.Add(Language.listId["id3222"]);
            jSon.Add(Language.listId["id3223"]);
            jSon.Add(Language.listId["id3224"]);
            jSon.Add(Language.listId["id3225"]);
            jSon.Add(Language.listId["id3226"]);
            jSon.Add(Language.listId["id3227"]);
            jSon.Add(Language.listId["id3228"]);
            jSon.Add(Language.listId["id3229"]);
            jSon.Add(Language.listId["id3230"]);
            jSon.Add(Language.listId["id3231"]);
            jSon.Add(Language.listId["id3232"]);
            jSon.Add(Language.listId["id3233"]);
            jSon.Add(Language.listId["id3234"]);
            jSon.Add(Language.listId["id3235"]);
            jSon.Add(Language.listId["id3236"]);
            jSon.Add(Language.listId["id3237"]);
            jSon.Add(Language.listId["id3238"]);
            jSon.Add(Language.listId["id3239"]);
            jSon.Add(Language.listId["id3240"]);
            jSon.Add(Language.listId["id3241"]);
            jSon.Add(Language.listId["id3242"]);
            jSon.Add(Language.listId["id3243"]);
            jSon.Add(Language.listId["id3244"]);
            jSon.Add(Language.listId["id3245"]);
            jSon.Add(Language.listId["id3246"]);
            jSon.Add(Language.listId["id3247"]);
            jSon.Add(Language.listId["id3248"]);
            jSon.Add(Language.listId["id3249"]);
            jSon.Add(Language.listId["id3250"]);
            jSon.Add(Language.listId["id3251"]);
            jSon.Add(Language.listId["id3252"]);
            jSon.Add(Language.listId["id3253"]);
            jSon.Add(Language.listId["id3254"]);
            jSon.Add(Language.listId["id3255"]);
            jSon.Add(Language.listId["id3256"]);
            jSon.Add(Language.listId["id3257"]);
            jSon.Add(Language.listId["id3258"]);
            jSon.Add(Language.listId["id3259"]);
            jSon.Add(Language.listId["id3260"]);
            jSon.Add(Language.listId["id3261"]);
            jSon.Add(Language.listId["id3262"]);
            jSon.Add(Language.listId["id3263"]);
            jSon.Add(Language.listId["id3264"]);
            jSon.Add(Language.listId["id3265"]);
            jSon.Add(Language.listId["id3266"]);
            jSon.Add(Language.listId["id3267"]);
            jSon.Add(Language.listId["id3268"]);
            jSon.Add(Language.listId["id3269"]);
            jSon.Add(Language.listId["id3270"]);
            jSon.Add(Language.listId["id3271"]);
            jSon.Add(Language.listId["id3272"]);
            jSon.Add(Language.listId["id3273"]);
            jSon.Add(Language.listId["id3274"]);
            jSon.Add(Language.listId["id3275"]);
            jSon.Add(Language.listId["id3276"]);
            jSon.Add(Language.listId["id3277"]);
            jSon.Add(Language.listId["id3278"]);
            jSon.Add(Language.listId["id3279"]);
            jSon.Add(Language.listId["id3280"]);
            jSon.Add(Language.listId["id3281"]);
            jSon.Add(Language.listId["id3282"]);
            jSon.Add(Language.listId["id3283"]);
            jSon.Add(Language.listId["id3284"]);
            jSon.Add(Language.listId["id3285"]);
            jSon.Add(Language.listId["id3286"]);
            jSon.Add(Language.listId["id3287"]);
            jSon.Add(Language.listId["id3288"]);
            jSon.Add(Language.listId["id3289"]);
            jSon.Add(Language.listId["id3290"]);
            jSon.Add(Language.listId["id3291"]);
            jSon.Add(Language.listId["id3292"]);
            jSon.Add(Language.listId["id3293"]);
            jSon.Add(Language.listId["id3294"]);
            // The second run starts at position 74. For example, position 80 holds id7988, since
            // 7982 + (80 − 74) = 7988.
            jSon.Add(Language.listId["id7982"]);
            jSon.Add(Language.listId["id7983"]);
            jSon.Add(Language.listId["id7984"]);
            jSon.Add(Language.listId["id7985"]);
            jSon.Add(Language.listId["id7986"]);
            jSon.Add(Language.listId["id7987"]);
            jSon.Add(Language.listId["id7988"]);
            jSon.Add(Language.listId["id7989"]);
            jSon.Add(Language.listId["id7990"]);
            jSon.Add(Language.listId["id7991"]);
            jSon.Add(Language.listId["id7992"]);
            jSon.Add(Language.listId["id7993"]);
            jSon.Add(Language.listId["id7994"]);
            jSon.Add(Language.listId["id7995"]);
            jSon.Add(Language.listId["id7996"]);
            jSon.Add(Language.listId["id7997"]);
            jSon.Add(Language.listId["id7998"]);
            jSon.Add(Language.listId["id7999"]);
            jSon.Add(Language.listId["id8000"]);
            jSon.Add(Language.listId["id8001"]);
            jSon.Add(Language.listId["id8002"]);
            jSon.Add(Language.listId["id8003"]);
            jSon.Add(Language.listId["id8004"]);
            jSon.Add(Language.listId["id8005"]);
            jSon.Add(Language.listId["id8006"]);
            jSon.Add(Language.listId["id8007"]);
            jSon.Add(Language.listId["id8008"]);
            jSon.Add(Language.listId["id8009"]);
            jSon.Add(Language.listId["id8010"]);
            jSon.Add(Language.listId["id8011"]);
            jSon.Add(Language.listId["id8012"]);
            jSon.Add(Language.listId["id8013"]);
            jSon.Add(Language.listId["id8014"]);
            jSon.Add(Language.listId["id8015"]);
            jSon.Add(Language.listId["id8016"]);
            jSon.Add(Language.listId["id8017"]);
            jSon.Add(Language.listId["id8018"]);
            jSon.Add(Language.listId["id8019"]);
            jSon.Add(Language.listId["id8020"]);
            jSon.Add(Language.listId["id8021"]);
            jSon.Add(Language.listId["id8022"]);
            jSon.Add(Language.listId["id8023"]);
            jSon.Add(Language.listId["id8024"]);
            jSon.Add(Language.listId["id8025"]);
            jSon.Add(Language.listId["id8026"]);
            jSon.Add(Language.listId["id8027"]);
            jSon.Add(Language.listId["id8028"]);
            jSon.Add(Language.listId["id8029"]);
            jSon.Add(Language.listId["id8030"]);
            jSon.Add(Language.listId["id8031"]);
            jSon.Add(Language.listId["id8032"]);
            jSon.Add(Language.listId["id8033"]);
            jSon.Add(Language.listId["id8034"]);
            jSon.Add(Language.listId["id8035"]);
            jSon.Add(Language.listId["id8036"]);
            jSon.Add(Language.listId["id8037"]);
            jSon.Add(Language.listId["id8038"]);
            jSon.Add(Language.listId["id8039"]);
            jSon.Add(Language.listId["id8040"]);
            // The third run starts at position 133. Its last key, id12021, lands at 133 + 33 =
            // 166, the final position.
            jSon.Add(Language.listId["id11988"]);
            jSon.Add(Language.listId["id11989"]);
            jSon.Add(Language.listId["id11990"]);
            jSon.Add(Language.listId["id11991"]);
            jSon.Add(Language.listId["id11992"]);
            jSon.Add(Language.listId["id11993"]);
            jSon.Add(Language.listId["id11994"]);
            jSon.Add(Language.listId["id11995"]);
            jSon.Add(Language.listId["id11996"]);
            jSon.Add(Language.listId["id11997"]);
            jSon.Add(Language.listId["id11998"]);
            jSon.Add(Language.listId["id11999"]);
            jSon.Add(Language.listId["id12000"]);
            jSon.Add(Language.listId["id12001"]);
            jSon.Add(Language.listId["id12002"]);
            jSon.Add(Language.listId["id12003"]);
            jSon.Add(Language.listId["id12004"]);
            jSon.Add(Language.listId["id12005"]);
            jSon.Add(Language.listId["id12006"]);
            jSon.Add(Language.listId["id12007"]);
            jSon.Add(Language.listId["id12008"]);
            jSon.Add(Language.listId["id12009"]);
            jSon.Add(Language.listId["id12010"]);
            jSon.Add(Language.listId["id12011"]);
            jSon.Add(Language.listId["id12012"]);
            jSon.Add(Language.listId["id12013"]);
            jSon.Add(Language.listId["id12014"]);
            jSon.Add(Language.listId["id12015"]);
            jSon.Add(Language.listId["id12016"]);
            jSon.Add(Language.listId["id12017"]);
            jSon.Add(Language.listId["id12018"]);
            jSon.Add(Language.listId["id12019"]);
            jSon.Add(Language.listId["id12020"]);
            jSon.Add(Language.listId["id12021"]);

            // As with the other lists, the field is assigned only after every lookup has returned.
            _BonusesList = jSon;

            return _BonusesList;
        }
    }

    private SimpleJson.JSONArray _HeroMilitaryBonusList;

    /// <summary>
    /// 19 entries: id8061 to id8072 at positions 0 to 11, then id11962 to id11968 at positions 12
    /// to 18.
    /// </summary>
    public SimpleJson.JSONArray HeroMilitaryBonusList
    {
        get
        {
            if (_HeroMilitaryBonusList != null)
                return _HeroMilitaryBonusList;

            SimpleJson.JSONArray jSon = new SimpleJson.JSONArray();

            jSon.Add(Language.listId["id8061"]);
            jSon.Add(Language.listId["id8062"]);
            jSon.Add(Language.listId["id8063"]);
            jSon.Add(Language.listId["id8064"]);
            jSon.Add(Language.listId["id8065"]);
            jSon.Add(Language.listId["id8066"]);
            jSon.Add(Language.listId["id8067"]);
            jSon.Add(Language.listId["id8068"]);
            jSon.Add(Language.listId["id8069"]);
            jSon.Add(Language.listId["id8070"]);
            jSon.Add(Language.listId["id8071"]);
            jSon.Add(Language.listId["id8072"]);
            // Key jump: position 12 holds id11962, not id8073. id8073 opens HeroInvadersBonusList
            // instead.
            jSon.Add(Language.listId["id11962"]);
            jSon.Add(Language.listId["id11963"]);
            jSon.Add(Language.listId["id11964"]);
            jSon.Add(Language.listId["id11965"]);
            jSon.Add(Language.listId["id11966"]);
            jSon.Add(Language.listId["id11967"]);
            jSon.Add(Language.listId["id11968"]);

            _HeroMilitaryBonusList = jSon;

            return _HeroMilitaryBonusList;
        }
    }

    private SimpleJson.JSONArray _HeroEconomicBonusList;

    /// <summary>
    /// 14 entries: id8052 to id8060 at positions 0 to 8, then id11957 to id11961 at positions 9 to
    /// 13.
    /// </summary>
    public SimpleJson.JSONArray HeroEconomicBonusList
    {
        get
        {
            if (_HeroEconomicBonusList != null)
                return _HeroEconomicBonusList;

            SimpleJson.JSONArray jSon = new SimpleJson.JSONArray();

            jSon.Add(Language.listId["id8052"]);
            jSon.Add(Language.listId["id8053"]);
            jSon.Add(Language.listId["id8054"]);
            jSon.Add(Language.listId["id8055"]);
            jSon.Add(Language.listId["id8056"]);
            jSon.Add(Language.listId["id8057"]);
            jSon.Add(Language.listId["id8058"]);
            jSon.Add(Language.listId["id8059"]);
            jSon.Add(Language.listId["id8060"]);
            // Second run: position 9 holds id11957, and position 13 holds id11961.
            jSon.Add(Language.listId["id11957"]);
            jSon.Add(Language.listId["id11958"]);
            jSon.Add(Language.listId["id11959"]);
            jSon.Add(Language.listId["id11960"]);
            jSon.Add(Language.listId["id11961"]);

            _HeroEconomicBonusList = jSon;

            return _HeroEconomicBonusList;
        }
    }

    private SimpleJson.JSONArray _HeroInvadersBonusList;

    /// <summary>
    /// Seven contiguous entries, id8073 to id8079, at positions 0 to 6. Across the three hero
    /// lists, the first runs are consecutive key blocks: economic id8052 to id8060, military id8061
    /// to id8072, invaders id8073 to id8079.
    /// </summary>
    public SimpleJson.JSONArray HeroInvadersBonusList
    {
        get
        {
            if (_HeroInvadersBonusList != null)
                return _HeroInvadersBonusList;

            SimpleJson.JSONArray jSon = new SimpleJson.JSONArray();

            jSon.Add(Language.listId["id8073"]);
            jSon.Add(Language.listId["id8074"]);
            jSon.Add(Language.listId["id8075"]);
            jSon.Add(Language.listId["id8076"]);
            jSon.Add(Language.listId["id8077"]);
            jSon.Add(Language.listId["id8078"]);
            jSon.Add(Language.listId["id8079"]);

            // Cached only after all seven lookups, so a failed build leaves the field null for a
            // retry.
            _HeroInvadersBonusList = jSon;

            return _HeroInvadersBonusList;
        }
    }

}
