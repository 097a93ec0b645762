/*
 * Reads the live game state behind CoreBase.Game (the signed-in user, their cities, the static
 * game dictionary and the competition manager) and derives values from it. These values include
 * building, research, hero-skill, armor, jewel, boost and dignity bonuses, upgrade and training
 * costs, times and unmet conditions, march counts, capacities and travel times, and unit,
 * resource, VIP and location-icon lookups. Most city-scoped methods send their cityId through
 * GetCity, where 0 or less means the current city, while several others read CurrentCity directly
 * whatever id they receive. Battle and monster reports use the static lookup tables and the
 * Get...MailBonus getters to turn bonuses from many sources into one CommonBonus vocabulary,
 * filtered by CommonBonusFilterType, and AppendBonus then sums them. The static tables are only
 * read, so every call works from whatever state the game holds at that moment.
 */
using System.Collections.Generic;
using UnityEngine;

using System;
using System.Linq;
using System.Collections;

using Data;
using Gamespace.Framework;

using HeroSkillsType = Braredex.Vikings.Server.API.Dictionary.HeroSkillsType;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using ResearchType = Braredex.Vikings.Server.API.Dictionary.ResearchType;
using UnitId = Braredex.Vikings.Server.API.Dictionary.UnitId;
using UnitType = Braredex.Vikings.Server.API.Dictionary.UnitType;
using UnitClass = Braredex.Vikings.Server.API.Dictionary.UnitClass;

public static class DataHelper
{
    /// <summary>
    /// Ascending watchtower level thresholds, each two levels above the previous, named for what
    /// each level reveals about an incoming march. CanShowMarchValue takes such a threshold as its
    /// watchTowerLevel argument and compares it with the actual watchtower level.
    /// </summary>
    public const int WATCHTOWER_LEVEL_CAN_SHOW_MARCH = 0;
    public const int WATCHTOWER_LEVEL_MARCH_USER_NAME = 3;
    public const int WATCHTOWER_LEVEL_MARCH_ARRIVE_TIME = 5;
    public const int WATCHTOWER_LEVEL_MARCH_ARMY = 7;
    public const int WATCHTOWER_LEVEL_MARCH_ARMY_LOW_DETAIL = 9;
    public const int WATCHTOWER_LEVEL_MARCH_ARMY_MID_DETAIL = 11;
    public const int WATCHTOWER_LEVEL_CAN_SHOW_HERO = 13;
    public const int WATCHTOWER_LEVEL_MARCH_ARMY_HIGH_DETAIL = 15;
    public const int WATCHTOWER_LEVEL_MARCH_BONUSES = 17;

    /// <summary>
    /// Shared bonus categories that report code adds up, whatever produced the bonus: a server
    /// bonus, a hero skill, an armor stat or a boost. Every member has an explicit number, so
    /// reordering members does not change their values.
    /// </summary>
    public enum CommonBonus
    {
        None = 0,
        DamageAll = 1,
        DamageMelee = 2,
        DamageRange = 3,
        DamageCavalry = 4,
        DamageKiller = 5,
        DamageSiege = 6,
        DamageSpy = 7,
        DamageOnAttack = 8,
        DamageOnDefense = 9,
        DamageOnAssaultAttack = 10,
        DefenceAll = 11,
        DefenceMelee = 12,
        DefenceRange = 13,
        DefenceCavalry = 14,
        DefenceKiller = 15,
        DefenceSiege = 16,
        DefenceSpy = 17,
        DefenceOnAttack = 18,
        DefenceOnDefense = 19,
        HealthAll = 20,
        HealthMelee = 21,
        HealthRange = 22,
        HealthCavalry = 23,
        HealthKiller = 24,
        HealthSiege = 25,
        HealthSpy = 26,
        HealthOnAttack = 27,
        HealthOnDefense = 28,
        MarchSpeed = 29,
        MarchLoad = 30,
        Train = 31,
        MarchUnitsQuantity = 32,

        /// <summary>
        /// The three Enemy...Decr categories are reached only through hero-skill entries stored
        /// with Positive false, so AppendBonus adds their values as negative amounts.
        /// </summary>
        EnemyAttackDecr = 33,
        EnemyDefenceDecr = 34,
        EnemyHealthDecr = 35,

        /// <summary>
        /// Fed by AssaultCapacityBonus and AssaultSizeFromMilitaryBase, both stored with the
        /// AssaultAttacker filter, so a request that includes Battle, Spy or Defender bits never
        /// reaches this category.
        /// </summary>
        AssaultCapacity = 36,

        /// <summary>
        /// Categories from here on are the targets of the two monster tables, whose getters apply
        /// no filter.
        /// </summary>
        RestoreSpellPower = 37,
        HeroMarchSpeed = 38,
        HeroCriticalDamage = 39,
        SpellPowerCost = 40,
        AttackSeriesCount = 41,
        AttackIncreaseMonstr = 42,
        MarchQuantity2 = 43,
        MaximumSpellPower = 44,
        Train3 = 45,
        MonstrDefenceDecrease = 46,
        LazaretRecoverSpeedup = 47,
        DefenceUnits2 = 48,
        AttackUnits = 49,
        HeroMonstrDefenceDecrease = 50,
        HeroRestoreSpellPower = 51,
        HeroConsumptionSpellPower = 52,
        HeroAttackIncreaseMonstr = 53,
        HeroMaximumSpellPower = 54,
        HeroAttackSeriesCount = 55,
    }

    /// <summary>
    /// Bit flags with two groups: bits 1, 2 and 4 pick the kind of fight, and bits 256 and 512 pick
    /// the side. A combined value such as BattleAttacker = 1 | 256 = 257 carries one bit from each
    /// group. Table entries store the situations a bonus applies to, and the getters keep an entry
    /// only when every bit of the requested filter is also set in it.
    /// </summary>
    [Flags]
    public enum CommonBonusFilterType
    {
        None = 0,

        Battle = 1,
        Assault = 2,
        Spy = 4,
        
        AnyBattle = Battle | Assault | Spy,

        Attacker = 1 << 8,
        Defender = 1 << 9,
        AnySide = Attacker | Defender,

        /// <summary>
        /// The report's names of the sides: the attacking party's own bonuses (Attacker) and the
        /// defending party's (Defender).
        /// </summary>
        BonusToSelf = Attacker,
        BonusToEnemy = Defender,

        /// <summary>
        /// Ready-made combinations, used both as filters stored on table entries and as filters
        /// passed to the getters.
        /// </summary>
        BattleAttacker = Battle | Attacker,
        BattleDefender = Battle | Defender,
        AssaultAttacker = Assault | Attacker,
        AssaultDefender = Assault | Defender,
        SpyAttacker = Spy | Attacker,
        SpyDefender = Spy | Defender,

        AnyBattleAttacker = AnyBattle | Attacker,
        AnyBattleDefender = AnyBattle | Defender,

        /// <summary>
        /// All = 7 | 768 = 775. Entries built from a bare CommonBonus get this value, so they pass
        /// the subset test for any request made of these bits.
        /// </summary>
        All = AnyBattle | AnySide,
    }

    /// <summary>
    /// One table entry: the categories a source bonus feeds, whether its value counts for or
    /// against (AppendBonus negates it when Positive is false), and the situations it applies to.
    /// Types may hold several categories, and AppendBonus adds the same value to each of them.
    /// </summary>
    public class CommonBonusInfo
    {
        public bool Positive;
        public CommonBonus[] Types;
        public CommonBonusFilterType Filter;

        public CommonBonusInfo(bool positive, CommonBonusFilterType filter, params CommonBonus[] types)
        {
            Positive = positive;
            Types = types;
            Filter = filter;
        }

        /// <summary>
        /// Lets the table initialisers write a bare CommonBonus. The result is a positive,
        /// single-category entry with the All filter, which no filter check rejects.
        /// </summary>
        public static implicit operator CommonBonusInfo(CommonBonus bonus)
        {
            return new CommonBonusInfo(true, CommonBonusFilterType.All, bonus);
        }
    }

    /// <summary>
    /// Maps server BonusType values to report categories for GetBonusMailBonus. Several sources
    /// fold into one category so that a report sums them; for example DamageAll, DamageAllUnits,
    /// SiegeWeaponDamageBonus and HeroDamageAttackAllUnits all feed DamageAll. The two ...CityUnits
    /// hero entries are stored with Positive false and are subtracted. The Ally... entries are
    /// rejected by any request filter that carries the other side's bit.
    /// </summary>
    static readonly Dictionary<BonusType, CommonBonusInfo> _bonusAttack = new Dictionary<BonusType, CommonBonusInfo>
    {
        { BonusType.DamageMelee, CommonBonus.DamageMelee },
        { BonusType.DamageRange, CommonBonus.DamageRange },
        { BonusType.DamageCavalry, CommonBonus.DamageCavalry },
        { BonusType.DamageKiller, CommonBonus.DamageKiller },
        { BonusType.DamageSiege, CommonBonus.DamageSiege },
        { BonusType.DamageSpy, CommonBonus.DamageSpy },
        { BonusType.DamageAll, CommonBonus.DamageAll },
        { BonusType.DamageAllUnits, CommonBonus.DamageAll },
        { BonusType.SiegeWeaponDamageBonus, CommonBonus.DamageAll },
        { BonusType.HeroDamageAttackAllUnits, CommonBonus.DamageAll },
        { BonusType.HeroDamageCityUnits,
          new CommonBonusInfo(false, CommonBonusFilterType.All, CommonBonus.DamageAll)
        },
        { BonusType.AllyAttackDamageBonus, 
            new CommonBonusInfo(true, CommonBonusFilterType.AnyBattleAttacker, CommonBonus.DamageOnAttack) 
        },
        { BonusType.AllyDefenceDamageBonus, 
            new CommonBonusInfo(true, CommonBonusFilterType.AnyBattleDefender, CommonBonus.DamageOnDefense) 
        },
        { BonusType.DefenceAll, CommonBonus.DefenceAll },
        { BonusType.DefenceAllUnits, CommonBonus.DefenceAll },
        { BonusType.DefenceMelee, CommonBonus.DefenceMelee },
        { BonusType.DefenceRange, CommonBonus.DefenceRange },
        { BonusType.DefenceCavalry, CommonBonus.DefenceCavalry },
        { BonusType.DefenceKiller, CommonBonus.DefenceKiller },
        { BonusType.DefenceSiege, CommonBonus.DefenceSiege },
        { BonusType.DefenceSpy, CommonBonus.DefenceSpy },
        { BonusType.AlllDefenceBonus, CommonBonus.DefenceAll },
        { BonusType.SiegeWeaponDefenceBonus, CommonBonus.DefenceAll },
        { BonusType.HeroDefenceAllUnits, CommonBonus.DefenceAll },
        { BonusType.HeroDefenceCityUnits,
          new CommonBonusInfo(false, CommonBonusFilterType.All, CommonBonus.DefenceAll)
        },
        { BonusType.AllyAttackDefenceBonus, 
            new CommonBonusInfo(true, CommonBonusFilterType.AnyBattleAttacker, CommonBonus.DefenceOnAttack) 
        },
        { BonusType.AllyDefenceDefenceBonus, 
            new CommonBonusInfo(true, CommonBonusFilterType.AnyBattleDefender, CommonBonus.DefenceOnDefense) 
        },
        { BonusType.HealthBonus, CommonBonus.HealthAll },
        { BonusType.AllyAttackHpBonus, 
            new CommonBonusInfo(true, CommonBonusFilterType.AnyBattleAttacker, CommonBonus.HealthOnAttack) 
        },
        { BonusType.AllyDefenceHpBonus, 
            new CommonBonusInfo(true, CommonBonusFilterType.AnyBattleDefender, CommonBonus.HealthOnDefense) 
        },
        { BonusType.AssaultCapacityBonus, 
            new CommonBonusInfo(true, CommonBonusFilterType.AssaultAttacker, CommonBonus.AssaultCapacity) 
        },
    };

    /// <summary>
    /// Maps BonusType values to categories for monster-fight reports. GetBonusMonsterMailBonus
    /// reads this table without a filter, and every entry is positive with the All filter through
    /// the implicit conversion.
    /// </summary>
    static readonly Dictionary<BonusType, CommonBonusInfo> _bonusMonsterAttack = new Dictionary<BonusType, CommonBonusInfo>
    {
        { BonusType.RestoreSpellPower, CommonBonus.RestoreSpellPower },
        { BonusType.GuildMageRestoreSpellPower, CommonBonus.RestoreSpellPower },
        { BonusType.HeroParadeSpeedAdditive, CommonBonus.HeroMarchSpeed },
        { BonusType.HeroPrecisePunchBonusModifier, CommonBonus.HeroCriticalDamage },
        { BonusType.SpellPowerCost, CommonBonus.SpellPowerCost },
        { BonusType.HeroForonAttackSerialHits, CommonBonus.AttackSeriesCount },
        { BonusType.RestoreSpellPowerAfterAttack, CommonBonus.RestoreSpellPower },
        { BonusType.HeroForonPowerStrike, CommonBonus.AttackIncreaseMonstr },
        { BonusType.HeroPrecisePunchBonus, CommonBonus.HeroCriticalDamage },
        { BonusType.HeroBigForonAttackTroopsQuantity, CommonBonus.MarchQuantity2 },
        { BonusType.HeroAdvancedSpellPower, CommonBonus.MaximumSpellPower },
        { BonusType.HeroRecoverSpellPowerDecrease, CommonBonus.MonstrDefenceDecrease },
        { BonusType.HeroGuildMageMaximumSpellPower, CommonBonus.MaximumSpellPower },
        { BonusType.HeroHospitalRecoverSpeedup, CommonBonus.LazaretRecoverSpeedup },
        { BonusType.HeroAttackSerialHits, CommonBonus.AttackSeriesCount },
        { BonusType.HeroImprovedPowerStrike, CommonBonus.AttackIncreaseMonstr },
        { BonusType.GuildMageCost, CommonBonus.SpellPowerCost },
        { BonusType.GuildMageMaximumSpellPower, CommonBonus.MaximumSpellPower },
    };

    /// <summary>
    /// Maps hero skill types to report categories for GetHeroSkillMailAttackBonus. The three
    /// Enemy...DecreasePercent skills are stored with Positive false, the same skills
    /// IsPositiveHeroSkillValue reports as not positive, so their values lower the summed category.
    /// AttackAssault and AssaultSizeFromMilitaryBase pass only requests whose bits fit inside
    /// AssaultAttacker.
    /// </summary>
    static readonly Dictionary<HeroSkillsType, CommonBonusInfo> _heroSkillAttack = new Dictionary<HeroSkillsType, CommonBonusInfo>
    {
        { HeroSkillsType.AttackAll, CommonBonus.DamageAll },
        { HeroSkillsType.AttackMelee, CommonBonus.DamageMelee },
        { HeroSkillsType.AttackRanged, CommonBonus.DamageRange },
        { HeroSkillsType.AttackCavalry, CommonBonus.DamageCavalry },
        { HeroSkillsType.AttackKiller, CommonBonus.DamageKiller },
        { HeroSkillsType.AttackSiege, CommonBonus.DamageSiege },
        { HeroSkillsType.AttackSpy, CommonBonus.DamageSpy },
        { HeroSkillsType.AttackAssault, 
          new CommonBonusInfo(true, CommonBonusFilterType.AssaultAttacker, CommonBonus.DamageOnAssaultAttack)
        },
        { HeroSkillsType.DefenceAll, CommonBonus.DefenceAll },
        { HeroSkillsType.DefenseMelee, CommonBonus.DefenceMelee },
        { HeroSkillsType.DefenceRanged, CommonBonus.DefenceRange },
        { HeroSkillsType.DefenceCavalry, CommonBonus.DefenceCavalry },
        { HeroSkillsType.DefenceKiller, CommonBonus.DefenceKiller },
        { HeroSkillsType.DefenceSiege, CommonBonus.DefenceSiege },
        { HeroSkillsType.DefenceSpy, CommonBonus.DefenceSpy },
        { HeroSkillsType.HealthAll, CommonBonus.HealthAll },
        { HeroSkillsType.HealthMelee, CommonBonus.HealthMelee },
        { HeroSkillsType.HealthRanged, CommonBonus.HealthRange },
        { HeroSkillsType.HealthCavalry, CommonBonus.HealthCavalry },
        { HeroSkillsType.HealthKiller, CommonBonus.HealthKiller },
        { HeroSkillsType.HealthSiege, CommonBonus.HealthSiege },
        { HeroSkillsType.HealthSpy, CommonBonus.HealthSpy },
        { HeroSkillsType.EnemyDefenceDecreasePercent, 
          new CommonBonusInfo(false, CommonBonusFilterType.All, CommonBonus.EnemyDefenceDecr)
        },
        { HeroSkillsType.EnemyAttackDecreasePercent,
          new CommonBonusInfo(false, CommonBonusFilterType.All, CommonBonus.EnemyAttackDecr)
        },
        { HeroSkillsType.EnemyHealthDecreasePercent,
          new CommonBonusInfo(false, CommonBonusFilterType.All, CommonBonus.EnemyHealthDecr)
        },
        { HeroSkillsType.AssaultSizeFromMilitaryBase, 
            new CommonBonusInfo(true, CommonBonusFilterType.AssaultAttacker, CommonBonus.AssaultCapacity) 
        },
    };

    /// <summary>
    /// Keyed by plain integers rather than by an enum. GetHeroMonsterMailAttackBonus passes its
    /// Int32 argument straight in, so any number other than these six keys returns null.
    /// </summary>
    static readonly Dictionary<int, CommonBonusInfo> _heroSkillMonsterAttack = new Dictionary<int, CommonBonusInfo>
    {
        { 41, CommonBonus.HeroMonstrDefenceDecrease },
        { 42, CommonBonus.HeroRestoreSpellPower },
        { 43, CommonBonus.HeroConsumptionSpellPower },
        { 44, CommonBonus.HeroAttackIncreaseMonstr },
        { 45, CommonBonus.HeroMaximumSpellPower },
        { 46, CommonBonus.HeroAttackSeriesCount },
    };

    /// <summary>
    /// Maps CharacterType stats from hero armor to report categories. Every entry is positive and
    /// carries the All filter, so in GetHeroArmorMailAttackBonus the filter check never rejects an
    /// entry that was found.
    /// </summary>
    static readonly Dictionary<CharacterType, CommonBonusInfo> _heroArmorAttack = new Dictionary<CharacterType, CommonBonusInfo>
    {
        { CharacterType.AttackMelee, CommonBonus.DamageMelee },
        { CharacterType.AttackRange, CommonBonus.DamageRange },
        { CharacterType.AttackCavalry, CommonBonus.DamageCavalry },
        { CharacterType.AttackKiller, CommonBonus.DamageKiller },
        { CharacterType.AttackSiege, CommonBonus.DamageSiege },
        { CharacterType.DefenceAll, CommonBonus.DefenceAll },
        { CharacterType.DefenceMelee, CommonBonus.DefenceMelee },
        { CharacterType.DefenceRaged, CommonBonus.DefenceRange },
        { CharacterType.DefenceCavalry, CommonBonus.DefenceCavalry },
        { CharacterType.DefenceKiller, CommonBonus.DefenceKiller },
        { CharacterType.DefenceSiege, CommonBonus.DefenceSiege },
        { CharacterType.HealthAll, CommonBonus.HealthAll },
        { CharacterType.HealthMelee, CommonBonus.HealthMelee },
        { CharacterType.HealthRange, CommonBonus.HealthRange },
        { CharacterType.HealthCavalry, CommonBonus.HealthCavalry },
        { CharacterType.HealthKiller, CommonBonus.HealthKiller },
        { CharacterType.HealthSiege, CommonBonus.HealthSiege },
        { CharacterType.HealthSpy, CommonBonus.HealthSpy },
    };

    /// <summary>
    /// The three VIP boosts that feed the overall damage, defence and health categories;
    /// GetBoostAttackBonus returns null for any other boost type.
    /// </summary>
    static readonly Dictionary<BoostType, CommonBonusInfo> _boostAttack = new Dictionary<BoostType, CommonBonusInfo>
    {
        { BoostType.VipAttackBoost, CommonBonus.DamageAll },
        { BoostType.VipDefenceBoost, CommonBonus.DefenceAll },
        { BoostType.VipHealthBoost, CommonBonus.HealthAll },
    };

    /// <summary>
    /// Shortcut to the game's static dictionary. Many methods below read CoreBase.Game.Dictionary
    /// directly, which is the same object.
    /// </summary>
    public static DictionaryInfo.Dictionary Dictionary
    {
        get { return CoreBase.Game.Dictionary; }
    }

    /// <summary>
    /// Shortcut to the signed-in user, read through CoreBase.Game on every access.
    /// </summary>
    public static User User
    {
        get
        {
            return CoreBase.Game.User;
        }
    }

    /// <summary>
    /// Resolves one of the user's cities. When the game or the user is not loaded, it returns a new
    /// CityData built with id -1 instead of null. An id of 0 or less selects the current city,
    /// which is why callers pass 0 or -1 to mean "current"; for example GetCity(-1) with
    /// CurrentCityId 12 returns User.GetCity(12).
    /// </summary>
    public static CityData GetCity(int id = 0)
    {
        if (CoreBase.Game == null || CoreBase.Game.User == null)
        {
            return new CityData(-1);
        }


        if (id <= 0)
        {
            id = CoreBase.Game.User.CurrentCityId;
        }
        return CoreBase.Game.User.GetCity(id);
    }

    /// <summary>
    /// Sorts the caller's list in place by ascending Value, then returns the first item whose Value
    /// is at least value, or the largest item when none is. For example, with values 5, 10 and 20,
    /// a value of 12 gives the 20 item, 10 gives the 10 item and 25 falls back to the 20 item. The
    /// list must hold at least one item, because the fallback reads index Count - 1.
    /// </summary>
    public static DictionaryInfo.Item FindSuitableItem(List<DictionaryInfo.Item> list, float value)
    {
        list.Sort(delegate(DictionaryInfo.Item it1, DictionaryInfo.Item it2)
        {
            return it1.Value - it2.Value;
        });

        for (int i = 0; i < list.Count; i++)
        {
            var item = list[i];
            if (item.Value < value)
            {
                continue;
            }

            return item;
        }

        return list[list.Count - 1];
    }

    public static string GetLanguage()
    {
        return LanguageInitializer.currentLang;
    }


    /// <summary>
    /// Two lookups: the kingdom manager gives the kingdom's WonderType, and that type then indexes
    /// the dictionary's wonders. The bookmark overload of GetLocationIconPath calls this with a
    /// point's Z as the kingdom id.
    /// </summary>
    public static DictionaryInfo.Wonder GetWonderByKingdom(int kingdomId)
    {
        return CoreBase.Game.Dictionary.Wonders[CoreBase.Game.KingdomManager.KingdomsById[kingdomId].WonderType];
    }

    public static DictionaryInfo.Wonder GetWonderById(int wonderId)
    {
        return CoreBase.Game.Dictionary.Wonders[wonderId];
    }

    /// <summary>
    /// Parses text of the form x:y or x:y:kingdom from the argument's ToString. For example,
    /// "10:25" gives Point(10, 25) in the current city's kingdom, and "10:25:3" gives kingdom 3.
    /// Fewer than two parts return null, and a non-numeric part makes Convert.ToInt32 throw a
    /// FormatException.
    /// </summary>
    public static Point GetPointFromMessage(object param)
    {
        string[] values = param.ToString().Split(new char[]{':'});

        if (values.Length < 2)
        {
            return null;
        }

        int x = Convert.ToInt32(values[0]);
        int y = Convert.ToInt32(values[1]);
        int kingdomId = values.Length > 2 ? Convert.ToInt32(values[2]) : CoreBase.Game.User.CurrentCity.KingdomId;
        return new Point(x, y, kingdomId);
    }

    /// <summary>
    /// Total of one stat over every armor piece worn by the current city's hero, where each piece
    /// adds its material boost plus its jewels. Returns 0 when there is no hero or the hero wears
    /// no armor. For example, two pieces giving 3 and 2, one with a jewel giving 1, yield 6.
    /// </summary>
    public static float GetArmorBonus(CharacterType ct)
    {
        var user = CoreBase.Game.User;
        if (user.CurrentCity.Hero == null || user.CurrentCity.Hero.Armors.Count == 0)
        {
            return 0f;
        }

        float bonus = 0f;
        var list = user.CurrentCity.Hero.Armors.List;

        for (int j = 0; j < list.Count; j++)
        {
            var armorData = list[j];
            
            bonus += GetArmorBonus(armorData, ct);
        }

        return bonus;
    }

    /// <summary>
    /// Per-piece part of the sum: the dictionary armor's boost for this piece's ClassType and stat,
    /// plus each socketed jewel through GetJewelBonus.
    /// </summary>
    private static float GetArmorBonus(ArmorData armor, CharacterType ct)
    {
        float bonus = 0f;

	    DictionaryInfo.Armor armorInfo;
	    var d = CoreBase.Game.Dictionary.Armors;
        if (!d.TryGetValue(armor.Id, out armorInfo))
        {
            CoreBase.LogError("Failed to find armor in dictionary: {0}", armor.Key);
        }

        bonus += armorInfo.GetBoostsValue(armor.ClassType, ct);        

        for (int j = 0; j < armor.Jewels.Count; j++)
        {
            ArmorJewelData jewel = armor.Jewels[j];

            bonus += GetJewelBonus(jewel, ct);
        }

        return bonus;
    }

    /// <summary>
    /// Looks up the jewel type, then the boost list for the jewel's own ClassType, and returns the
    /// first boost whose Type is ct. A missing jewel type, class or matching boost gives 0. Only
    /// the first match counts here, while GetJewelBonuses adds every boost of a type.
    /// </summary>
    private static float GetJewelBonus(ArmorJewelData data, CharacterType ct)
    {
        DictionaryInfo.Jewel jewel;
        if (!CoreBase.Game.Dictionary.Jewels.TryGetValue(data.JewelryType, out jewel))
        {
            return 0f;
        }

        if (!jewel.JewelsBoosts.ContainsKey(data.ClassType))
        {
            return 0f;
        }

        List<JewelBoost> boosts = jewel.JewelsBoosts[data.ClassType];
        for (int j = 0; j < boosts.Count; j++)
        {
            JewelBoost boost = boosts[j];
            if (boost.Type == ct)
            {
                return boost.Value;
            }
        }

        return 0f;
    }

    /// <summary>
    /// Builds a map from stat to value for one armor piece: first every boost of its material
    /// class, then every boost of each jewel through GetJewelBonuses, adding values that share a
    /// stat. For example, a material boost of 4 and a jewel boost of 2 to DefenceAll give
    /// DefenceAll = 6. Each call returns a new dictionary.
    /// </summary>
    public static Dictionary<CharacterType, float> GetArmorBonuses(ArmorData armor)
    {
        Dictionary<CharacterType, float> bonuses = new Dictionary<CharacterType, float>();

        DictionaryInfo.Armor armorInfo;
        if (!CoreBase.Game.Dictionary.Armors.TryGetValue(armor.Id, out armorInfo))
        {
            CoreBase.LogError("Failed to find armor in dictionary: {0}", armor.Key);
        }

        var boosts = armorInfo.GetBoostsByMaterialClassType(armor.ClassType);
        foreach (var boost in boosts)
        {
            if (bonuses.ContainsKey(boost.Type))
            {
                bonuses[boost.Type] += boost.Value;
            }
            else
            {
                bonuses[boost.Type] = boost.Value;
            }
        }

        for (int j = 0; j < armor.Jewels.Count; j++)
        {
            ArmorJewelData jewel = armor.Jewels[j];

            GetJewelBonuses(jewel, bonuses);
        }

        return bonuses;
    }

    /// <summary>
    /// Adds one jewel's boosts into the caller's map in place, creating missing keys. Leaves the
    /// map unchanged when the jewel type or its class has no dictionary entry.
    /// </summary>
    private static void GetJewelBonuses(ArmorJewelData data, Dictionary<CharacterType, float> dict)
    {
        DictionaryInfo.Jewel jewel;
        if (!CoreBase.Game.Dictionary.Jewels.TryGetValue(data.JewelryType, out jewel))
        {
            return;
        }

        if (!jewel.JewelsBoosts.ContainsKey(data.ClassType))
        {
            return;
        }

        List<JewelBoost> boosts = jewel.JewelsBoosts[data.ClassType];
        for (int j = 0; j < boosts.Count; j++)
        {
            JewelBoost boost = boosts[j];
            if (dict.ContainsKey(boost.Type))
            {
                dict[boost.Type] += boost.Value;
            }
            else
            {
                dict[boost.Type] = boost.Value;
            }
        }
    }

    /// <summary>
    /// Extension that maps a CharacterType to the HeroSkillsType of the same name. Two pairs whose
    /// names differ are handled explicitly. Any other value is converted by name through
    /// Enum.IsDefined and Enum.Parse, so renaming a member in either enum turns that value into
    /// HeroSkillsType.None without any error.
    /// </summary>
    public static HeroSkillsType ToHeroSkill(this CharacterType type)
    {
        switch (type)
        {
            case CharacterType.AttackCity:
                return HeroSkillsType.AttackSpy;

            case CharacterType.ResourceDefence:
                return HeroSkillsType.ResourcesDefence;

            default:
                
                return Enum.IsDefined(typeof(HeroSkillsType), type.ToString()) ?
                    (HeroSkillsType)Enum.Parse(typeof(HeroSkillsType), type.ToString())
                    : HeroSkillsType.None;
        }
    }


    /// <summary>
    /// Sums one bonus over all buildings of a type in the given city, using GetBuildingsByType and
    /// GetBuildingBonus; any city id is honoured. For example, two Markets whose current levels
    /// give 5 and 3 MarchSpeedup return 8.
    /// </summary>
    public static float GetBuildingBonusSum(DictionaryInfo.BuildingType type, DictionaryInfo.BuildingBonusType bonus, int cityId)
    {
        List<BuildingData> buildings = GetBuildingsByType(type, cityId);
        float bonusValue = 0f;
        foreach (BuildingData building in buildings)
        {
            bonusValue += GetBuildingBonus(building, bonus);
        }
        return bonusValue;
    }

    /// <summary>
    /// Bonus value at the building's current level. Returns 0 when the building is null, when its
    /// current level has no dictionary entry, or when that level lacks the bonus.
    /// </summary>
    public static float GetBuildingBonus(BuildingData building, DictionaryInfo.BuildingBonusType bonus)
    {
        if (building == null)
        {
            return 0f;
        }

        // check exists level
        DictionaryInfo.BuildingLevel l = building.CurrentLevelBuilding;
        if (l == null)
        {
            return 0f;
        }

        return l.Bonuses.ContainsKey(bonus) ? l.Bonuses[bonus] : 0f;
    }

    /// <summary>
    /// Unlike GetBuildingBonusSum, this only ever reads the current city. A cityId of another city
    /// returns 0; the default 0 means the current city.
    /// </summary>
    public static float GetBuildingBonus(DictionaryInfo.BuildingType type, DictionaryInfo.BuildingBonusType bonus, int cityId = 0)
    {
        CityData city = CoreBase.Game.User.CurrentCity;

        if (cityId != 0 && city.Id != cityId)
            return 0f;

        float bonusValue = 0f;

        foreach (var buildingToIterator in CoreBase.Game.User.CurrentCity.Buildings)
        {
            BuildingData building = buildingToIterator.Value;
            if (building.Building.Type != type)
                continue;

            // check exists level
            DictionaryInfo.BuildingLevel l = building.CurrentLevelBuilding;
            // A building whose current level has no dictionary entry adds nothing instead of being
            // read.
            if (l != null)
                bonusValue += l.Bonuses.ContainsKey(bonus) ? l.Bonuses[bonus] : 0f;
        }
        return bonusValue;
    }

    /// <summary>
    /// True only for the five per-hour production bonuses; capacity bonuses and every other type
    /// return false.
    /// </summary>
    public static bool IsProductionBonus(DictionaryInfo.BuildingBonusType bonus)
    {
        switch (bonus)
        {
            case DictionaryInfo.BuildingBonusType.FoodProductionHour:
            case DictionaryInfo.BuildingBonusType.WoodProductionHour:
            case DictionaryInfo.BuildingBonusType.StoneProductionHour:
            case DictionaryInfo.BuildingBonusType.MetalProductionHour:
            case DictionaryInfo.BuildingBonusType.SilverProductionHour:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Value of the user's active boost of this type, or 0 when no such boost is active. Callers
    /// such as GetMaxMarchUnit divide the value by 100 and treat it as a percentage.
    /// </summary>
    public static float GetBoostBonus(BoostType type)
    {
        BoostData b;
        return CoreBase.Game.User.Boosts.TryGetValue(type, out b) ? b.Value : 0f;
    }

    /// <summary>
    /// Boost value granted by the user's assigned dignity. Returns 0 when no dignity is assigned or
    /// the dignity lacks this boost. The dignity is read with the dictionary indexer, so its id
    /// must exist in Dignities.
    /// </summary>
    public static float GetDignityBonus(BoostType type)
    {
        if (CoreBase.Game.User.AssignedDignity == null)
            return 0f;

        VipLevelBoostData b;

        return CoreBase.Game.Dictionary.Dignities[CoreBase.Game.User.AssignedDignity.DignityId].Boosts.TryGetValue(type, out b) ? b.BoostValue : 0f;
    }

    /// <summary>
    /// March slots: the Command Center's MarchesNumber truncated to int, plus the values of two
    /// researches. For example, a base of 3 with Archery3 giving 1 and Archery5 not researched
    /// gives 4. The base goes through the three-argument GetBuildingBonus, so only the current
    /// city's id, or 0, yields a non-zero base.
    /// </summary>
    public static int GetMaxMarch(int cityId = 0)
    {
        int count = (int)GetBuildingBonus(DictionaryInfo.BuildingType.CommandCenter, DictionaryInfo.BuildingBonusType.MarchesNumber, cityId);

        // Bonus from two archery squads
        int bonus_archery = (int)GetUserResearchValue(ResearchType.Archery3);
        bonus_archery += (int)GetUserResearchValue(ResearchType.Archery5);
        count += bonus_archery;
        return count;
    }

    /// <summary>
    /// Assault party size is the Military Block's AssaultMaxUnits, raised by the hero's
    /// AssaultSizeFromMilitaryBase skill and the Ambush1 research taken as percentages, and capped
    /// by GetMaxMarchUnit. For example, a limit of 1000 with bonuses of 10 and 5 gives 1150, and a
    /// march cap of 1100 returns 1100. The limit always uses the current city's id; cityId only
    /// reaches the cap.
    /// </summary>
    public static int GetMaxAssaultParty(int cityId = 0)
    {
        var assaultLimit = DataHelper.GetBuildingBonus(DictionaryInfo.BuildingType.MilitaryBlock, DictionaryInfo.BuildingBonusType.AssaultMaxUnits, CoreBase.Game.User.CurrentCity.Id);
        var assaultBonus = DataHelper.GetHeroBonusValue(HeroSkillsType.AssaultSizeFromMilitaryBase);
        var researchBonus = DataHelper.GetUserResearchValue(ResearchType.Ambush1);
       
        return (int)Math.Min(GetMaxMarchUnit(cityId), assaultLimit*(1+(assaultBonus + researchBonus) * 0.01f));
    }

    /// <summary>
    /// Units one march may carry: the Command Center's UnitsInMarch scaled by two boosts read as
    /// percentages, then truncated. For example, a base of 5000 with boosts of 10 and 5 gives 5000
    /// * 1.15 = 5750.
    /// </summary>
    public static int GetMaxMarchUnit(int cityId = 0)
    {
        float bonusCoef = GetBoostBonus(BoostType.UnitsInMarch) + GetBoostBonus(BoostType.MarchCapacityBonus);
        float value = GetBuildingBonus(DictionaryInfo.BuildingType.CommandCenter, DictionaryInfo.BuildingBonusType.UnitsInMarch, cityId);
        return (int)(value * (1f + bonusCoef / 100f));
    }

    /// <summary>
    /// Returns 0 when the city has no castle and 99 when it has one. AvailableBuildingsForType
    /// subtracts the counts of existing buildings from this limit.
    /// </summary>
    public static int GetMaxResidentalBuildingsCount(int cityId = 0)
    {
        CityData city = GetCity(cityId);
        BuildingData building = city.Castle;

        if (building == null)
            return 0;

        int count = 0;

        return count != 0 ? count : 99;
    }

    /// <summary>
    /// Picks the training research for the unit's type and tier and returns its current value; each
    /// of the six unit types has one research per tier from 1 to 4. Any other type or tier reaches
    /// the break and gives 0.
    /// </summary>
    public static float GetTrainCostBonus(DictionaryInfo.Unit unit)
    {
        switch (unit.Type)
        {
            case UnitType.Footman:
                switch (unit.Tier)
                {
                    case UnitTier.Tier1:
                        return GetUserResearchValue(ResearchType.MeleeTraining1);
                    case UnitTier.Tier2:
                        return GetUserResearchValue(ResearchType.MeleeTraining2);
                    case UnitTier.Tier3:
                        return GetUserResearchValue(ResearchType.MeleeTraining3);
                    case UnitTier.Tier4:
                        return GetUserResearchValue(ResearchType.MeleeTraining4);
                } break;
            case UnitType.Archer:
                switch (unit.Tier)
                {
                    case UnitTier.Tier1:
                        return GetUserResearchValue(ResearchType.ArcheryTraining1);
                    case UnitTier.Tier2:
                        return GetUserResearchValue(ResearchType.ArcheryTraining2);
                    case UnitTier.Tier3:
                        return GetUserResearchValue(ResearchType.ArcheryTraining3);
                    case UnitTier.Tier4:
                        return GetUserResearchValue(ResearchType.ArcheryTraining4);
                } break;
            case UnitType.Cavalry:
                switch (unit.Tier)
                {
                    case UnitTier.Tier1:
                        return GetUserResearchValue(ResearchType.HorsemanTraining1);
                    case UnitTier.Tier2:
                        return GetUserResearchValue(ResearchType.HorsemanTraining2);
                    case UnitTier.Tier3:
                        return GetUserResearchValue(ResearchType.HorsemanTraining3);
                    case UnitTier.Tier4:
                        return GetUserResearchValue(ResearchType.HorsemanTraining4);
                } break;
            case UnitType.FootmanSpecial:
                switch (unit.Tier)
                {
                    case UnitTier.Tier1:
                        return GetUserResearchValue(ResearchType.KillerTraining1);
                    case UnitTier.Tier2:
                        return GetUserResearchValue(ResearchType.KillerTraining2);
                    case UnitTier.Tier3:
                        return GetUserResearchValue(ResearchType.KillerTraining3);
                    case UnitTier.Tier4:
                        return GetUserResearchValue(ResearchType.KillerTraining4);
                } break;
            case UnitType.SiegeWeapon:
                switch (unit.Tier)
                {
                    case UnitTier.Tier1:
                        return GetUserResearchValue(ResearchType.AssaultTraining1);
                    case UnitTier.Tier2:
                        return GetUserResearchValue(ResearchType.AssaultTraining2);
                    case UnitTier.Tier3:
                        return GetUserResearchValue(ResearchType.AssaultTraining3);
                    case UnitTier.Tier4:
                        return GetUserResearchValue(ResearchType.AssaultTraining4);
                } break;
            case UnitType.Scout:
                switch (unit.Tier)
                {
                    case UnitTier.Tier1:
                        return GetUserResearchValue(ResearchType.ScoutsTraining1);
                    case UnitTier.Tier2:
                        return GetUserResearchValue(ResearchType.ScoutsTraining2);
                    case UnitTier.Tier3:
                        return GetUserResearchValue(ResearchType.ScoutsTraining3);
                    case UnitTier.Tier4:
                        return GetUserResearchValue(ResearchType.ScoutsTraining4);
                } break;
        }
        return 0f;
    }

    /// <summary>
    /// Bookmark stored at this point, or null when there is none or no user is loaded; TryGetValue
    /// leaves book null on a miss.
    /// </summary>
    public static Data.BookmarkData GetBookmark(Point point)
    {
        if (User == null)
            return null;

	    Data.BookmarkData book;
        User.BookmarksByPoint.TryGetValue(point, out book);
        return book;
    }

    /// <summary>
    /// Resolves the city's CityType and passes it to the overload below, so the same building type
    /// can resolve to different dictionary entries in different kinds of city.
    /// </summary>
    public static DictionaryInfo.Building GetBuildingInfo(DictionaryInfo.BuildingType type, int cityId)
    {
        CityData city = CoreBase.Game.User.GetCity(cityId);
        return GetBuildingInfo(type, city.Type);
    }

    /// <summary>
    /// Linear scan for the first dictionary building that matches both the city type and the
    /// building type; returns null when none does. When several match, the first in the
    /// dictionary's enumeration order wins.
    /// </summary>
    public static DictionaryInfo.Building GetBuildingInfo(
        DictionaryInfo.BuildingType type, CityType cityType = CityType.City)
    {
        foreach (var b in Dictionary.Buildings)
        {
            if (b.Value.CityType != cityType)
            {
                continue;
            }

            if (b.Value.Type != type)
            {
                continue;
            }

            return b.Value;
        }

        return null;
    }

    /// <summary>
    /// True only when the city's building map holds this exact object under its key. A different
    /// object stored under the same key returns false, because the comparison uses ReferenceEquals.
    /// </summary>
    public static bool IsBuilded(BuildingData building)
    {
        if (building == null)
        {
            return false;
        }

		CityData city = GetCity(building.CityId);
        if (!city.Buildings.ContainsKey(building.Key))
        {
            return false;
        }

        return ReferenceEquals(city.Buildings[building.Key], building);
    }

	/// <summary>
	/// Looks up a built building by its key. The default cityId of -1 means the current city
	/// through GetCity.
	/// </summary>
	public static BuildingData GetBuildingData(string key, int cityId = -1)
	{
        CityData city = GetCity(cityId);
        return city.Buildings.ContainsKey(key) ? city.Buildings[key] : null;
	}

    /// <summary>
    /// Looks up a build-queue entry by the queue's own key. GetQueueBuilding below searches by the
    /// building's key instead.
    /// </summary>
    public static BuildingData GetBuildingQueueData(string queueKey, int cityId = -1)
    {
        CityData city = GetCity(cityId);
        return city.BuildingsQueue.ContainsKey(queueKey) ? city.BuildingsQueue[queueKey] : null;
    }

    /// <summary>
    /// Looks up a destroy-queue entry by its queue key. GetDestroyBuilding searches the same queue
    /// by the building's key.
    /// </summary>
    public static BuildingData GetBuildingDestroyData(string destroyKey, int cityId = -1)
    {
        CityData city = GetCity(cityId);
        return city.DestroyQueue.ContainsKey(destroyKey) ? city.DestroyQueue[destroyKey] : null;
    }

    /// <summary>
    /// Returns the first build-queue entry whose Key equals buildingKey. IsBuildingInQueue turns
    /// the result into a yes or no answer.
    /// </summary>
    public static BuildingData GetQueueBuilding(string buildingKey, int cityId = -1)
    {
        CityData city = GetCity(cityId);
        foreach (var b in city.BuildingsQueue)
        {
	        BuildingData building = b.Value;
            if (building.Key == buildingKey)
            {
				return building;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first destroy-queue entry whose Key equals buildingKey, or null when none does.
    /// </summary>
    public static BuildingData GetDestroyBuilding(string buildingKey, int cityId = -1)
    {
        CityData city = GetCity(cityId);
        var allBuildings = city.DestroyQueue;
        foreach (var bd in allBuildings)
        {
            if (bd.Value.Key == buildingKey)
            {
                return bd.Value;
            }
        }

        return null;
    }

	/// <summary>
	/// Returns all buildings with this dictionary id in the city, sorted by descending level so
	/// that index 0 is the highest. The default cityId is 1, which GetCity treats as a real city id
	/// and not as the current city.
	/// </summary>
	public static List<Data.BuildingData> GetBuildingsById(int id, int cityId = 1)
	{
        List<Data.BuildingData> list = new List<Data.BuildingData>();
	    CityData city = GetCity(cityId);
	    foreach (var b in city.Buildings)
	    {
	        BuildingData building = b.Value;
			if (building.Id == id)
			{
				list.Add(building);
			}
	    }

		list.Sort(delegate(BuildingData it1, BuildingData it2)
		{
			return it2.Level - it1.Level;
		});
		return list;
	}

    /// <summary>
    /// Returns the first building standing in the given placement slot. The default cityId of 1 is
    /// a literal id, as in GetBuildingsById.
    /// </summary>
    public static BuildingData GetBuildingByPlacementId(int placementId, int cityId = 1)
    {
        CityData city = GetCity(cityId);
        foreach (var b in city.Buildings)
        {
	        BuildingData building = b.Value;
            if (building.PlacementId == placementId)
            {
                return building;
            }
        }
		
        return null;
    }

    /// <summary>
    /// Highest-level building with this id, taken from the sorted list. IsProblem uses it to
    /// compare against a required level.
    /// </summary>
    public static Data.BuildingData GetBuildingById(int id, int cityId = 1)
    {
	    List<Data.BuildingData> l = GetBuildingsById(id, cityId);
	    return l.Count > 0 ? l[0] : null;
    }

    /// <summary>
    /// Unlike GetBuildingsById, this defaults to the current city (id 0).
    /// </summary>
    public static bool IsBuildingIdExists(int id, int cityId = 0)
    {
        CityData city = GetCity(cityId);
        foreach (var b in city.Buildings)
        {
            if (b.Value.Id == id)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true for every input.
    /// </summary>
    public static bool IsUserLevelSatisfy(int cityId, int level, DictionaryInfo.Building b)
    {
        return true;
    }

    /// <summary>
    /// Collects the city's buildings of one type, skipping those whose dictionary Building is null,
    /// and sorts them by descending Level. For example, Food buildings at levels 3, 7 and 5 come
    /// back as 7, 5, 3, so GetBuildingByType returns the level-7 one.
    /// </summary>
    public static List<BuildingData> GetBuildingsByType(DictionaryInfo.BuildingType type, int cityId = 0)
    {
        CityData city = GetCity(cityId);
        List<Data.BuildingData> list = new List<Data.BuildingData>();
	    foreach (var b in city.Buildings)
	    {
	        BuildingData building = b.Value;
			if (building.Building == null)
				continue;

	        if (building.Building.Type == type)
			{
				list.Add(building);
			}
	    }

		list.Sort(delegate(Data.BuildingData it1, BuildingData it2)
		{
            return it2.Level - it1.Level;
		});
		return list;
    }

    /// <summary>
    /// Returns the first foreign march of this type that is headed to the current city's point. The
    /// order follows the city's ForeignMarch enumeration, not arrival time; GetForeignMarch gives
    /// the earliest arrival instead.
    /// </summary>
    public static ForeignMarchData GetMarchByType(Data.CityData city, MarchType type)
    {
        foreach (var m in city.ForeignMarch)
        {
            ForeignMarchData march = m.Value;
            if (!IsForeignMarchComeToMe(march))
                continue;

            if (march.Type == type)
            {
                return march;
            }
        }

        return null;
    }

    /// <summary>
    /// Highest-level building of the type, or null when the city has none.
    /// </summary>
    public static BuildingData GetBuildingByType(DictionaryInfo.BuildingType type, int cityId = 0)
    {
        List<Data.BuildingData> l = GetBuildingsByType(type, cityId);
        if (l == null)
            return null;
        return l.Count > 0 ? l[0] : null;
    }

    public static bool IsBuildingInQueue(string buildingKey, int cityId = 0)
    {
        return GetQueueBuilding(buildingKey, cityId) != null;
    }


	/// <summary>
	/// Number of further buildings of a type that may be placed. Barracks and the four resource
	/// types share one pool: the limit from GetMaxResidentalBuildingsCount minus all of them
	/// together, for example 99 - (10 + 8 + 6 + 6 + 4) = 65. Any other type allows a single
	/// building, so the result is 1 minus the existing count, which is 0 or less once one is built.
	/// </summary>
	public static int AvailableBuildingsForType(DictionaryInfo.BuildingType type, int cityId)
	{
		switch (type)
		{
			case DictionaryInfo.BuildingType.Barracks:
            case DictionaryInfo.BuildingType.Food:
            case DictionaryInfo.BuildingType.Wood:
            case DictionaryInfo.BuildingType.Stone:
            case DictionaryInfo.BuildingType.Metal:
				int count = GetMaxResidentalBuildingsCount(cityId);
                count -= GetBuildingsByType(DictionaryInfo.BuildingType.Food, cityId).Count;
                count -= GetBuildingsByType(DictionaryInfo.BuildingType.Wood, cityId).Count;
                count -= GetBuildingsByType(DictionaryInfo.BuildingType.Metal, cityId).Count;
                count -= GetBuildingsByType(DictionaryInfo.BuildingType.Stone, cityId).Count;
				count -= GetBuildingsByType(DictionaryInfo.BuildingType.Barracks, cityId).Count;
				return count;
		}
        return 1 - GetBuildingsByType(type, cityId).Count;
	}

    /// <summary>
    /// Lists which bonus types a building type shows, not their values. Castle and unlisted types
    /// give an empty list. Storage lists the five capacities when storageDetails is true and only
    /// robbery protection otherwise. PalaceWarrior adds HeroPoints only at levels 20 and 25, the
    /// only case that reads level.
    /// </summary>
    public static List<DictionaryInfo.BuildingBonusType> GetBuildingBonuses(DictionaryInfo.BuildingType building, int level, bool storageDetails = true)
    { 
        List<DictionaryInfo.BuildingBonusType> list = new List<DictionaryInfo.BuildingBonusType>();
        switch (building)
        {
            case DictionaryInfo.BuildingType.Castle:
                break;

            case DictionaryInfo.BuildingType.Academy:
                list.Add(DictionaryInfo.BuildingBonusType.ResearchSpeed);
                break;

            case DictionaryInfo.BuildingType.CommandCenter:
                list.Add(DictionaryInfo.BuildingBonusType.UnitsInMarch);
                list.Add(DictionaryInfo.BuildingBonusType.MarchesNumber);
                break;

            case DictionaryInfo.BuildingType.Embassy:
                list.Add(DictionaryInfo.BuildingBonusType.MaxNumberOfReinforcements);
                break;

            case DictionaryInfo.BuildingType.Watchtower:
                list.Add(DictionaryInfo.BuildingBonusType.GiveMoreInfoAboutAttack);
                list.Add(DictionaryInfo.BuildingBonusType.IncreasedRadarRange);
                break;

            case DictionaryInfo.BuildingType.Storage:
                if (storageDetails)
                {
                    list.Add(DictionaryInfo.BuildingBonusType.ResourceCapacityFood);
                    list.Add(DictionaryInfo.BuildingBonusType.ResourceCapacityWood);
                    list.Add(DictionaryInfo.BuildingBonusType.ResourceCapacityStone);
                    list.Add(DictionaryInfo.BuildingBonusType.ResourceCapacityMetal);
                    list.Add(DictionaryInfo.BuildingBonusType.ResourceCapacitySilver);
                }
                else
                {
                    list.Add(DictionaryInfo.BuildingBonusType.ProtectFromResourcesRobbery);
                }
                break;

            case DictionaryInfo.BuildingType.Wall:
                list.Add(DictionaryInfo.BuildingBonusType.DefenceCityBonus);
                break;

            case DictionaryInfo.BuildingType.Forge:
                list.Add(DictionaryInfo.BuildingBonusType.CraftSpeed);
                break;

            case DictionaryInfo.BuildingType.Market:
                list.Add(DictionaryInfo.BuildingBonusType.MaxSizeOfResourcesHelp);
                list.Add(DictionaryInfo.BuildingBonusType.DecreaseOfMarketFee);
                list.Add(DictionaryInfo.BuildingBonusType.MarchSpeedup);
                break;

            case DictionaryInfo.BuildingType.Barracks:
                list.Add(DictionaryInfo.BuildingBonusType.NumberOfUnitsInTraining);
                break;

            case DictionaryInfo.BuildingType.Manor:
                list.Add(DictionaryInfo.BuildingBonusType.SilverProductionHour);
                list.Add(DictionaryInfo.BuildingBonusType.SilverCapacity);
                list.Add(DictionaryInfo.BuildingBonusType.UnitsTrainingSpeedUp);
                break;

            case DictionaryInfo.BuildingType.PalaceWarrior:
                list.Add(DictionaryInfo.BuildingBonusType.HeroXpGainBonus);
                if (level == 20 || level == 25)
                    list.Add(DictionaryInfo.BuildingBonusType.HeroPoints);
                break;

            case DictionaryInfo.BuildingType.Hospital:
                list.Add(DictionaryInfo.BuildingBonusType.HospitalCapacity);
                break;

            case DictionaryInfo.BuildingType.MilitaryBlock:
                list.Add(DictionaryInfo.BuildingBonusType.AssaultMaxUnits);
                break;

            case DictionaryInfo.BuildingType.Food:
                list.Add(DictionaryInfo.BuildingBonusType.FoodProductionHour);
                list.Add(DictionaryInfo.BuildingBonusType.FoodCapacity);
                break;

            case DictionaryInfo.BuildingType.Wood:
                list.Add(DictionaryInfo.BuildingBonusType.WoodProductionHour);
                list.Add(DictionaryInfo.BuildingBonusType.WoodCapacity);
                break;

            case DictionaryInfo.BuildingType.Stone:
                list.Add(DictionaryInfo.BuildingBonusType.StoneProductionHour);
                list.Add(DictionaryInfo.BuildingBonusType.StoneCapacity);
                break;

            case DictionaryInfo.BuildingType.Metal:
                list.Add(DictionaryInfo.BuildingBonusType.MetalProductionHour);
                list.Add(DictionaryInfo.BuildingBonusType.MetalCapacity);
                break;

            case DictionaryInfo.BuildingType.Jewelry:
                list.Add(DictionaryInfo.BuildingBonusType.JewelryMaxQuality);
                list.Add(DictionaryInfo.BuildingBonusType.JewelryGemFusingSpeed);
                break;
            
        }

        return list;
    }

    /// <summary>
    /// func for detect total bonusType sum for the given city
    /// </summary>
    public static int GetBuildingBonusType(int cityId, DictionaryInfo.BuildingType type, DictionaryInfo.BuildingBonusType bonusType)
    {
        int bonus = 0;
        // The id goes to User.GetCity as given, without GetCity's rule that 0 or less means the
        // current city.
        CityData cityData = CoreBase.Game.User.GetCity(cityId);

		foreach (var buildingToIterator in cityData.Buildings)
		{
			BuildingData b = buildingToIterator.Value;
            if (b.Building.Type != type)
                continue;

            if (b.CurrentLevelBuilding == null)
                continue;

            if (b.CurrentLevelBuilding.Bonuses == null)
                continue;

            var bonuses = b.CurrentLevelBuilding.Bonuses;
            // Each value is truncated to int before it is added, so fractional bonuses lose their
            // fraction per building. For example, 2.5 and 2.5 give 4, where GetBuildingBonusSum
            // would give 5.
            bonus += bonuses.ContainsKey(bonusType) ? (int)bonuses[bonusType] : 0;
        }

        return bonus;
    }

    /// <summary>
    /// The research queue belongs to the user, not to a city, so no city id is involved.
    /// </summary>
    public static ResearchData GetResearchQueueData(string queueKey)
    {
        return CoreBase.Game.User.ResearchQueue.ContainsKey(queueKey) ? CoreBase.Game.User.ResearchQueue[queueKey] : null;
    }

    /// <summary>
    /// Checks the conditions for the next level, using the building's level plus one; for example,
    /// a level-4 building checks the level-5 conditions.
    /// </summary>
    public static DictionaryInfo.Condition GetUpgradeProblems(BuildingData b)
    {
        return GetUpgradeProblems(b.CityId, b.Level + 1, b.Building);
    }

    /// <summary>
    /// Returns null when the level has no obtain data, either beyond MaxLevel or missing from
    /// Levels. Otherwise returns a Condition that lists only the unmet prices and requirements.
    /// </summary>
    public static DictionaryInfo.Condition GetUpgradeProblems(int cityId, int level, DictionaryInfo.Building b)
    {
        DictionaryInfo.Obtains obtains = GetUpgradeObtains(b, level);
        return obtains == null ? null : GetUpgradeProblems(cityId, obtains);
    }

    /// <summary>
    /// -1 means the level has no obtain data. The obtains overload also returns -1 when no price
    /// exists for the resource, so callers cannot tell these two cases apart.
    /// </summary>
    public static long GetUpgradePrice(DictionaryInfo.Building b, ResourceType resource, int level)
    {
        DictionaryInfo.Obtains obtains = GetUpgradeObtains(b, level);
        if (obtains == null)
            return -1;
        return GetUpgradePrice(obtains, resource);
    }

    /// <summary>
    /// Obtain data for one building level; null above MaxLevel or for a missing level entry. The
    /// building overloads of the upgrade price, time, money and population methods start here and
    /// turn null into -1.
    /// </summary>
    public static DictionaryInfo.Obtains GetUpgradeObtains(DictionaryInfo.Building b, int level)
    {
        if (level > b.MaxLevel)
            return null;
        return b.Levels.ContainsKey(level) ? b.Levels[level].Obtains : null;
    }

    public static int GetUpgradeTime(DictionaryInfo.Building b, int level)
    {
        DictionaryInfo.Obtains obtains = GetUpgradeObtains(b, level);
        if (obtains == null)
            return -1;
        return GetUpgradeTime(obtains);
    }

    public static long GetUpgradeMoney(DictionaryInfo.Building b, int level)
    {
        DictionaryInfo.Obtains obtains = GetUpgradeObtains(b, level);
        if (obtains == null)
            return -1;
        return GetUpgradeMoney(obtains);
    }

    /// <summary>
    /// GetUpgradePopulation(obtains) returns -1 for every input, so this method returns -1 on both
    /// paths.
    /// </summary>
    public static int GetUpgradePopulation(DictionaryInfo.Building b, int level)
    {
        DictionaryInfo.Obtains obtains = GetUpgradeObtains(b, level);
        if (obtains == null)
            return -1;
        return GetUpgradePopulation(obtains);
    }

    public static string GetUserName(UserData user)
    {
        return user != null ? user.Name : "<UNKOWN>";
    }

    /// <summary>
    /// Formats the name as [TAG] Name; for example, tag ABC and name Player1 give "[ABC] Player1".
    /// A missing alliance or an empty tag gives the bare name.
    /// </summary>
    public static string GetUserNameWithAllianceTag(UserData user)
    {
        if (user == null)
        {
            return "<UNKOWN>";
        }

        if (user.Alliance == null || string.IsNullOrEmpty(user.Alliance.Tag))
        {
            return user.Name;
        }

        return string.Format("[{0}] {1}", user.Alliance.Tag, user.Name);
    }

    /// <summary>
    /// Value of the first boost in the current city's skin whose key, cast to BoostType, equals
    /// boostType; 0 when the city has no skin. CalculateMarchTime instead adds up every matching
    /// skin boost.
    /// </summary>
    public static float GetCitySkinBoost(BoostType boostType)
    {
        if (CoreBase.Game.User.CurrentCity.BoostSkin != null)
        {
            foreach (var b in CoreBase.Game.User.CurrentCity.BoostSkin.Skin.Boosts)
            {
                if ((BoostType)b.Key == boostType)
                {
                    return (float)b.Value;
                }
            }
        }
        
        return 0f;
    }

    /// <summary>
    /// Fixed list of boost types treated as VIP boosts; any type not listed returns false.
    /// </summary>
    public static bool IsVipBoost(BoostType id)
    {
        switch(id)
        {
            case BoostType.UseVipSliderOne:
            case BoostType.UseVipSlider:
            case BoostType.HoverVipMessageSendSpeedUp:
            case BoostType.UseVipMessageSend:
            case BoostType.HoverVipMessageSendAll:
            case BoostType.UseVipMessageSendAll:
            case BoostType.SpeedUpFree:
            case BoostType.VipHealthBoost:
            case BoostType.FarSeeingEye:
            case BoostType.AttackCity:
            case BoostType.AttackPlayer:
            case BoostType.AttackDefenceResourses:
            case BoostType.VipLevel6:
            case BoostType.VipDefenceBoost:
            case BoostType.TroopsMarchSpeed:
            case BoostType.MarchCapacityBonus:
            case BoostType.VipAttackBoost:
            case BoostType.VipLevel11:
			case BoostType.VipResourceSpyChance:
			case BoostType.VipResourceSpyChanceTwo:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Renders a skin bonus as a plus sign and the value. HeroMarchCapacityBonus becomes a unit
    /// count followed by the localized units word. Every other boost becomes a percentage; for
    /// example, 5 gives "+5%".
    /// </summary>
    public static string FormatCitySkinBonusValue(BoostType boost, double value)
    {
        // fix exception for boost id 61
        if(boost == BoostType.HeroMarchCapacityBonus)
        {
            return "+" + value + " " + Language.Common.Units;
        }
        else
        {
            return "+" + value + "%";
        }
    }

    /// <summary>
    /// Checks if user can buy any item of the current boost type or has activated boost
    /// </summary>
    public static bool UserCanBuyItemOrHaveActiveBoost(BoostType boostType)
    {
        BoostData boostData;
        if (CoreBase.Game.User.Boosts.TryGetValue(boostType, out boostData))
        {
            return true;
        }

        // Two more checks follow. First, any dictionary item of the matching item type whose
        // AccessType is not Trade counts as buyable. Second, any owned item of that type counts.
        // BoostTypeToItemType returns None for unmapped boosts, so those are compared with items
        // of type None. With no dictionary, both checks are skipped and the result is false.
        if(CoreBase.Game.Dictionary != null)
        { 
            IEnumerable<DictionaryInfo.Item> items = CoreBase.Game.Dictionary.Items.Select(i => i.Value).Where(i => i.Type == BoostTypeToItemType(boostType));
            foreach (DictionaryInfo.Item item in items)
            {
                if (item.AccessType != ItemAccessTypes.Trade)
                {
                    return true;
                }
            }

            foreach (var i in CoreBase.Game.User.Items)
            {
                if(!CoreBase.Game.Dictionary.Items.ContainsKey(i.Key))
                {
                    continue;
                }

                var item = CoreBase.Game.Dictionary.Items[i.Key];
                if (item.Type == BoostTypeToItemType(boostType))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Checks if boost value of current item changed
    /// </summary>
    public static bool HasToReActiveBoost(DictionaryInfo.Item item)
    {
        if (!CoreBase.Game.User.Boosts.ContainsKey(ItemTypeToBoostType(item.Type)))
            return false;
        
        // True when an active boost of the matching type has a Value other than the item's Value,
        // for example an active 10 against an item of 20. Returns false when no such boost is
        // active. The values are compared for exact equality.
        return !(CoreBase.Game.User.Boosts[ItemTypeToBoostType(item.Type)].Value == item.Value);
    }

    /// <summary>
    /// Maps the 21 listed boost types to the item types of the same names; every other boost maps
    /// to ItemType.None.
    /// </summary>
    public static ItemType BoostTypeToItemType(BoostType type)
    {
        switch (type)
        {
            case BoostType.HeroMarchSpeedBoost:
                return ItemType.HeroMarchSpeedBoost;
            case BoostType.HeroLoadBoost:
                return ItemType.HeroLoadBoost;
            case BoostType.AttackBoost:
                return ItemType.AttackBoost;
            case BoostType.DefenceBoost:
                return ItemType.DefenceBoost;
            case BoostType.HealthBoost:
                return ItemType.HealthBoost;
            case BoostType.CraftBoostersMetal:
                return ItemType.CraftBoostersMetal;
            case BoostType.CraftBoostersStone:
                return ItemType.CraftBoostersStone;
            case BoostType.CraftBoostersWood:
                return ItemType.CraftBoostersWood;
            case BoostType.HelmetQuality:
                return ItemType.HelmetQuality;
            case BoostType.GuardQuality:
                return ItemType.GuardQuality;
            case BoostType.JewelArmour:
                return ItemType.JewelArmour;
            case BoostType.UnitsInMarch:
                return ItemType.UnitsInMarch;
            case BoostType.SwordAdvanced:
                return ItemType.SwordAdvanced;
            case BoostType.TroopsMarchSpeedAll:
                return ItemType.TroopsMarchSpeedAll;
            case BoostType.SiegeAxe:
                return ItemType.SiegeAxe;
            case BoostType.BodyArmour:
                return ItemType.BodyArmour;
            case BoostType.DecreaseBuildingRuinChance:
                return ItemType.DecreaseBuildingRuinChance;
            case BoostType.DecreaseResourcesPillaged:
                return ItemType.DecreaseResourcesPillaged;
            case BoostType.AdvancedBuilders:
                return ItemType.AdvancedBuilders;
            case BoostType.FoodProductionIncreaseBoost:
                return ItemType.FoodProductionIncreaseBoost;
            case BoostType.WoodProductionIncreaseBoost:
                return ItemType.WoodProductionIncreaseBoost;
            default:
                return ItemType.None;
        }
    }

    /// <summary>
    /// Inverse of BoostTypeToItemType for the same 21 pairs. ResistBoost and every unlisted item
    /// type map to BoostType.None.
    /// </summary>
    public static BoostType ItemTypeToBoostType(ItemType type)
    {
        switch (type)
        {
            case ItemType.HeroMarchSpeedBoost:
                return BoostType.HeroMarchSpeedBoost;
            case ItemType.HeroLoadBoost:
                return BoostType.HeroLoadBoost;
            case ItemType.AttackBoost:
                return BoostType.AttackBoost;
            case ItemType.DefenceBoost:
                return BoostType.DefenceBoost;
            case ItemType.HealthBoost:
                return BoostType.HealthBoost;
            case ItemType.CraftBoostersMetal:
                return BoostType.CraftBoostersMetal;
            case ItemType.CraftBoostersStone:
                return BoostType.CraftBoostersStone;
            case ItemType.CraftBoostersWood:
                return BoostType.CraftBoostersWood;
            case ItemType.HelmetQuality:
                return BoostType.HelmetQuality;
            case ItemType.GuardQuality:
                return BoostType.GuardQuality;
            case ItemType.JewelArmour:
                return BoostType.JewelArmour;
            case ItemType.ResistBoost:
                return BoostType.None;
            case ItemType.UnitsInMarch:
                return BoostType.UnitsInMarch;
            case ItemType.SwordAdvanced:
                return BoostType.SwordAdvanced;
            case ItemType.TroopsMarchSpeedAll:
                return BoostType.TroopsMarchSpeedAll;
            case ItemType.SiegeAxe:
                return BoostType.SiegeAxe;
            case ItemType.BodyArmour:
                return BoostType.BodyArmour;
            case ItemType.DecreaseBuildingRuinChance:
                return BoostType.DecreaseBuildingRuinChance;
            case ItemType.DecreaseResourcesPillaged:
                return BoostType.DecreaseResourcesPillaged;
            case ItemType.AdvancedBuilders:
                return BoostType.AdvancedBuilders;
            case ItemType.WoodProductionIncreaseBoost:
                return BoostType.WoodProductionIncreaseBoost;
            case ItemType.FoodProductionIncreaseBoost:
                return BoostType.FoodProductionIncreaseBoost;
            default:
                return BoostType.None;
        }
    }

    /// <summary>
    /// Obtain data for one skill level. Returns null when the dictionary is not loaded, the skill
    /// id is unknown, or the level exceeds MaxLevel or has no entry. The skill-requirement methods
    /// below all start here.
    /// </summary>
    public static DictionaryInfo.Obtains GetHeroSkillObtains(int skillId, int level)
    {
        if (Dictionary == null) { return null; }

	    DictionaryInfo.HeroSkill data;
        if (!Dictionary.HeroSkills.TryGetValue(skillId, out data))
            return null;

        if (level > data.MaxLevel || !data.Levels.ContainsKey(level))
            return null;

        return data.Levels[level].Obtains;
    }

    /// <summary>
    /// True when something blocks learning the skill at this level: a research below its required
    /// level, or a prerequisite skill the hero lacks or holds below its required level. Missing
    /// obtain data or a missing condition gives false, while a null Requirements list gives true.
    /// Other requirement types are not checked. For example, needing skill 7 at level 3 while the
    /// hero has level 2 returns true.
    /// </summary>
    public static bool GetHeroSkillRequirementProblems(int skillId, int level, HeroData hero)
    {
        DictionaryInfo.Obtains obtains = GetHeroSkillObtains(skillId, level);
        if (obtains == null)
            return false;

        DictionaryInfo.Condition c = obtains.Virtual;
        if (c == null)
            return false;

        if (c.Requirements == null)
            return true;

        for (int i = 0; i < c.Requirements.Count; i++)
        {
            DictionaryInfo.RequirementBase r = c.Requirements[i];
            switch (r.Type)
            {
                case DictionaryInfo.RequirementType.Research:
                    DictionaryInfo.ResearchRequirement rr = r as DictionaryInfo.ResearchRequirement;
                    if (GetUserResearchLevel(rr.ResearchType) < rr.Level)
                        return true;
                    break;
                case DictionaryInfo.RequirementType.HeroSkill:
                    DictionaryInfo.HeroSkillRequirement hr = r as DictionaryInfo.HeroSkillRequirement;
                    int val;
                    if (!hero.Skills.TryGetValue(hr.SkillId, out val))
                    {
                        return true;
                    }

                    if (val < hr.Level)
                        return true;
                    break;
            }
        }

        return false;
    }

    /// <summary>
    /// Runs the same checks as GetHeroSkillRequirementProblems, but reads prerequisite skills from
    /// the hero's skill set setId instead of its active skills. hero.Sets is indexed directly, so
    /// setId must exist in it.
    /// </summary>
    public static bool GetHeroSetSkillRequirementProblems(int skillId, int level, HeroData hero, int setId)
    {
        DictionaryInfo.Obtains obtains = GetHeroSkillObtains(skillId, level);
        if (obtains == null)
            return false;

        DictionaryInfo.Condition c = obtains.Virtual;
        if (c == null)
            return false;

        if (c.Requirements == null)
            return true;

        for (int i = 0; i < c.Requirements.Count; i++)
        {
            DictionaryInfo.RequirementBase r = c.Requirements[i];
            switch (r.Type)
            {
                case DictionaryInfo.RequirementType.Research:
                    DictionaryInfo.ResearchRequirement rr = r as DictionaryInfo.ResearchRequirement;
                    if (GetUserResearchLevel(rr.ResearchType) < rr.Level)
                        return true;
                    break;
                case DictionaryInfo.RequirementType.HeroSkill:
                    DictionaryInfo.HeroSkillRequirement hr = r as DictionaryInfo.HeroSkillRequirement;
                    int val;
                    Dictionary<int, int> t = hero.Sets[setId].Skills;
                    if (!t.TryGetValue(hr.SkillId, out val))
                    {
                        return true;
                    }

                    if (val < hr.Level)
                        return true;
                    break;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns a Condition with an empty price list and only the unmet requirements, found through
    /// GetRequirementProblems and IsProblem. IsProblem checks skills on the current city's hero.
    /// Returns null when there is no obtain data, no condition or no requirement list.
    /// </summary>
    public static DictionaryInfo.Condition GetHeroSkillUpgradeProblems(int skillId, int level, int cityId = -1)
    {
        DictionaryInfo.Obtains obtains = GetHeroSkillObtains(skillId, level);
        if (obtains == null)
            return null;

        DictionaryInfo.Condition c = obtains.Virtual;
        if (c == null)
            return null;

        if (c.Requirements == null)
            return null;
        
        List<DictionaryInfo.PriceBase> prices = new List<DictionaryInfo.PriceBase>();

        List<DictionaryInfo.RequirementBase> requirements = GetRequirementProblems(cityId, obtains);

        return new DictionaryInfo.Condition(0, prices, requirements);
    }

    /// <summary>
    /// Adds up the level values of every hero skill whose dictionary type equals type, using the
    /// current city's hero by default. Skills missing from the dictionary and levels without an
    /// entry add 0, and a missing hero gives 0. For example, two MarchSpeed skills whose levels are
    /// worth 5 and 3 give 8.
    /// </summary>
    public static float GetHeroBonusValue(HeroSkillsType type, HeroData hero = null)
    {
        if (hero == null)
            hero = User.CurrentCity.Hero;

        if (hero == null)
            return 0f;

        float v = 0f;
        foreach (var skillInHero in hero.Skills)
        {
            if (!CoreBase.Game.Dictionary.HeroSkills.ContainsKey(skillInHero.Key))
            {
                continue;
            }

            DictionaryInfo.HeroSkill hs = CoreBase.Game.Dictionary.HeroSkills[skillInHero.Key];
            if (hs.Type != type)
            {
                continue;
            }

            v += hs.Levels.ContainsKey(skillInHero.Value) ? hs.Levels[skillInHero.Value].Value : 0f;
        }

        return v;

    }

    /// <summary>
    /// Selects skills the same way as GetHeroBonusValue but keeps each skill id's value separately.
    /// Returns null both when there is no hero and when no skill matches, because the dictionary is
    /// created only on the first match.
    /// </summary>
    public static Dictionary<int, float> GetHeroSkillsBonusListByType(HeroSkillsType type, HeroData hero = null)
    {
        if (hero == null)
            hero = User.CurrentCity.Hero;

        if (hero == null)
            return null;

        Dictionary<int, float> d = null;
        foreach (var skillInHero in hero.Skills)
        {
            if (!CoreBase.Game.Dictionary.HeroSkills.ContainsKey(skillInHero.Key))
            {
                continue;
            }

            DictionaryInfo.HeroSkill hs = CoreBase.Game.Dictionary.HeroSkills[skillInHero.Key];
            if (hs.Type != type)
            {
                continue;
            }

            if (d == null)
            {
                d = new Dictionary<int, float>();
            }

            d.Add(skillInHero.Key, hs.Levels.ContainsKey(skillInHero.Value) ? hs.Levels[skillInHero.Value].Value : 0f);
        }

        return d;
    }

    /// <summary>
    /// Id of the first skill of this type on the current city's hero, or 0 when there is none. The
    /// current city must have a hero.
    /// </summary>
    public static int GetHeroSkillId(HeroSkillsType type)
    {
        HeroData hero = User.CurrentCity.Hero;
        foreach (var skillInHero in hero.Skills)
        {
            if (!CoreBase.Game.Dictionary.HeroSkills.ContainsKey(skillInHero.Key))
            {
                continue;
            }

	        DictionaryInfo.HeroSkill hs = CoreBase.Game.Dictionary.HeroSkills[skillInHero.Key];
            if (hs.Type == type)
            {
                return skillInHero.Key;
            }
        }

        return 0;
    }

    /// <summary>
    /// Power spent per hit on a competition monster: the monster's HitPower divided by one plus the
    /// percentage sum of two researches, the hero's WeakSpotStrike skill and the competition's
    /// MonstrWeakSpotBonusByPowerSpent, then truncated. For example, HitPower 100 with bonuses
    /// totalling 25 gives 100 / 1.25 = 80. Returns 0 when the manager has no data for the monster.
    /// </summary>
    public static int GetHeroPowerPerHit(WorldLocationData locationData)
    {
        CompetitionMonsterData monsterInformation = CoreBase.Game.CompetitionsManager.GetMonsterInformation(locationData.Data.MonsterId, locationData.Data.MonsterTimeId);
        if (monsterInformation == null)
            return 0;

        return (int)(monsterInformation.HitPower / (1d + (DataHelper.GetUserResearchValue(ResearchType.PrecisePunch1) + DataHelper.GetUserResearchValue(ResearchType.PrecisePunch3) + DataHelper.GetHeroBonusValue(HeroSkillsType.WeakSpotStrike) + CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.MonstrWeakSpotBonusByPowerSpent)) * 0.01));
    }

    /// <summary>
    /// Starts from the same reduced value, then adds the competition bonus back as a percentage of
    /// it. For example, HitPower 100, research and skill bonuses of 15 and a competition bonus of
    /// 10 give 100 / 1.25 = 80, then 80 + 8 = 88.
    /// </summary>
    public static int GetHeroPowerPerHitWithoutCompetiotionBonus(WorldLocationData locationData)
    {
        CompetitionMonsterData monsterInformation = CoreBase.Game.CompetitionsManager.GetMonsterInformation(locationData.Data.MonsterId, locationData.Data.MonsterTimeId);
        if (monsterInformation == null)
            return 0;

        double num = monsterInformation.HitPower / (1d + (DataHelper.GetUserResearchValue(ResearchType.PrecisePunch1) + DataHelper.GetUserResearchValue(ResearchType.PrecisePunch3) + DataHelper.GetHeroBonusValue(HeroSkillsType.WeakSpotStrike) + CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.MonstrWeakSpotBonusByPowerSpent)) * 0.01);
        return (int)(num + 0.01 * num * CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.MonstrWeakSpotBonusByPowerSpent));
    }

    public static float GetHeroMarchSpeedBonus(HeroData hero)
    {
        return GetHeroBonusValue(HeroSkillsType.MarchSpeed, hero);
    }

    /// <summary>
    /// Works like GetHeroBonusValue, but for the hero of the given city and reading each skill
    /// level through the indexer. The city must have a hero, and every learned level must exist in
    /// its skill's Levels.
    /// </summary>
    public static float GetHeroSkillValue(HeroSkillsType type, int cityId)
    {
        HeroData hero = CoreBase.Game.User.GetCity(cityId).Hero;
        float bonus = 0f;
        foreach (var skillInHero in hero.Skills)
        {
			DictionaryInfo.HeroSkill hs;
			if (!CoreBase.Game.Dictionary.HeroSkills.TryGetValue(skillInHero.Key, out hs))
				continue;

			if (hs.Type == type)
			{
                bonus += hs.Levels[skillInHero.Value].Value;
			}
        }
        return bonus;
    }

    /// <summary>
    /// Adds each known skill's level value to dic under its skill type. The += reads the existing
    /// entry first, so dic must already hold a key for every type that occurs. Keys are compared as
    /// boxed HeroSkillsType values, so they must be stored with that enum type.
    /// </summary>
    public static void AppendHeroSkillValues(IDictionary<Enum, double> dic, Int32 cityId)
    {
        HeroData hero = CoreBase.Game.User.GetCity(cityId).Hero;
        foreach (var skillInHero in hero.Skills)
        {
            DictionaryInfo.HeroSkill hs;
            if (CoreBase.Game.Dictionary.HeroSkills.TryGetValue(skillInHero.Key, out hs))
            {
                dic[hs.Type] += hs.Levels[skillInHero.Value].Value;
            }
        }
    }


	/// <summary>
	/// Same accumulation with HeroSkillsType keys; dic must likewise be pre-filled with every type
	/// that occurs.
	/// </summary>
	public static void AppendHeroSkillValues( IDictionary<HeroSkillsType, double> dic, Int32 cityId)
	{
		HeroData hero = CoreBase.Game.User.GetCity(cityId).Hero;
		foreach (var skillInHero in hero.Skills)
		{
			DictionaryInfo.HeroSkill hs;
			if (CoreBase.Game.Dictionary.HeroSkills.TryGetValue(skillInHero.Key, out hs))
			{
				dic[hs.Type] += hs.Levels[skillInHero.Value].Value;
			}
		}
	}

    /// <summary>
    /// Returns false for the seven listed enemy-decrease skills and true for every other type,
    /// including types not listed.
    /// </summary>
    public static bool IsPositiveHeroSkillValue(HeroSkillsType type)
    {
        switch (type)
        {
            case HeroSkillsType.EnemyDefenceDecreasePercent:
            case HeroSkillsType.EnemyAttackDecreasePercent:
            case HeroSkillsType.EnemyHealthDecreasePercent:
            case HeroSkillsType.EnergyRecoverDecrease:
            case HeroSkillsType.EnemyAdditionalResorsesBonus:
            case HeroSkillsType.EnemyResearchSpeedDecreasePercent:
            case HeroSkillsType.EnemyMakingGoldSpeedDecreasePercent:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Returns 0 for every CharacterType; both switch branches only break.
    /// </summary>
    public static int GetHeroSkillCategoryByCharacterType(CharacterType ct)
    {
        switch(ct)
        {
            case CharacterType.Siege: // Siege seperately
                break;
            default:
                break;
        }
        return 0;
    }

    /// <summary>
    /// Explicit mapping, unlike the name matching in ToHeroSkill. Several pairs differ by name, for
    /// example ArmourQuatermaster to MarchLoad, DefenceRaged to DefenceRanged and AttackCity to
    /// AttackSpy. Unlisted types give None.
    /// </summary>
    public static HeroSkillsType ConvertCharacterTypeToHeroSkillsType(CharacterType ct)
    {
        switch (ct)
        {
            case CharacterType.DefenceKiller:
                return HeroSkillsType.DefenceKiller;
            case CharacterType.AttackKiller:
                return HeroSkillsType.AttackKiller;
            case CharacterType.DefenceSiege:
                return HeroSkillsType.DefenceSiege;
            case CharacterType.AttackSiege:
                return HeroSkillsType.AttackSiege;
            case CharacterType.AttackCity:
                return HeroSkillsType.AttackSpy;
            case CharacterType.AttackCavalry:
                return HeroSkillsType.AttackCavalry;
            case CharacterType.DefenceCavalry:
                return HeroSkillsType.DefenceCavalry;
            case CharacterType.AttackRange:
                return HeroSkillsType.AttackRanged;
            case CharacterType.DefenceRaged:
                return HeroSkillsType.DefenceRanged;
            case CharacterType.AttackMelee:
                return HeroSkillsType.AttackMelee;
            case CharacterType.DefenceMelee:
                return HeroSkillsType.DefenseMelee;
            case CharacterType.DefenceSpy:
                return HeroSkillsType.DefenceSpy;
            case CharacterType.HealthKiller:
                return HeroSkillsType.HealthKiller;
            case CharacterType.HealthSiege:
                return HeroSkillsType.HealthSiege;
            case CharacterType.HealthSpy:
                return HeroSkillsType.HealthSpy;
            case CharacterType.HealthCavalry:
                return HeroSkillsType.HealthCavalry;
            case CharacterType.HealthRange:
                return HeroSkillsType.HealthRanged;
            case CharacterType.HealthMelee:
                return HeroSkillsType.HealthMelee;
            case CharacterType.HealthAll:
                return HeroSkillsType.HealthAll;
            case CharacterType.MarchSpeed:
                return HeroSkillsType.MarchSpeed;
            case CharacterType.DefenceAll:
                return HeroSkillsType.DefenceAll;
            case CharacterType.SilverProduction:
                return HeroSkillsType.SilverProduction;
            case CharacterType.BuildingSpeed:
                return HeroSkillsType.BuildingSpeed;
            case CharacterType.ArmourQuatermaster:
                return HeroSkillsType.MarchLoad;
            case CharacterType.ResearchSpeed:
                return HeroSkillsType.ResearchSpeed;
            case CharacterType.ResourceDefence:
                return HeroSkillsType.ResourcesDefence;
            case CharacterType.FoodProduction:
                return HeroSkillsType.FoodProduction;
            case CharacterType.StoneProduction:
                return HeroSkillsType.StoneProduction;
            case CharacterType.HospitalCapacity:
                return HeroSkillsType.HospitalCapacity;
            case CharacterType.MetalProduction:
                return HeroSkillsType.MetalProduction;
            case CharacterType.WoodProduction:
                return HeroSkillsType.WoodProduction;
            case CharacterType.UnitsUpkeep:
                return HeroSkillsType.UnitsUpkeep;
            case CharacterType.TrainingSpeed:
                return HeroSkillsType.TrainingSpeed;
            case CharacterType.RecoverySpeed:
                return HeroSkillsType.RecoverySpeed;

            case CharacterType.None:
            default:
                return HeroSkillsType.None;
        }
    }

	public static DictionaryInfo.Item GetItemInfo(int id)
    {
	    DictionaryInfo.Item item;
        return CoreBase.Game.Dictionary.Items.TryGetValue(id, out item) ? item : null;
    }

    /// <summary>
    /// Returns the first dictionary item of this type whose Value is 1 or less, skipping items with
    /// larger values. Returns null when the game or dictionary is missing or nothing qualifies.
    /// Among several qualifying items, the dictionary's enumeration order decides.
    /// </summary>
    public static DictionaryInfo.Item GetItemInfo(ItemType type)
    {
        if (CoreBase.Game == null || CoreBase.Game.Dictionary == null)
        {
            return null;
        }

        foreach(var i in CoreBase.Game.Dictionary.Items)
        {
            if (i.Value.Type != type)
                continue;

            if(i.Value.Value > 1)
                continue;

            return i.Value;
        }

        return null;
    }

    public static ItemData GetUserItem(int id)
    {
		return User.Items.ContainsKey(id) ? User.Items[id] : null;
    }

    /// <summary>
    /// First owned item of the type, as collected by GetUserItems, or null when the user has none.
    /// </summary>
    public static ItemData GetUserItem(ItemType type)
    {
		List<ItemData> list = GetUserItems(type);
		return list.Count > 0 ? list[0] : null;
    }

    /// <summary>
    /// Uses the ItemType number itself as an item id. If the user owns an item with that id,
    /// returns the dictionary Value of the item with the same id; otherwise returns 0.
    /// </summary>
    public static int GetUserItemValue(ItemType type)
    {
		return !User.Items.ContainsKey((int)type) ? 0 : CoreBase.Game.Dictionary.Items[(int)type].Value;
    }

    /// <summary>
    /// Returns owned items whose dictionary entry has this type; owned ids missing from the
    /// dictionary are skipped.
    /// </summary>
    public static List<ItemData> GetUserItems(ItemType type)
    {
        List<ItemData> list = new List<ItemData>();
        foreach (var i in User.Items)
        {
            if (!CoreBase.Game.Dictionary.Items.ContainsKey(i.Key))
            {
                continue;
            }

	        DictionaryInfo.Item it = CoreBase.Game.Dictionary.Items[i.Key];
            if (it.Type != type)
                continue;

            list.Add(i.Value);
        }

        return list;
    }

    /// <summary>
    /// Returns a six-digit hex color string for each material class; any other class keeps the
    /// default "FFFFFF".
    /// </summary>
    public static String GetMaterialClassTypeColor(MaterialClassType material)
	{
        string color = "FFFFFF";
		switch (material)
		{
			case MaterialClassType.Legendary:
				color = "efba00";
				break;
			case MaterialClassType.Epic:
				color = "84268f";
				break;
			case MaterialClassType.Magic:
				color = "1860aa";
				break;
			case MaterialClassType.Unusual:
				color = "46870d";
				break;
			case MaterialClassType.Usual:
				color = "ffffff";
				break;
			case MaterialClassType.Simple:
				color = "7d7d7d";
				break;
		}

        return color;
	}

    /// <summary>
    /// Returns the table entry for a server bonus only when the entry's filter contains every bit
    /// of the requested filter. For example, AllyAttackDamageBonus is stored as AnyBattleAttacker
    /// (263): BattleAttacker (257) passes, BattleDefender (513) fails because bit 512 is missing,
    /// and None (0) always passes. Returns null for an unmapped bonus or a failed check, and
    /// AppendBonus ignores null.
    /// </summary>
    public static CommonBonusInfo GetBonusMailBonus(BonusType bonusType, DataHelper.CommonBonusFilterType filter)
    {
        CommonBonusInfo r;
        var d = _bonusAttack;
        return d.TryGetValue(bonusType, out r) && (r.Filter & filter) == filter ? r : null;
    }

    /// <summary>
    /// No filter check here: monster entries apply in every situation.
    /// </summary>
    public static CommonBonusInfo GetBonusMonsterMailBonus(BonusType bonusType)
    {
        CommonBonusInfo r;
        var d = _bonusMonsterAttack;
        return d.TryGetValue(bonusType, out r) ? r : null;
    }

    /// <summary>
    /// Applies the same subset test to the hero-skill table. For example, AttackAssault, stored as
    /// AssaultAttacker (258), fails a request for Battle (1) because 258 &amp; 1 is 0.
    /// </summary>
    public static CommonBonusInfo GetHeroSkillMailAttackBonus(HeroSkillsType skill, DataHelper.CommonBonusFilterType filter)
    {
        CommonBonusInfo r;
        var d = _heroSkillAttack;
        return d.TryGetValue(skill, out r) && (r.Filter & filter) == filter ? r : null;
    }

    /// <summary>
    /// Every armor entry carries the All filter, so the result is null only when characterType is
    /// missing from the table.
    /// </summary>
    public static CommonBonusInfo GetHeroArmorMailAttackBonus(CharacterType characterType, DataHelper.CommonBonusFilterType filter)
    {
        CommonBonusInfo r;
        var d = _heroArmorAttack;
        return d.TryGetValue(characterType, out r) && (r.Filter & filter) == filter ? r : null;
    }

	/// <summary>
	/// Direct lookup by integer key with no filter; null for keys outside the table.
	/// </summary>
	public static CommonBonusInfo GetHeroMonsterMailAttackBonus(Int32 skill)
	{
		CommonBonusInfo r;
		var d = _heroSkillMonsterAttack;
		return d.TryGetValue(skill, out r) ? r : null;
	}

    /// <summary>
    /// Direct lookup with no filter; only the three VIP boosts are found.
    /// </summary>
    public static CommonBonusInfo GetBoostAttackBonus(BoostType type)
    {
        CommonBonusInfo r;
        var d = _boostAttack;
        return d.TryGetValue(type, out r) ? r : null;
    }

    /// <summary>
    /// Adds value to every category of info, negating it first when info is not Positive, and
    /// creates missing keys. For example, an EnemyDefenceDecr entry with Positive false and value
    /// 10 moves bonuses[EnemyDefenceDecr] from 5 to -5. A null info, as the getters return for
    /// unmapped sources, leaves bonuses unchanged.
    /// </summary>
    public static void AppendBonus(Dictionary<CommonBonus, float> bonuses, CommonBonusInfo info, float value)
    {
        if (info == null)
        {
            return;
        }

        if (!info.Positive)
        {
            value = -value;
        }

        foreach (var t in info.Types)
        {
            if (bonuses.ContainsKey(t))
            {
                bonuses[t] += value;
            }
            else
            {
                bonuses[t] = value;
            }
        }
    }

    /// <summary>
    /// Return marching data or null if not founded
    /// </summary>
    public static MarchData GetMarchData(int cityId, string queueKey)
    {
        // cityId goes through GetCity, so 0 or less means the current city.
        CityData city = GetCity(cityId);
        if (city.March.ContainsKey(queueKey))
        {
            return city.March[queueKey];
        }

        return null;
    }

    public static ForeignMarchData GetForeignMarchData(int cityId, string queueKey)
    {
        CityData city = GetCity(cityId);
        if (city.ForeignMarch.ContainsKey(queueKey))
        {
            return city.ForeignMarch[queueKey];
        }

        return null;
    }

    /// <summary>
    /// A location counts as owned when its data names a user, whoever that user is.
    /// </summary>
    public static bool IsAnyPlayerOwnLocation(WorldLocationData location)
    {
        return location.Data != null && location.Data.User != null;
    }

    /// <summary>
    /// Owned by the signed-in user, compared by user id.
    /// </summary>
    public static bool IsMyResourceLocation(WorldLocationData location)
    {
        return IsAnyPlayerOwnLocation(location) && location.Data.User.Id == CoreBase.Game.User.Id;
    }

    /// <summary>
    /// Owned by someone who is neither the user (per IsMyLocation) nor a member of the user's
    /// alliance; an unowned location is never an enemy's.
    /// </summary>
    public static bool IsEnemyPlayerOwnLocation(WorldLocationData location)
    {
        if (IsAnyPlayerOwnLocation(location))
        {
            return !location.IsMyLocation && !IsAllianceMember(location);
        }

        return false;
    }
    
    /// <summary>
    /// getMarchByPoint returns a march with a certain point if any
    /// </summary>
    /// <param name="p"> target point </param>
    /// <returns> MarchData, null if there's no march with this point </returns>
    public static MarchData GetMarchByPoint(Point p, int cityId = 0, MarchDirection direction = MarchDirection.None)
    {
        CityData city = GetCity(cityId);
        foreach (var m in city.March)
        {
            if (m.Value.Location == null)
                continue;

            if (m.Value.Location.Point != p)
                continue;

            // MarchDirection.None accepts the first march at the point whatever its direction; any
            // other value requires that exact direction.
            if (direction == MarchDirection.None)
            {
                return m.Value;
            }
            else
            {
                MarchData sq = m.Value;
                if (sq.Direction == direction)
                {
                    return sq;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Decides whether a march's details may be shown. The user's own marches (MarchData) always
    /// may, and foreign spy marches never may. A foreign attack may only when the march's city has
    /// a watchtower at watchTowerLevel or above, found through GetBuildingByType for march.CityId.
    /// Any other foreign march may. For example, a level-6 watchtower shows an attack at threshold
    /// 5 but not at threshold 7.
    /// </summary>
    public static bool CanShowMarchValue(MarchBaseData march, int watchTowerLevel)
    {
        if (march is MarchData)
        {
            return true;
        }

        if (march.Type == MarchType.Spy)
        {
            return false;
        }

        if (march.Type == MarchType.Attack)
        {
            BuildingData b = DataHelper.GetBuildingByType(DictionaryInfo.BuildingType.Watchtower, march.CityId);
            return b != null && b.Level >= watchTowerLevel;
        }

        return true;
    }

    /// <summary>
    /// Travel time in seconds: the straight-line distance divided by slowestSpeed scaled by a
    /// percentage sum of bonuses, floored and at least 1. Armor and hero-skill speed count only
    /// when a hero goes. Recalls use FastMarch2; other marches use FastMarch1 and FastMarch3, plus
    /// the Market speedup for support and the spy researches for spies. Boost, skin, competition
    /// and dignity bonuses add, and the dignity quest bonus subtracts. Study-quest marches return a
    /// fixed constant before any of this.
    /// </summary>
    public static int CalculateMarchTime(int cityId, Point destination, double slowestSpeed, MarchType marchType, HeroData hero, Braredex.Vikings.Server.API.Dictionary.LocationType locationType, bool isStudyQuestMarch, bool isSpy = false, bool withCompetitionBonuse = true)
    {
        // Cities is indexed with cityId as given, without GetCity's rule that 0 or less means the
        // current city.
        var cuty = CoreBase.Game.User.Cities[cityId];

        if (isStudyQuestMarch)
        {
            return Constants.AttackEnemyStudyQuestMarchTime;
        }

        // Euclidean distance in map cells; for example, from (0, 0) to (30, 40) it is 50.
        double dist = Math.Sqrt(Math.Pow(cuty.Point.X - destination.X, 2) + Math.Pow(cuty.Point.Y - destination.Y, 2));

        // The armor bonus comes from the current city's hero, while the hero argument only decides
        // whether it counts; the skill bonus reads the hero of cityId.
        double armorBouse = hero == null ? 0 : DataHelper.GetArmorBonus(CharacterType.MarchSpeed);
        double heroSkillBouse = hero == null ? 0 : DataHelper.GetHeroSkillValue(HeroSkillsType.MarchSpeed, cityId);

        double techBonus = 0;
        if (marchType == MarchType.Recall)
        {
            techBonus += DataHelper.GetUserResearchValue(ResearchType.FastMarch2);
        }
        else
        {
            techBonus += DataHelper.GetUserResearchValue(ResearchType.FastMarch1);
            techBonus += DataHelper.GetUserResearchValue(ResearchType.FastMarch3);

            if (marchType == MarchType.Support)
            {
            techBonus += DataHelper.GetBuildingBonusSum(DictionaryInfo.BuildingType.Market, DictionaryInfo.BuildingBonusType.MarchSpeedup, cityId);
            }

            if (isSpy)
            {
                techBonus += DataHelper.GetUserResearchValuesSum(ResearchType.Spy, ResearchType.SpyExtended);
            }
        }

        double dailyBonus = DataHelper.GetBoostBonus(BoostType.TroopsMarchSpeed);
        double allBoostsBonus = DataHelper.GetBoostBonus(BoostType.TroopsMarchSpeedAll);

        double consoledBonus = 0;
        // Adds every skin boost of type TroopsMarchSpeedSkin, where GetCitySkinBoost stops at the
        // first. The skin is read from the current city regardless of cityId.
        if (CoreBase.Game.User.CurrentCity.BoostSkin != null)
        {
            var skin = CoreBase.Game.User.CurrentCity.BoostSkin.Skin;
            foreach(var b in skin.Boosts)
            {
                if((BoostType)b.Key == BoostType.TroopsMarchSpeedSkin)
                {
                    consoledBonus += b.Value;
                }
            }
        }

        double competitionBonus = withCompetitionBonuse ? CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.MarcSpeed) : 0;

        double dignityBonus = DataHelper.GetDignityBonus(BoostType.TroopsMarchSpeedDignity);
        double dignityQuestBonus = DataHelper.GetDignityBonus(BoostType.TroopsMarchSpeedDignityQuest);

        // For example, distance 50, speed 0.5 and bonuses summing to 25 give 50 / (0.5 * 125 /
        // 100) = 80 seconds, while a result below 1 second becomes 1.
        int marchTimeSeconds = Math.Max(1, (int)Math.Floor(((dist / ((slowestSpeed)*(100 + armorBouse + heroSkillBouse + techBonus + dailyBonus + allBoostsBonus+ consoledBonus+ competitionBonus+ dignityBonus - dignityQuestBonus)/100)))));
           
        return marchTimeSeconds;
    }

    /// <summary>
    /// Returns the earliest-arriving foreign march of this type headed to the current city, because
    /// GetSortedForeignMarches orders by remaining time; null when there is none.
    /// </summary>
    public static ForeignMarchData GetForeignMarch(MarchType type, int cityId = 0)
    {
        List<KeyValuePair<string, ForeignMarchData>> marches = GetSortedForeignMarches(cityId);
        for (int i = 0; i < marches.Count; i++)
        {
            KeyValuePair<string, ForeignMarchData> m = marches[i];

            if (m.Value.Type != type)
                continue;
            return m.Value;
        }
        return null;
    }

    public static ForeignMarchData GetForeignAttack(int cityId = 0)
    {
        return GetForeignMarch(MarchType.Attack, cityId);
    }

    public static ForeignMarchData GetForeignReinforce(int cityId = 0)
    {
        return GetForeignMarch(MarchType.Reinforce, cityId);
    }

    public static ForeignMarchData GetForeignSupport(int cityId = 0)
    {
        return GetForeignMarch(MarchType.Support, cityId);
    }

    /// <summary>
    /// Copies the city's foreign marches into a list, removes those not headed to the current
    /// city's point, and sorts the rest by ascending RemainingTime. The removal loop runs backwards
    /// so that RemoveAt never shifts an entry that is still to be visited.
    /// </summary>
    public static List<KeyValuePair<string, ForeignMarchData>> GetSortedForeignMarches(int cityId = 0)
    {
        CityData city = GetCity(cityId);
        var tmp = city.ForeignMarch.ToList();

        for (int i = tmp.Count - 1; i >= 0; i--)
        {
            if (!IsForeignMarchComeToMe(tmp[i].Value))
            {
                tmp.RemoveAt(i);
            }
        }

        tmp.Sort(delegate(KeyValuePair<string, ForeignMarchData> p1, KeyValuePair<string, ForeignMarchData> p2)
        {
            return (int)(p1.Value.RemainingTime - p2.Value.RemainingTime);
        });
        return tmp;
    }

    /// <summary>
    /// Returns the user's forward march that belongs to this assault, matched by AssaultId; null
    /// when the assault has no forward march in the city.
    /// </summary>
    public static MarchData GetAssaultForwardMarch(string assaultId, int cityId = 0)
    {
        CityData city = GetCity(cityId);
        foreach (var march in city.March)
        {
            if (march.Value.AssaultId == assaultId && march.Value.Direction == MarchDirection.Forward)
            {
                return march.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first ReinforceMarch entry of the city whose AssaultId matches.
    /// </summary>
    public static ReinforceData GetAssaultReinforce(string assaultId, int cityId = 0)
    {
        CityData city = GetCity(cityId);
        foreach (var rd in city.ReinforceMarch)
        {
            if (rd.Value.AssaultId == assaultId)
            {
                return rd.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// True when the march's sender is among the user's alliance members, compared by user id.
    /// False for a null march or when the user has no alliance. Scans the member list linearly.
    /// </summary>
    public static bool IsUserAllianceMarch(ForeignMarchData march)
    { 
        var ally = false;

        if (march != null && CoreBase.Game.User.Alliance != null)
        {
            var d = CoreBase.Game.User.AllianceMembers;
            foreach (var pair in d.List)
            {
                if (pair.User.Id == march.User.Id)
                {
                    ally = true;
                    break;
                }
            }
        }

        return ally;
    }

    /// <summary>
    /// Counts the city's own marches and the incoming foreign marches that IsCommonMarch accepts,
    /// meaning visible and moving Forward or CityForward. Foreign attacks sent by alliance members
    /// are dropped first. For example, two own forward marches, one own returning march and one
    /// allied attack heading here count as 2.
    /// </summary>
    public static int CountMarches(int cityId)
    {
        CityData city = CoreBase.Game.User.GetCity(cityId);
        int c = 0;
        foreach (var march in city.March)
        {
            c += IsCommonMarch(march.Value) ? 1 : 0;
        }

        foreach (var olist in city.ForeignMarch)
        {
            ForeignMarchData march = olist.Value;

            // user alliance attack
            // don't touch the army of his ally!
            if (march.Type == MarchType.Attack && IsUserAllianceMarch(march))
                continue;

            if (!IsForeignMarchComeToMe(march))
            {
                continue;
            }

            c += IsCommonMarch(march) ? 1 : 0;
        }

        return c;
    }

    /// <summary>
    /// Counts the user's own assault marches of type ReturningHome that
    /// IsMarchBlockedCityRelocation accepts.
    /// </summary>
    public static int CountAssaultMarchBlockedCityRelocation(int cityId)
    {
        CityData city = CoreBase.Game.User.GetCity(cityId);
        int c = 0;
        foreach (var march in city.March)
        {
            if (!march.Value.IsAssault)
                continue;

            if (march.Value.Type != MarchType.ReturningHome)
                continue;
            
            c += IsMarchBlockedCityRelocation(march.Value) ? 1 : 0;
        }

        return c;
    }

    /// <summary>
    /// Counts the city's defence-march entries flagged as assault teams.
    /// </summary>
    public static int CountAssaultJoinBlockedCityRelocation(int cityId)
    {
        CityData city = CoreBase.Game.User.GetCity(cityId);
        int c = 0;
        foreach (var rd in city.DefenceMarch)
        {
            if (rd.Value.IsAssaultTeam)
                c++;
        }
        return c;
    }

    /// <summary>
    /// Counts marches that IsMarchBlockedCityRelocation reports as blocking: every own march it
    /// accepts, plus foreign marches headed here. Among the foreign marches, allied attacks,
    /// reinforcements, Awake marches and ReturningHome marches are skipped first.
    /// </summary>
    public static int CountMarchBlockedCityRelocation(int cityId)
    {
        CityData city = CoreBase.Game.User.GetCity(cityId);
        int c = 0;
        foreach (var march in city.March)
        {
            c += IsMarchBlockedCityRelocation(march.Value) ? 1 : 0;
        }

        foreach (var olist in city.ForeignMarch)
        {
            ForeignMarchData march = olist.Value;
            
            // user alliance attack
            // don't touch the army of his ally!
            if (march.Type == MarchType.Attack && IsUserAllianceMarch(march))
                continue;

            if (!IsForeignMarchComeToMe(march))
            {
                continue;
            }

            if (march.Type == MarchType.Reinforce)
                continue;

            if (march.Type == MarchType.Awake)
                continue;

            if (march.Type == MarchType.ReturningHome)
				continue;

            c += IsMarchBlockedCityRelocation(march) ? 1 : 0;
        }

        return c;
    }

    /// <summary>
    /// Adds surviving units of the current city's own marches that are neither in Return direction
    /// nor of type ReturningHome. Then adds those of foreign-listed marches sent by this user from
    /// this city that are not headed to its point, counted only when CanShowMarchValue allows them
    /// with a threshold of 5.
    /// </summary>
    public static int TotalUnitsInMarch()
    {
        CityData city = CoreBase.Game.User.CurrentCity;
        int num = 0;

        foreach (var mlist in city.March)
        {
            MarchData march = mlist.Value;

            if (march.Direction == MarchDirection.Return)
                continue;

            if (march.CityId != CoreBase.Game.User.CurrentCityId)
                continue;

            if (march.Type == MarchType.ReturningHome)
                continue;

            num += march.SurvivedUnitCount;
        }

        foreach (var fmlist in city.ForeignMarch)
        {
            ForeignMarchData march = fmlist.Value;

            if (march.Direction == MarchDirection.Return)
                continue;

            if (march.CityId != CoreBase.Game.User.CurrentCityId)
                continue;

            if (march.User.Id != CoreBase.Game.User.Id)
                continue;


            if (IsForeignMarchComeToMe(march))
                continue;
            
            bool showTroops = CanShowMarchValue(march, 5);
            if (showTroops)
            {
                num += march.SurvivedUnitCount;
            }
        }

        return num;
    }

    /// <summary>
    /// Accepts a visible march moving Forward or CityForward; a foreign march must also be headed
    /// to the current city's point. The threshold passed to CanShowMarchValue is 0, so a foreign
    /// attack still needs a watchtower building to exist at any level, and foreign spy marches
    /// never pass.
    /// </summary>
    public static bool IsCommonMarch(MarchBaseData data)
    {
        if (!CanShowMarchValue(data, 0))
        {
            return false;
        }

        if (!(data is ForeignMarchData))
        {
            return data.Direction == MarchDirection.Forward || data.Direction == MarchDirection.CityForward;
        }

        if (!IsForeignMarchComeToMe(data))
        {
            return false;
        }

        return data.Direction == MarchDirection.Forward || data.Direction == MarchDirection.CityForward;
    }

    /// <summary>
    /// Foreign trade, attack and spy marches never block. Own marches block when they are
    /// ReturningHome or move Forward, CityForward or to a Bookmark. Other foreign marches block
    /// only when headed to the current city's point and moving Forward or CityForward.
    /// </summary>
    public static bool IsMarchBlockedCityRelocation(MarchBaseData data)
    {
        if (data is ForeignMarchData)
        {
            if (data.Type == MarchType.Trade ||
                data.Type == MarchType.Attack ||
                data.Type == MarchType.Spy)
            {
                return false;
            }
        }

        if (!(data is ForeignMarchData))
        {
            return data.Type == MarchType.ReturningHome ||
                   data.Direction == MarchDirection.Forward ||
                   data.Direction == MarchDirection.CityForward ||
                   data.Direction == MarchDirection.Bookmark;
        }
        else
        {
            if (!IsForeignMarchComeToMe(data))
            {
                return false;
            }

            return data.Direction == MarchDirection.Forward ||
                   data.Direction == MarchDirection.CityForward;
        }
    }

    /// <summary>
    /// A visible march whose direction is Return. With threshold 0, foreign attacks follow the same
    /// watchtower rule as in IsCommonMarch.
    /// </summary>
    public static bool IsGarrison(MarchBaseData data)
    {
        if (!CanShowMarchValue(data, 0))
        {
            return false;
        }

        return data.Direction == MarchDirection.Return;
    }

    /// <summary>
    /// Own marches with Return direction, plus every ReinforceMarch entry without any filter.
    /// </summary>
    public static int CountGarissons(int cityId)
    {
        CityData city = CoreBase.Game.User.GetCity(cityId);
        int c = 0;

        foreach (var march in city.March)
        {
            c += IsGarrison(march.Value) ? 1 : 0;
        }

        c += city.ReinforceMarch.Count;

        return c;

    }

    /// <summary>
    /// Surviving units of the current city's Return-direction marches plus all its reinforcement
    /// entries; it always reads the current city.
    /// </summary>
    public static int TotalUnitsInGarrison()
    {
        CityData city = CoreBase.Game.User.CurrentCity;
        int num = 0;

        foreach (var mlist in city.March)
        {
            MarchData march = mlist.Value;

            if (march.Direction != MarchDirection.Return)
                continue;

            num += march.SurvivedUnitCount;
        }

        foreach (var rlist in city.ReinforceMarch)
        {
            ReinforceData march = rlist.Value;

            num += march.SurvivedUnitCount;
        }

        return num;
    }

    /// <summary>
    /// Percentage bonus to march load. The Logistic research always counts; the hero's MarchLoad
    /// skill and ArmourQuatermaster armor stat count only with a hero selected; the competition
    /// CaptureMonstrBonus counts unless excluded. For example, 10 + 5 + 3 gives 18 with a hero and
    /// no competition bonus.
    /// </summary>
    public static float GetUnitsCapacityBonus(bool isHeroSelected, bool includeCompetitionBonus = true)
    {
        float bonus = 0f;
        bonus += GetUserResearchValue(ResearchType.Logistic);

        if (isHeroSelected)
        {
            bonus += GetHeroBonusValue(HeroSkillsType.MarchLoad);
            bonus += GetArmorBonus(CharacterType.ArmourQuatermaster);
        }

        if(includeCompetitionBonus)
        {
            bonus += CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.CaptureMonstrBonus);
        }
        return bonus;
    }

    /// <summary>
    /// True when the march's location has the same X and Y as the current city's point; only these
    /// two coordinates are compared. A null march, game or user gives false.
    /// </summary>
    public static bool IsForeignMarchComeToMe(MarchBaseData march)
    {
        return march != null && CoreBase.Game != null && CoreBase.Game.User != null && CoreBase.Game.User.CurrentCity.Point.X == march.Location.Point.X && CoreBase.Game.User.CurrentCity.Point.Y == march.Location.Point.Y;
    }

    /// <summary>
    /// Returns false for every id.
    /// </summary>
    public static bool IsNewOpened(int newId)
	{
		return false;
	}

    /// <summary>
    /// Evaluate price for upgrade problems    
    /// </summary>
    public static bool IsProblem(DictionaryInfo.PriceBase item, int cityId, int count = 1, float costBonus = 1f)
    {
        switch (item.Type)
        {
            // An item price is unmet when the user owns no item with that id; count does not apply
            // to items.
            case PriceType.Item:
                DictionaryInfo.ItemPrice ip = item as DictionaryInfo.ItemPrice;
                return DataHelper.GetUserItem(ip.ItemId) == null;
            case PriceType.Money:
                // Money is compared with value times count; for example, a price of 50 for 3 units
                // needs 150.
                if (CoreBase.Game.User.Money < item.Value * count)
                {
                    return true;
                }
                break;

            case PriceType.Resource:
                DictionaryInfo.ResourcePrice rp = (DictionaryInfo.ResourcePrice)item;
                // Resources are always read from the current city (id 0), whatever cityId is.
                // costBonus scales what is needed; for example, 1000 * 2 * 0.9 = 1800.
                CityResourceData cr = GetResource(rp.ResourceType, 0);
                if (cr == null)
                    return true;

                if (cr.Value < rp.Value * count * costBonus)
                {
                    return true;
                }
                break;

            case PriceType.Material:
                DictionaryInfo.MaterialPrice mp = (DictionaryInfo.MaterialPrice)item;
                // A material price is unmet when the user lacks the material, lacks the required
                // class of it, or holds fewer than value times count of that class.
                if (!User.Materials.ContainsKey(mp.MaterialId))
                {
                    return true;
                }

                MaterialData m = User.Materials[mp.MaterialId];
                if (!m.Classes.ContainsKey(mp.Class))
                {
                    return true;
                }

                return m.Classes[mp.Class] < (mp.Value * count);
        } 
        return false;
    }

    /// <summary>
    /// Evaluate requirements for upgrade problems
    /// </summary>
    public static bool IsProblem(DictionaryInfo.RequirementBase item, int cityId)
    {
        switch (item.Type)
        {
            case DictionaryInfo.RequirementType.Building:
                // A building requirement fails when the city is of another CityType, or when its
                // highest-level building with that id, found through GetBuildingById, is missing
                // or below the required level.
                DictionaryInfo.BuildingRequirement br = (DictionaryInfo.BuildingRequirement)item;
                CityData cityData = GetCity(cityId);
                if (br.CityType != cityData.Type)
                {
                    return true;
                }

                BuildingData b = GetBuildingById(br.BuildingId, cityId);
                return b == null || b.Level < br.Level;

            case DictionaryInfo.RequirementType.Research:
                DictionaryInfo.ResearchRequirement gr = (DictionaryInfo.ResearchRequirement)(object)item;
                return GetUserResearchLevel(gr.ResearchType) < gr.Level;

            case DictionaryInfo.RequirementType.HeroSkill:
                // Hero-skill requirements are checked on the current city's hero whatever cityId
                // is, and a skill the hero lacks counts as unmet; any other requirement type gives
                // false.
                DictionaryInfo.HeroSkillRequirement hr = (DictionaryInfo.HeroSkillRequirement)(object)item;
                HeroData hero = CoreBase.Game.User.CurrentCity.Hero;
                return hero.Skills.ContainsKey(hr.SkillId) ? hr.Level > hero.Skills[hr.SkillId] : true;

        }

        return false;
    }

    /// <summary>
    /// Collects the prices of the obtain's Virtual condition that IsProblem reports as unmet,
    /// keeping their original order; an absent price list gives an empty list. Virtual must not be
    /// null here.
    /// </summary>
    public static List<DictionaryInfo.PriceBase> GetPriceProblems(int cityId, DictionaryInfo.Obtains obtains, int count = 1, float costBonus = 1f)
    {

        List<DictionaryInfo.PriceBase> problems = new List<DictionaryInfo.PriceBase>();

        DictionaryInfo.Condition v = obtains.Virtual;
        if (v.Prices == null)
            return problems;
        
        for (int j = 0, jCount = v.Prices.Count; j < jCount; j++)
        {
            DictionaryInfo.PriceBase p = v.Prices[j];
            if (IsProblem(p, cityId, count, costBonus))
            {
                problems.Add(p);
            }
        }

        return problems;
    }

    /// <summary>
    /// Collects the unmet requirements of the Virtual condition in their original order; an absent
    /// list gives an empty list.
    /// </summary>
    public static List<DictionaryInfo.RequirementBase> GetRequirementProblems(int cityId, DictionaryInfo.Obtains obtains)
    {

        List<DictionaryInfo.RequirementBase> problems = new List<DictionaryInfo.RequirementBase>();
        DictionaryInfo.Condition v = obtains.Virtual;
        if (v.Requirements == null)
            return problems;
        
        for (int j = 0, jCount = v.Requirements.Count; j < jCount; j++)
        {
            DictionaryInfo.RequirementBase p = v.Requirements[j];
                if (IsProblem(p, cityId))
                {
                    problems.Add(p);
                }
        }

        return problems;
    }

    /// <summary>
    /// Returns null when there is no condition or it has neither prices nor requirements. Otherwise
    /// returns a new Condition whose lists hold only the unmet entries, so two empty lists mean
    /// every condition is met.
    /// </summary>
    public static DictionaryInfo.Condition GetUpgradeProblems(int cityId, DictionaryInfo.Obtains obtains, int count = 1, float costBonus = 1f)
    {
        DictionaryInfo.Condition c = obtains.Virtual;
        if (c == null)
        {
            return null;
        }

        if (c.Prices == null && c.Requirements == null)
        {
            return null;
        }

        var problems = GetPriceProblems(cityId, obtains, count, costBonus);
        var requirements = GetRequirementProblems(cityId, obtains);

        return new DictionaryInfo.Condition(0, problems, requirements);
    }

    /// <summary>
    /// Reads the Real condition, not Virtual, and returns the value of the first Money price, or -1
    /// when there is none.
    /// </summary>
    public static long GetUpgradeMoney(DictionaryInfo.Obtains obtains)
    {
        if (obtains == null)
        {
            return -1;
        }

        if (obtains.Real == null || obtains.Real.Prices == null)
            return -1;

        for (int i = 0; i < obtains.Real.Prices.Count; i++)
        {
            DictionaryInfo.PriceBase p = obtains.Real.Prices[i];
            if (p.Type != PriceType.Money)
                continue;
            DictionaryInfo.MoneyPrice pm = p as DictionaryInfo.MoneyPrice;
            if (pm != null)
                return pm.Value;
        }

        return -1;
    }

    /// <summary>
    /// Value of the first Resource price in the Virtual condition for this resource type. Returns
    /// -1 when the condition has no prices, no requirements, or no matching price.
    /// </summary>
    public static long GetUpgradePrice(DictionaryInfo.Obtains obtains, ResourceType type)
    {
        DictionaryInfo.Condition c = obtains.Virtual;
        if (c.Prices == null || c.Requirements == null)
        {
            return -1;
        }

        foreach (DictionaryInfo.PriceBase p in c.Prices)
        {
            if (p.Type != PriceType.Resource)
                continue;

            DictionaryInfo.ResourcePrice rp = p as DictionaryInfo.ResourcePrice;
            if (rp != null && type != rp.ResourceType)
                continue;

            return rp.Value;
        }

        return -1;
    }

    /// <summary>
    /// Time of the Virtual condition. Returns -1 when that condition has no price list, even if its
    /// Time is set.
    /// </summary>
    public static int GetUpgradeTime(DictionaryInfo.Obtains obtains)
    {
	    DictionaryInfo.Condition c = obtains.Virtual;
        if (c.Prices == null)
        {
            return -1;
        }

	    return c.Time;
    }

	public static int GetUpgradePopulation(DictionaryInfo.Obtains obtains)
	{
		return -1;
	}

	/// <summary>
	/// Builds a label from the research name and its numeric type in parentheses, followed by the
	/// level once researched. For example, a name of Logistic, type 12 and level 3 give
	/// "Logistic(12) (level 3)". The research must exist in the dictionary.
	/// </summary>
	public static string ResearchNameWithLevel(Braredex.Vikings.Server.API.Dictionary.ResearchType researchType)
	{
		DictionaryInfo.Research l = DataHelper.GetResearch(researchType);
	    int lv = DataHelper.GetUserResearchLevel(researchType);
        string name = string.Format("{0}({1})", l.Name, (int)researchType);
		if (lv > 0)
		{
			name += string.Format(" (level {0})", lv);
		}

		return name;
    }

	/// <summary>
	/// All dictionary researches of one class, or all researches for ResearchClass.None. Returns
	/// null when the dictionary or its research map is missing.
	/// </summary>
	public static List<DictionaryInfo.Research> GetResearchByClass(Braredex.Vikings.Server.API.Dictionary.ResearchClass researchClass)
	{
        if (Dictionary == null) return null;
        if (Dictionary.Research == null) return null;

        List<DictionaryInfo.Research> ur = new List<DictionaryInfo.Research>();
        foreach (var rt in Dictionary.Research)
		{
			if (researchClass != ResearchClass.None && researchClass != rt.Value.Class)
			{
				continue;
			}

            ur.Add(rt.Value);
		}

		return ur;
	}

	/// <summary>
	/// Research types the user holds, filtered by class as in GetResearchByClass; types unknown to
	/// the dictionary are skipped.
	/// </summary>
	public static List<Braredex.Vikings.Server.API.Dictionary.ResearchType> GetUserResearchByClass(Braredex.Vikings.Server.API.Dictionary.ResearchClass researchClass)
	{
        if (User == null) return null;
        if (User.Research == null) return null;

        List<Braredex.Vikings.Server.API.Dictionary.ResearchType> ur = new List<Braredex.Vikings.Server.API.Dictionary.ResearchType>();
        foreach (var research in User.Research)
		{
	        DictionaryInfo.Research r = CoreBase.Game.Dictionary.Research.ContainsKey(research.Key)
		        ? CoreBase.Game.Dictionary.Research[research.Key]
		        : null;
	        if (r == null)
			{
				continue;
			}

	        if (researchClass != Braredex.Vikings.Server.API.Dictionary.ResearchClass.None &&
                researchClass != r.Class)
			{
				continue;
			}

			ur.Add(research.Key);
		}

		return ur;
	}

	public static DictionaryInfo.Research GetResearch(Braredex.Vikings.Server.API.Dictionary.ResearchType type)
	{
        return Dictionary.Research.ContainsKey(type) ? CoreBase.Game.Dictionary.Research[type] : null;
	}

	/// <summary>
	/// Returns 0 for research the user has not started.
	/// </summary>
	public static int GetUserResearchLevel(Braredex.Vikings.Server.API.Dictionary.ResearchType type)
	{
        return CoreBase.Game.User.Research.ContainsKey(type) ? CoreBase.Game.User.Research[type] : 0;
	}

	/// <summary>
	/// Dictionary value for the user's current level of a research. Returns 0 when the research is
	/// unresearched, unknown, or its level has no entry. Formulas such as GetMaxAssaultParty and
	/// CalculateUnitsLoad treat this value as a percentage.
	/// </summary>
	public static float GetUserResearchValue(Braredex.Vikings.Server.API.Dictionary.ResearchType type)
	{
		int level = GetUserResearchLevel(type);
		if (level == 0)
		{
			return 0f;
		}

		DictionaryInfo.Research r = GetResearch(type);
		if (r == null)
		{
			return 0f;
		}

        return r.Levels.ContainsKey(level) ? r.Levels[level].Value : 0f;
	}

	/// <summary>
	/// Adds the current values of several researches; for example, Spy worth 5 and an unresearched
	/// SpyExtended sum to 5.
	/// </summary>
	public static float GetUserResearchValuesSum(params Braredex.Vikings.Server.API.Dictionary.ResearchType[] types)
	{
		float sum = 0f;
		for (int i = 0; i < types.Length; i++)
		{
			sum += GetUserResearchValue(types[i]);
		}

		return sum;
	}

	/// <summary>
	/// Research counterpart of the building GetUpgradeObtains; it also returns null when the
	/// dictionary is not loaded or the research type is unknown.
	/// </summary>
	public static DictionaryInfo.Obtains GetUpgradeObtains(Braredex.Vikings.Server.API.Dictionary.ResearchType type, int level)
	{
        if (Dictionary == null) return null;
        if (!Dictionary.Research.ContainsKey(type)) return null;

	    DictionaryInfo.Research r = Dictionary.Research[type];
	    if (level > r.MaxLevel)
            return null;

        if (!r.Levels.ContainsKey(level))
            return null;

        return r.Levels[level].Obtains;
    }

    public static long GetUpgradePrice(Braredex.Vikings.Server.API.Dictionary.ResearchType type, int level, ResourceType resourceType)
    {
        DictionaryInfo.Obtains obtains = GetUpgradeObtains(type, level);
        if (obtains == null)
            return -1;
        return GetUpgradePrice(obtains, resourceType);
    }

    public static long GetUpgradeMoney(Braredex.Vikings.Server.API.Dictionary.ResearchType type, int level)
    {
        DictionaryInfo.Obtains obtains = GetUpgradeObtains(type, level);
        if (obtains == null)
            return -1;
        return GetUpgradeMoney(obtains);
    }

    public static int GetUpgradeTime(Braredex.Vikings.Server.API.Dictionary.ResearchType type, int level)
	{
		DictionaryInfo.Obtains obtains = GetUpgradeObtains(type, level);
        if (obtains == null)
            return -1;
        return GetUpgradeTime(obtains);
    }

    /// <summary>
    /// A negative cityId means the current city. The id reaches only building requirements in
    /// IsProblem; price checks and other requirements do not use it.
    /// </summary>
    public static DictionaryInfo.Condition GetUpgradeProblems(Braredex.Vikings.Server.API.Dictionary.ResearchType type, int level, int cityId = -1)
	{
		DictionaryInfo.Obtains obtains = GetUpgradeObtains(type, level);
        if (obtains == null)
            return null;

	    if (cityId < 0)
	    {
	        cityId = User.CurrentCityId;
	    }

        return GetUpgradeProblems(cityId, obtains);
	}

    /// <summary>
    /// Checks research prerequisites only and ignores other requirement types. Unlike the
    /// hero-skill variants, missing obtain data returns true here, and so does a null requirement
    /// list.
    /// </summary>
    public static bool GetUpgradeResearchesRequirementProblems(Braredex.Vikings.Server.API.Dictionary.ResearchType type, int level, int cityId = -1)
    {
        DictionaryInfo.Obtains obtains = GetUpgradeObtains(type, level);
        if (obtains == null)
            return true;

        DictionaryInfo.Condition c = obtains.Virtual;
        if (c.Requirements == null)
            return true;

        foreach (DictionaryInfo.RequirementBase r in c.Requirements)
        {
            if (r.Type != DictionaryInfo.RequirementType.Research)
                continue;

            DictionaryInfo.ResearchRequirement rr = (DictionaryInfo.ResearchRequirement)r;
            if (GetUserResearchLevel(rr.ResearchType) < rr.Level)
                return true;

            continue;
        }

        return false;
    }

    /// <summary>
    /// Overload for callers holding a raw resource number, which is cast to ResourceType without
    /// validation.
    /// </summary>
    public static CityResourceData GetResource(int type, int cityId = 0)
    {
        return GetResource((ResourceType)type, cityId);
    }

    public static CityResourceData GetResource(ResourceType type, int cityId = 0)
	{
        CityData city = GetCity(cityId);
        return city.Resources.ContainsKey(type) ? city.Resources[type] : null;
	}

    /// <summary>
    /// Truncates the stored value to long, so 1234.9 becomes 1234, while GetResourceCountInDouble
    /// keeps the fraction. A missing resource counts as 0.
    /// </summary>
    public static long GetResourceCount(ResourceType type, int cityId = 0)
    {
        CityResourceData r = GetResource(type, cityId);
        return r != null ? (long)r.Value : 0;
    }

	public static double GetResourceCountInDouble(ResourceType type, int cityId = 0)
	{
		CityResourceData r = GetResource(type, cityId);
		return r != null ? r.Value : 0;
	}

	/// <summary>
	/// Compares with the truncated count, so needing 1235 with 1234.9 stored is not enough.
	/// </summary>
	public static bool IsResourcesEnough(ResourceType type, long count, int cityId = 0)
    {
        return count <= GetResourceCount(type, cityId);
    }


    public static TaskData GetTaskData(string taskId)
    {
        return CoreBase.Game.User.Tasks.ContainsKey(taskId) ? CoreBase.Game.User.Tasks[taskId] : null;
    }

    public static int GetCompletedTasksCount()
    {
        return CoreBase.Game.TaskManager.CompletedTasksCount;
    }

    public static int GetAvailableTasksCount()
    {
        return CoreBase.Game.TaskManager.AvailableTasksCount;
    }

    public static float GetNotCompletedCompetitions()
    {
        return CoreBase.Game.CompetitionsManager.GetNotCompletedCompetitions;
    }

    /// <summary>
    /// Writes each unit entry as a JSON object with uid set to the unit id cast to int and c set to
    /// the count, and adds it to the array in the dictionary's enumeration order.
    /// </summary>
    public static SimpleJson.JSONArray CreateUnitsJson(Dictionary<UnitId, int> units)
    {
        SimpleJson.JSONArray u = new SimpleJson.JSONArray();
        foreach (var unit in units)
        {
            SimpleJson.JSONClass su = new SimpleJson.JSONClass();
            su["uid"] = (int)unit.Key;
            su["c"] = unit.Value;
            u.Add(su);
        }

        return u;
    }

    public static UnitData GetUnitQueueData(int cityId, string queueKey)
    {
        CityData city = GetCity(cityId);
        return city.UnitsQueue.ContainsKey(queueKey) ? city.UnitsQueue[queueKey] : null;
    }

    /// <summary>
    /// Returns the first queued training entry for this unit id, or null when none is queued.
    /// </summary>
    public static UnitData GetUnitQueueData(int cityId, UnitId id)
    {
        CityData city = GetCity(cityId);
        foreach (var m in city.UnitsQueue)
        {
            if (m.Value.Id == id)
            {
                return m.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first entry of the user-wide recovery queue that belongs to the city, or null
    /// when none does.
    /// </summary>
    public static RecoveryData GetRecoveryQueueData(int cityId)
    {
        foreach (var recoveryData in CoreBase.Game.User.RecoveryQueue)
        {
            if (recoveryData.Value.CityId == cityId)
            {
                return recoveryData.Value;
            }
        }

        return null;
    }


    /// <summary>
    /// Returns the first entry of the user-wide resurrection queue that belongs to the city, or
    /// null when none does.
    /// </summary>
    public static RecoveryData GetResurrectionQueueData(int cityId)
    {
        foreach (var recoveryData in CoreBase.Game.User.ResurrectionQueue)
        {
            if (recoveryData.Value.CityId == cityId)
            {
                return recoveryData.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Total units in the city's recovery entry. A recovery entry must exist for the city, because
    /// its Units are read directly.
    /// </summary>
    public static int GetRecoveryQueueUnitsNumber(int cityId)
    {
        int c = 0;
        foreach (var kp in GetRecoveryQueueData(cityId).Units)
        {
            c += kp.Value;
        }
        return c;
    }

    /// <summary>
    /// Total units in the city's resurrection entry. Such an entry must exist for the city.
    /// </summary>
    public static int GetResurrectionQueueUnitsNumber(int cityId)
    {
        int c = 0;
        foreach (var kp in GetResurrectionQueueData(cityId).Units)
        {
            c += kp.Value;
        }
        return c;
    }

    /// <summary>
    /// Adds resurrection units to recovery units, so the result includes
    /// GetResurrectionUnitsNumber; for example, 40 recovering and 10 resurrecting give 50.
    /// </summary>
    public static int GetRecoveryUnitsNumber()
    {
        int c = 0;
        foreach (var kp in CoreBase.Game.User.RecoveryUnits)
        {
            c += kp.Value;
        }

        foreach (var kp in CoreBase.Game.User.ResurrectionUnits)
        {
            c += kp.Value;
        }

        return c;
    }

    public static int GetResurrectionUnitsNumber()
    {
        int c = 0;
        foreach (var kp in CoreBase.Game.User.ResurrectionUnits)
        {
            c += kp.Value;
        }

        return c;
    }

    /// <summary>
    /// Counts units of the current city whose unit type exists in the dictionary.
    /// </summary>
    public static int GetTotalUnitInCity(int cityId = 0)
    {
        CityData city = CoreBase.Game.User.CurrentCity;
        int count = 0;
        foreach (var u in CoreBase.Game.Dictionary.Units)
	    {
            if (city.Units.ContainsKey(u.Key))
                count += city.Units[u.Key].Count;
        }
        return count;
    }

    public static UnitData GetUnitById(UnitId id, int cityId = 0)
    {
        CityData city = GetCity(cityId);
        return city.Units.ContainsKey(id) ? city.Units[id] : null;
    }

	/// <summary>
	/// Количество юнитов, которые в походе
	/// </summary>
	/// <param name="id"> id типа юнита</param>
	/// <returns> количество юнитов</returns>
	public static int GetOutOfCityUnitCount(UnitId id, int cityId = 0)
	{
		CityData city = GetCity(cityId);
		if (city == null)
			return 0;

		int count = 0;

		if (city.March != null)
		{
			foreach (var m in city.March)
			{
                if (m.Value == null)
                    continue;

                if (m.Value.UnitList == null)
                    continue;

				// Adds Survived rather than the sent number, so losses on a march are not counted.
				foreach (var u in m.Value.UnitList)
				{
					if (u.Id == id)
					{
						count += u.Survived;
					}
				}
			}
		}

		if (city.ReinforceMarch != null)
		{
			foreach (var m in city.ReinforceMarch)
			{
				if (m.Value == null)
					continue;

				if (m.Value.Units == null)
					continue;

                if (m.Value.Units.List == null)
                    continue;

				foreach (var u in m.Value.Units.List)
				{
					if (u.Id == id)
					{
						count += u.Survived;
					}
				}
			}
		}

		return count;
	}

	/// <summary>
	/// Units of this type in the city plus those on marches and reinforcements, as counted by
	/// GetOutOfCityUnitCount; both parts read the same city.
	/// </summary>
	public static int GetAllUnitsCount(UnitId id, int cityId = 0)
	{
		int count = 0;
        CityData city = GetCity(cityId);
        if (city.Units.ContainsKey(id))
        {
            count = city.Units[id].Count;
        }

        count += GetOutOfCityUnitCount(id, cityId);

        return count;
	}

    /// <summary>
    /// Количество юнитов в городе
    /// </summary>
    /// <param name="cityId"></param>
    /// <returns> Количество юнитов </returns>
    public static Int32 GetUnitsInCityCount(Int32 cityId = 0)
    {
        Int32 count = 0;
        CityData city = GetCity(cityId);
        foreach (var c in city.Units)
        {
            count += c.Value.Count;
        }
        return count;
    }

	/// <summary>
	/// Количество юнитов определённого класса в городе
	/// </summary>
	/// <param name="unitClass"></param>
	/// <param name="cityId"></param>
	/// <returns> Количество юнитов </returns>
	public static Int32 GetUnitsInCityCountByUnitClass(UnitClass unitClass, Int32 cityId = 0)
	{
		Int32 count = 0;
		CityData city = GetCity(cityId);

		foreach (var c in city.Units)
		{
			if (c.Value.Unit.Class != unitClass)
			{
				continue;
			}

			count += c.Value.Count;
		}

		return count;
	}

    /// <summary>
    /// Check if user have units of specific type for spy or assault portal
    /// </summary>
    /// <param name="type"></param>
    public static bool HasUnits(MarchType type, int cityId = 0)
    {
        CityData city = GetCity(cityId);
        foreach (var u in city.Units)
        {
            UnitData ud = u.Value;
            // Spy marches need Scout units and Attack marches need Combat units, while any other
            // march type accepts every unit. The first matching unit with a positive count returns
            // true.
            if (type == MarchType.Spy && ud.Unit.Class != UnitClass.Scout)
                continue;
                
            if (type == MarchType.Attack && ud.Unit.Class != UnitClass.Combat)
                continue;

            if (ud.Count > 0)
                return true;
        }
        return false;
    }

	/// <summary>
	/// Check if user have any units for portal
	/// </summary>
	public static bool HasAnyUnits(int cityId = 0)
	{
		CityData city = GetCity(cityId);
		foreach (var u in city.Units)
		{
			if (u.Value.Count > 0)
				return true;
		}
		return false;
	}

    /// <summary>
    /// Check if user have positive gain of resources
    /// </summary>
    public static bool CheckUnitResourceGain(int cityId = 0)
    {
        CityData city = GetCity(cityId);
		foreach (var d in city.Resources)
		{
        // Returns false as soon as any resource's Gain is negative; a Gain of zero passes.
        if (d.Value.Gain < 0)
        {
            return false;
        }
		}
		return true;
    }

    public static long GetUpgradePrice(DictionaryInfo.Unit u, ResourceType resource)
    {
        return GetUpgradePrice(u.Obtains, resource);
    }

    public static int GetTrainTime(DictionaryInfo.Unit u)
    {
        return GetUpgradeTime(u.Obtains);
    }

    /// <summary>
    /// Hospital time and money read the unit's LazaretCosts instead of its training Obtains.
    /// </summary>
    public static int GetTrainTimeForHospital(DictionaryInfo.Unit u)
    {
        return GetUpgradeTime(u.LazaretCosts);
    }

    public static long GetUpgradeMoney(DictionaryInfo.Unit u)
    {
        return GetUpgradeMoney(u.Obtains);
    }

    /// <summary>
    /// Resurrection money is half of the training money.
    /// </summary>
    public static double GetUpgradeMoneyForResurrection(DictionaryInfo.Unit u)
    {
        return GetUpgradeMoney(u.Obtains) * 0.5;
    }

    /// <summary>
    /// The competition discount is a percentage of the halved cost; for example, a cost of 400
    /// halves to 200, and a bonus of 25 leaves 200 - 50 = 150.
    /// </summary>
    public static double GetUpgradeMoneyForResurrectionWithBonuses(DictionaryInfo.Unit u)
    {
        int bonus = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.DecreaseResurrectionUnitCost);
        double cost = GetUpgradeMoney(u.Obtains) * 0.5;
        return cost - (cost * bonus / 100);
    }

    public static long GetUpgradeMoneyForHospital(DictionaryInfo.Unit u)
    {
        return GetUpgradeMoney(u.LazaretCosts);
    }

    public static DictionaryInfo.Condition GetUpgradeProblems(int cityId, DictionaryInfo.Unit u, int count = 1, float costBonus = 1f)
    {
        return GetUpgradeProblems(cityId, u.Obtains, count, costBonus);
    }

    /// <summary>
    /// Carry load of the units: capacity times Total for each entry, truncated per entry, then the
    /// sum raised by the Logistic research percentage. For example, 100 units of capacity 5 with
    /// Logistic 10 give 500 * 1.1 = 550.
    /// </summary>
    public static int CalculateUnitsLoad(List<UnitData> units)
    {
        int count = 0;
        for (int i = 0; i < units.Count; i++)
        {
            UnitData u = units[i];
            count += (int)((float)u.Unit.Capacity * u.Total);
        }

        return (int)(count * (1f + GetUserResearchValue(ResearchType.Logistic) / 100f));
    }

    /// <summary>
    /// Same formula over Survived, so losses reduce the load.
    /// </summary>
    public static int CalculateSurvivedUnitsLoad(List<UnitData> units)
    {
        int count = 0;
        for (int i = 0; i < units.Count; i++)
        {
            UnitData u = units[i];
            count += (int)((float)u.Unit.Capacity * u.Survived);
        }

        return (int)(count * (1f + GetUserResearchValue(ResearchType.Logistic) / 100f));
    }


    /// <summary>
    /// Sum of points over every VIP level; GetPositionOnMainVipSlider divides by this total.
    /// </summary>
    public static int GetAllLevelsVipPointsNumber()
    {
        int allScore = 0;

        foreach(var v in CoreBase.Game.Dictionary.VipLevels)
        {
            allScore += v.Value.Points;
        }

        return allScore;
    }

    /// <summary>
    /// Adds level points in the dictionary's enumeration order until it meets a level id above the
    /// user's, so it relies on levels being enumerated in ascending id. For example, levels 1 to 5
    /// worth 100 each and current level 3 give 300.
    /// </summary>
    public static int GetVipPointsToCurrentLevel()
    {
        int score = 0;
        foreach (var v in CoreBase.Game.Dictionary.VipLevels)
        {
            if (v.Key > CoreBase.Game.User.VipStatusData.Id)
                return score; 
            
            score += v.Value.Points;
        }

        return score;
    }

    /// <summary>
    /// Points of the levels above the current one, up to and including id; for example, current
    /// level 2 and id 4 add the points of levels 3 and 4.
    /// </summary>
    public static int GetVipPointsToLevel(int id)
    {
        int score = 0;
        foreach (var v in CoreBase.Game.Dictionary.VipLevels)
        {
            if(v.Key > CoreBase.Game.User.VipStatusData.Id && v.Key <= id)
            score += v.Value.Points;
        }

        return score;
    }


    /// <summary>
    /// Get position on vip slider in the main panel
    /// </summary>
    /// <returns></returns>
    public static float GetPositionOnMainVipSlider()
    {
        // The user's points plus the points of completed levels, over the total; for example, (50
        // + 300) / 1000 gives 0.35.
        return (float)(CoreBase.Game.User.VipPoints + GetVipPointsToCurrentLevel()) / (float)GetAllLevelsVipPointsNumber();
    }

    /// <summary>
    /// Get prosition on vip slider in the current vip panel
    /// </summary>
    /// <returns></returns>
    public static float GetPositionOnCurrentVipSlider(int id)
    {
        if (CoreBase.Game.Dictionary.VipLevels.ContainsKey(id))
        {
            return (float)CoreBase.Game.User.VipPoints / (float)CoreBase.Game.Dictionary.VipLevels[id].Points;
        }

        return 1f;
    }

    /// <summary>
    /// Value of the first boost of this type in the user's current VIP level. The current level id
    /// must exist in VipLevels.
    /// </summary>
    public static float GetCurrentVipBonus(BoostType type)
    {
        int currentId = CoreBase.Game.User.VipStatusData.Id;
        var boosts = CoreBase.Game.Dictionary.VipLevels[currentId].Boosts;
        foreach(var b in boosts)
        {
            if (b.Value.BoostType == type)
                return b.Value.BoostValue;
        }

        return 0f;
    }

	/// <summary>
	/// Get amount of free speedup time
	/// </summary>
	public static float GetFreeSpeedupSeconds()
    {
        if (CoreBase.Game.User == null || CoreBase.Game.Dictionary == null)
        {
            return 0f;
        }

        // An active VIP uses its level's SpeedUpFree boost truncated to a whole number; otherwise
        // the dictionary's FreeSpeedUp constant applies.
        float v = CoreBase.Game.User.VipStatus == VipStatusType.Active ? (int)GetCurrentVipBonus(BoostType.SpeedUpFree) :
                                                                        CoreBase.Game.Dictionary.GetConstant(CommonConstants.FreeSpeedUp);
        return v;
    }

    /// <summary>
    /// Largest VIP level id, or 0 when there are no levels.
    /// </summary>
    public static int GetMaxVipLevel()
    {
        int max = 0;

        foreach(var v in CoreBase.Game.Dictionary.VipLevels.Keys)
        {
            if (v > max)
                max = v;
        }

        return max;
    }

    /// <summary>
    /// Location the user has data for at this point, or null when there is none or no user is
    /// loaded.
    /// </summary>
    public static Data.WorldLocationData GetLocationData(Point pt)
    {
        if (CoreBase.Game.User == null)
            return null;

        Data.WorldLocationData l;
        CoreBase.Game.User.WorldLocations.TryGetValue(pt, out l);
        return l;
    }

	/// <summary>
	/// location.Data must not be null here, while IsMonsterResourceLocation checks IsEmptyLocation
	/// first.
	/// </summary>
	public static bool IsResourceLocation(WorldLocationData location)
	{
        return IsResourceLocation(location.Data.Type);
	}

	public static bool IsMonsterResourceLocation(WorldLocationData location)
	{
		if (IsEmptyLocation(location))
			return false;

		return IsMonsterResourceLocation(location.Data.Type);
	}

    /// <summary>
    /// True only for monster locations that the competitions manager has data for.
    /// </summary>
    public static bool IsMonsterIsEnabledInCompetition(LocationData location)
    {
        if (location.Type != LocationType.Monster)
            return false;

        var m = CoreBase.Game.CompetitionsManager.GetMonsterInformation(location.MonsterId, location.MonsterTimeId);
        if (m == null)
            return false;
        
        return true;
    }

	/// <summary>
	/// Resource fields plus the monster camps. MonsterGolem counts here but not in
	/// IsMonsterResourceLocation.
	/// </summary>
	public static bool IsResourceLocation(LocationType type)
	{
		switch (type)
		{
		    case LocationType.GoodFarmField:
		    case LocationType.GoodLumberCamp:
		    case LocationType.GoodCarry:
		    case LocationType.GoodMine:
		    case LocationType.GoodStoneDepot:
		    case LocationType.GoodFortification:
		    case LocationType.MonsterRestore:
		    case LocationType.MonsterGoblinCamp:
		    case LocationType.MonsterCyclops:
		    case LocationType.MonsterMagicCitadel:
		    case LocationType.MonsterTroll:
		    case LocationType.MonsterUndead:
		    case LocationType.MonsterGolem:
		        return true;

		    default:
		        return false;
		}
	}

	public static bool IsMonsterResourceLocation(LocationType type)
	{
		switch (type)
		{
		    case LocationType.MonsterRestore:
		    case LocationType.MonsterGoblinCamp:
		    case LocationType.MonsterCyclops:
		    case LocationType.MonsterMagicCitadel:
		    case LocationType.MonsterTroll:
		    case LocationType.MonsterUndead:
		        return true;

		    default:
		        return false;
		}
	}

    /// <summary>
    /// Each of these three types also returns true from IsResourceLocation.
    /// </summary>
    public static bool IsGoldLocation(LocationType type)
    {
        switch (type)
        {
            case LocationType.MonsterUndead:
            case LocationType.MonsterGolem:
            case LocationType.GoodCarry:
                return true;

            default:
                return false;
        }
    }

	/// <summary>
	/// Determines whether a location is empty or not
	/// </summary>
	/// <param name="location">location to check</param>
	/// <returns></returns>
	public static bool IsEmptyLocation(WorldLocationData location)
	{
        return location == null || location.Data == null || location.Data.Type == LocationType.Empty;
	}


	/// <summary>
	/// True when the location's owner is in the user's alliance, compared by alliance id. Any
	/// missing link (the user's alliance, the location, its data, its owner or the owner's
	/// alliance) gives false.
	/// </summary>
	public static bool IsAllianceMember(WorldLocationData location)
	{
        if (CoreBase.Game.User.Alliance == null)
        {
            return false;
        }

		if (location == null)
		{
			return false;
		}

		if (location.Data == null)
		{
			return false;
		}

		UserData u = location.Data.User;
		if (u == null)
		{
			return false;
		}

		AllianceData a = u.Alliance;
		if (a == null)
		{
			return false;
		}

        return CoreBase.Game.User.Alliance.Id == a.Id;
	}

	/// <summary>
	/// A bookmark without a user gets the empty-location icon. Resource fields and the golem use
	/// the location's level, while wonders return their kingdom's small mail icon, using the
	/// point's Z as kingdom id, before the skin check. Every other type uses the owner's city
	/// level, and a city skin overrides the type icon.
	/// </summary>
	public static string GetLocationIconPath(Data.BookmarkData bookmark)
	{
		if (bookmark.User == null)
        {
            return GetLocationIconPath(LocationType.Empty, 0);
        }

	    int level;

        switch (bookmark.User.Location.Type)
		{
		        //resource field
		    case LocationType.GoodFarmField:
		    case LocationType.GoodLumberCamp:
		    case LocationType.GoodMine:
		    case LocationType.GoodStoneDepot:
		    case LocationType.GoodFortification:
		    case LocationType.GoodCarry:
		    case LocationType.MonsterGolem:
		        level = bookmark.User.Location.Level;
		        break;
		    case LocationType.Wonder:
		        return GetWonderByKingdom(bookmark.Point.Z).EmailIconSmall;
		    default:
		        level = bookmark.User.CityLevel;
		        break;
		}

        if (bookmark.User.Location.CitySkinId != 0)
        {
            return GetCityIconPathBySkinId((int)bookmark.User.Location.CitySkinId);
        }

		return GetLocationIconPath(bookmark.User.Location.Type, level);
	}

    /// <summary>
    /// Model of a city skin, or an empty string for an unknown skin id.
    /// </summary>
    public static string GetCityModelBySkinId(int citySkinId)
    {
        DictionaryInfo.CityBoostSkin sk;
        if (CoreBase.Game.Dictionary.CitySkins.TryGetValue(citySkinId, out sk))
        {
            return sk.Model;
        }

        return String.Empty;
    }

    /// <summary>
    /// Preview image of a city skin, or an empty string for an unknown skin id.
    /// </summary>
    public static string GetCityIconPathBySkinId(int citySkinId)
    {
        DictionaryInfo.CityBoostSkin sk;
        if(CoreBase.Game.Dictionary.CitySkins.TryGetValue(citySkinId, out sk))
        {
            return sk.Preview;
        }

        return String.Empty;
    }

    /// <summary>
    /// Makes the same choice as the bookmark overload, but from live location data. Every resource
    /// and monster type uses the location's level; other types use the owner's city level, or 1
    /// without an owner. A skin id other than 0 wins.
    /// </summary>
    public static string GetLocationIconPath(WorldLocationData location)
	{
        if (IsEmptyLocation(location) || location.Data.Type == LocationType.Empty)
        {
            return GetLocationIconPath(LocationType.Empty, 0);
        }

        int level;

		switch (location.Data.Type)
		{
			    //resource field
		    case LocationType.GoodFarmField:
		    case LocationType.GoodLumberCamp:
		    case LocationType.GoodMine:
		    case LocationType.GoodStoneDepot:
		    case LocationType.GoodFortification:
		    case LocationType.GoodCarry:
		    case LocationType.MonsterRestore:
		    case LocationType.MonsterCyclops:
		    case LocationType.MonsterGoblinCamp:
		    case LocationType.MonsterMagicCitadel:
		    case LocationType.MonsterTroll:
		    case LocationType.MonsterUndead:
		    case LocationType.MonsterGolem:
		        level = location.Data.Level;
		        break;
		    default:
		        level = location.Data.User != null ? location.Data.User.CityLevel : 1;
		        break;
		}

        if (location.Data.CitySkinId != 0)
        {
            return GetCityIconPathBySkinId((int)location.Data.CitySkinId);
        }

        return GetLocationIconPath(location.Data.Type, level);
    }


    /// <summary>
    /// Final icon lookup: a skin id wins, PlayerMerging uses the User icons, and Empty uses its
    /// dedicated icon. Other types clamp the level into 1 to max before reading that level's icon;
    /// resource and monster types use the resource max setting, others the max building level. For
    /// example, level 30 with max 25 reads level 25, and level 0 reads level 1. An unknown type or
    /// a missing level gives an empty string.
    /// </summary>
    public static string GetLocationIconPath(LocationType locationType, int locationLevel, int skinID = 0)
    {
        if (skinID != 0)
        {
            return GetCityIconPathBySkinId(skinID);
        }

        if (locationType == LocationType.PlayerMerging)
        {
            locationType = LocationType.User;
        }

        DictionaryInfo.Location l;
        Dictionary.Location.TryGetValue(locationType, out l);
        if (l == null)
        {
            return String.Empty;
        }

        if (locationType == LocationType.Empty)
        {
            return l.EmptyLocationIcon;
        }

        int maxLevel;

        switch (locationType)
        {
            case LocationType.GoodFarmField:
            case LocationType.GoodLumberCamp:
            case LocationType.GoodMine:
            case LocationType.GoodStoneDepot:
            case LocationType.GoodFortification:
            case LocationType.GoodCarry:
            case LocationType.MonsterRestore:
            case LocationType.MonsterCyclops:
            case LocationType.MonsterGoblinCamp:
            case LocationType.MonsterMagicCitadel:
            case LocationType.MonsterTroll:
            case LocationType.MonsterUndead:
            case LocationType.MonsterGolem:
                maxLevel = Convert.ToInt32(CoreBase.Game.Dictionary.ClientSettings.MaxResiurceLocationLevel);
                break;
            default:
                maxLevel = CoreBase.Game.Dictionary.ClientSettings.MaxBuildingLevel;
                break;
        }
        locationLevel = Mathf.Clamp(locationLevel, 1, maxLevel);

        if (!l.Levels.ContainsKey(locationLevel))
        {
            return String.Empty;
        }

        return l.Levels[locationLevel].Icon;
    }
}
