/*
 * Turns game enum values into display text by indexing the localized string tables on the static
 * Language object. Rating, rating-period and competition-rule lookups use the enum's integer value
 * as the index. Hero skills and common bonuses go through switches that map each value to a fixed
 * slot in one of several tables, and any value without a case yields an empty string. Every method
 * is static and keeps no state, so a result reflects whatever the Language tables hold at the
 * moment of the call.
 */
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using RatingType = Braredex.Vikings.Server.API.RatingType;

/// <summary>
/// Only static members are used; instances from the empty constructor carry no state.
/// </summary>
public class LanguageHelper
{
    public LanguageHelper()
    {
    }

    /// <summary>
    /// The enum's integer value is used directly as the index into RatingType, with no range check,
    /// so the table needs an entry at every position a passed value can take; a value of 2, for
    /// example, reads the third entry's Value.
    /// </summary>
    public static string GetRatingType(RatingType type)
    {
        return ((string) Language.Ranking_Dialog.RatingType[(int) type].Value);
    }

    /// <summary>
    /// Reads the same position in RatingType_Zero that GetRatingType reads in RatingType, so for
    /// one enum value the two methods return entries at matching positions of the two tables.
    /// </summary>
    public static string GetNoRatingType(RatingType type)
    {
        return ((string) Language.Ranking_Dialog.RatingType_Zero[(int) type].Value);
    }

    /// <summary>
    /// Reads Periods at the period's integer value without a range check, so every RatingPeriodType
    /// value passed in needs a matching entry in Periods.
    /// </summary>
    public static string GetRatingPeriod(RatingPeriodType period)
    {
        return ((string) Language.Ranking_Dialog.Periods[(int) period].Value);
    }

    /// <summary>
    /// Falls back to the enum's own text when the table is too short, so a rule type with no
    /// translated entry still yields some text instead of failing on the index.
    /// </summary>
    public static string GetCompetitionRuleType(CompetitionRuleType ruleType)
    {
        // Example: with 4 entries, values 0 to 3 are looked up, and a value of 4 or above returns
        // ruleType.ToString(), which is the member's identifier, or the number itself if the value
        // is not a named member.
        if (Language.DailyCompetitions_Dialog.TasksForCompetition.Count <= (int) ruleType)
        {
            return ruleType.ToString();
        }
        // Unlike the rating lookups, the entry is cast straight to string without reading a Value
        // property.
        return ((string) Language.DailyCompetitions_Dialog.TasksForCompetition[(int) ruleType]);
    }

    /// <summary>
    /// Maps a hero skill to its label by picking a fixed slot in one of four tables: the economic,
    /// military and invaders lists of ReportsMoreDetailed_Dialogs, and
    /// Forge_Dialog.BonusesOfMaterialsForCraft. Each slot is written out per case and not derived
    /// from the enum's value. Reordering the enum therefore leaves the mapping intact, but
    /// inserting or moving an entry in any of those tables shifts the text read for every later
    /// slot.
    /// </summary>
    public static string GetHeroBonusTranslation(HeroSkillsType bonus)
    {
        switch (bonus)
        {
            // Economic skills use HeroEconomicBonusList positions 1 to 13 in case order; position
            // 0 is never read by this method.
            case HeroSkillsType.HeroMineIncome:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[1]);
            }
            case HeroSkillsType.HeroLumberIncome:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[2]);
            }
            case HeroSkillsType.HeroRockIncome:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[3]);
            }
            case HeroSkillsType.HeroGoldIncome:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[4]);
            }
            case HeroSkillsType.HeroCommonIncome:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[5]);
            }
            case HeroSkillsType.HeroGoldMine:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[6]);
            }
            case HeroSkillsType.TrainRateSpeedup2:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[7]);
            }
            case HeroSkillsType.RunesCreateExpense:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[8]);
            }
            case HeroSkillsType.HeroMarchSpeed:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[9]);
            }
            case HeroSkillsType.HeroBuilding:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[10]);
            }
            case HeroSkillsType.DiamondMine1:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[11]);
            }
            case HeroSkillsType.HeroMotes:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[12]);
            }
            case HeroSkillsType.CritDiamondMineIncome:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroEconomicBonusList[13]);
            }
            // Military skills restart at position 1 of HeroMilitaryBonusList and run to 11 here;
            // positions 12 to 18 are read further down, after the Forge cases.
            case HeroSkillsType.HeroDefence:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[1]);
            }
            case HeroSkillsType.HeroDefenceUnits:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[2]);
            }
            case HeroSkillsType.HeroAttack:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[3]);
            }
            case HeroSkillsType.HeroAttackUnits:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[4]);
            }
            case HeroSkillsType.HeroHealth:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[5]);
            }
            case HeroSkillsType.HeroDefenceMelee:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[6]);
            }
            case HeroSkillsType.HeroAttackRange:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[7]);
            }
            case HeroSkillsType.HeroHealthCavalry:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[8]);
            }
            case HeroSkillsType.HeroAttackMelee:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[9]);
            }
            case HeroSkillsType.HeroDefenceRange:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[10]);
            }
            case HeroSkillsType.HeroDefenceCavalry:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[11]);
            }
            // These skills take their text from Forge_Dialog.BonusesOfMaterialsForCraft at
            // positions that do not follow case order (28, 27, 24, 25, 26, 34, 33, 32, 29, 30, 31,
            // 35, then 13). Each slot has to be checked on its own when that table changes. Slots
            // 29 to 33 are also read by GetCommonBonusTranlation.
            case HeroSkillsType.HeroHealthAll:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[28]);
            }
            case HeroSkillsType.HeroDefenceDoctors:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[27]);
            }
            // Attack variants use 24, 25 and 26 for melee, range and cavalry; HeroAttackAll takes
            // 35 and HeroHealthAll 28.
            case HeroSkillsType.HeroAttackMelee2:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[24]);
            }
            case HeroSkillsType.HeroAttackRange2:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[25]);
            }
            case HeroSkillsType.HeroAttackCavalry2:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[26]);
            }
            // The defence variants count down (34, 33, 32 for melee, range, cavalry), while the
            // health variants below count up (29, 30, 31).
            case HeroSkillsType.HeroDefenceMelee2:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[34]);
            }
            case HeroSkillsType.HeroDefenceRange2:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[33]);
            }
            case HeroSkillsType.HeroDefenceCavalry2:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[32]);
            }
            case HeroSkillsType.HeroHealthMelee2:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[29]);
            }
            case HeroSkillsType.HeroHealthRange2:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[30]);
            }
            case HeroSkillsType.HeroHealthCavalry2:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[31]);
            }
            case HeroSkillsType.HeroAttackAll:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[35]);
            }
            // HeroHealthSpy is the only case reading Forge slot 13, apart from the 24 to 35 block
            // the other Forge cases use.
            case HeroSkillsType.HeroHealthSpy:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[13]);
            }
            // Returns to HeroMilitaryBonusList, continuing from 12 to 18. GetCommonBonusTranlation
            // also reads slots 14 to 17 for other bonus types, so a text change there shows in
            // both methods.
            case HeroSkillsType.HeroHealthKillers:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[12]);
            }
            case HeroSkillsType.HeroHealthSiege:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[13]);
            }
            case HeroSkillsType.HeroDefenceAssaultArtilleryCatHave:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[14]);
            }
            case HeroSkillsType.HeroAttackAssaultArtilleryCatHave:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[15]);
            }
            case HeroSkillsType.HeroHealthAssaultArtilleryCatHave:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[16]);
            }
            case HeroSkillsType.HeroDefenceInfantry2:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[17]);
            }
            case HeroSkillsType.HeroSpyDamage:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[18]);
            }
            // Invaders skills use HeroInvadersBonusList positions 1 to 6 in case order.
            case HeroSkillsType.MarchUnitsQuantity3:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroInvadersBonusList[1]);
            }
            case HeroSkillsType.HeroKeepProtectionResources:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroInvadersBonusList[2]);
            }
            case HeroSkillsType.HeroKeepPayloadResources:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroInvadersBonusList[3]);
            }
            case HeroSkillsType.HeroKeepSpeedUp:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroInvadersBonusList[4]);
            }
            case HeroSkillsType.SpecailPelengStrength:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroInvadersBonusList[5]);
            }
            case HeroSkillsType.KeepBuildingSpeedUp:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroInvadersBonusList[6]);
            }
        }
        // Any skill type without a case yields an empty string rather than an error, so callers
        // get a blank label for it.
        return string.Empty;
    }

    /// <summary>
    /// Chooses the unit text for a skill value: most types get a percent sign, one gets nothing,
    /// and one gets a space plus the localized Units word.
    /// </summary>
    public static string GetHeroSkillSuffix(HeroSkillsType type)
    {
        switch (type)
        {
            // HeroKeepSpeedUp gets no unit text, so a value is shown as a bare number.
            case HeroSkillsType.HeroKeepSpeedUp:
            {
                return string.Empty;
            }
            // The leading space keeps the unit word apart when a caller appends this suffix to a
            // value such as 3.
            case HeroSkillsType.KeepBuildingSpeedUp:
            {
                return " " + Language.Common.Units;
            }
        }
        // This default covers every other type, including those GetHeroBonusTranslation has no
        // text for.
        return "%";
    }

    /// <summary>
    /// Categories are plain ints: 0, 2 and 3 map to the economic, military and invaders texts, and
    /// 1 or any other value returns an empty string.
    /// </summary>
    public static string GetLocalizedHeroSkillCategory(int category)
    {
        switch (category)
        {
            case 0:
            {
                return Language.PalaceWarrior_HeroBonuses_Screen.Economic;
            }
            case 2:
            {
                return Language.PalaceWarrior_HeroBonuses_Screen.Military;
            }
            case 3:
            {
                return Language.PalaceWarrior_HeroSkills_Screen.TabInvadersSkills;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Maps a common bonus to its label. Most cases index ReportsMoreDetailed_Dialogs.BonusesList,
    /// but several read slots from the hero tables used by GetHeroBonusTranslation or from
    /// Hero_Skills.Name, so one table entry can label both a hero skill and a common bonus.
    /// </summary>
    public static string GetCommonBonusTranlation(DataHelper.CommonBonus bonus)
    {
        switch (bonus)
        {
            // Reads HeroMilitaryBonusList slot 5, the same slot GetHeroBonusTranslation uses for
            // HeroHealth.
            case DataHelper.CommonBonus.DamageAll:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[5]);
            }
            // The unit-class BonusesList slots are not in case order: damage uses 18, 19, 22, 20,
            // 21, 30, and defence uses 23, 24, 27, 25, 26, 31.
            case DataHelper.CommonBonus.DamageMelee:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[18]);
            }
            case DataHelper.CommonBonus.DamageRange:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[19]);
            }
            case DataHelper.CommonBonus.DamageCavalry:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[22]);
            }
            case DataHelper.CommonBonus.DamageKiller:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[20]);
            }
            case DataHelper.CommonBonus.DamageSiege:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[21]);
            }
            case DataHelper.CommonBonus.DamageSpy:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[30]);
            }
            // The on-attack and on-defense bonuses use the 160s block: damage 163/160, defence
            // 164/161, health 165/162, with each on-attack slot three above its on-defense slot.
            case DataHelper.CommonBonus.DamageOnAttack:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[163]);
            }
            case DataHelper.CommonBonus.DamageOnDefense:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[160]);
            }
            // Shares HeroMilitaryBonusList slot 17 with HeroDefenceInfantry2 in
            // GetHeroBonusTranslation.
            case DataHelper.CommonBonus.DamageOnAssaultAttack:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[17]);
            }
            // DefenceAll reads slot 33 and HealthAll reads 32, outside the unit-class runs around
            // them.
            case DataHelper.CommonBonus.DefenceAll:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[33]);
            }
            case DataHelper.CommonBonus.DefenceMelee:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[23]);
            }
            case DataHelper.CommonBonus.DefenceRange:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[24]);
            }
            case DataHelper.CommonBonus.DefenceCavalry:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[27]);
            }
            case DataHelper.CommonBonus.DefenceKiller:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[25]);
            }
            case DataHelper.CommonBonus.DefenceSiege:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[26]);
            }
            case DataHelper.CommonBonus.DefenceSpy:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[31]);
            }
            case DataHelper.CommonBonus.DefenceOnAttack:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[164]);
            }
            case DataHelper.CommonBonus.DefenceOnDefense:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[161]);
            }
            case DataHelper.CommonBonus.HealthAll:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[32]);
            }
            // Health by unit class switches to Forge_Dialog slots 29 to 33 in the order 29, 30,
            // 33, 31, 32; these are the same slots GetHeroBonusTranslation reads for several
            // Forge-based hero skills.
            case DataHelper.CommonBonus.HealthMelee:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[29]);
            }
            case DataHelper.CommonBonus.HealthRange:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[30]);
            }
            case DataHelper.CommonBonus.HealthCavalry:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[33]);
            }
            case DataHelper.CommonBonus.HealthKiller:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[31]);
            }
            case DataHelper.CommonBonus.HealthSiege:
            {
                return ((string) Language.Forge_Dialog.BonusesOfMaterialsForCraft[32]);
            }
            // HealthSpy is the only case that reads a single named string rather than a table
            // slot, so it needs no cast.
            case DataHelper.CommonBonus.HealthSpy:
            {
                return Language.ReportsMoreDetailed_Dialogs.ScoutHealth;
            }
            case DataHelper.CommonBonus.HealthOnAttack:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[165]);
            }
            case DataHelper.CommonBonus.HealthOnDefense:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[162]);
            }
            // March speed, march load and training read BonusesList 17, 16 and 15, counting down
            // in case order.
            case DataHelper.CommonBonus.MarchSpeed:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[17]);
            }
            case DataHelper.CommonBonus.MarchLoad:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[16]);
            }
            case DataHelper.CommonBonus.Train:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[15]);
            }
            case DataHelper.CommonBonus.MarchUnitsQuantity:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[34]);
            }
            // AssaultCapacity takes 166, the slot just after the 160 to 165 block.
            case DataHelper.CommonBonus.AssaultCapacity:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[166]);
            }
            // The three enemy-decrease bonuses use HeroMilitaryBonusList slots 14 to 16. These are
            // shared with HeroDefenceAssaultArtilleryCatHave, HeroAttackAssaultArtilleryCatHave
            // and HeroHealthAssaultArtilleryCatHave.
            case DataHelper.CommonBonus.EnemyDefenceDecr:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[14]);
            }
            case DataHelper.CommonBonus.EnemyAttackDecr:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[15]);
            }
            case DataHelper.CommonBonus.EnemyHealthDecr:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.HeroMilitaryBonusList[16]);
            }
            // From here the BonusesList slots rise from 114 to 131, and no case reads 119, 121 or
            // 127 to 129.
            case DataHelper.CommonBonus.RestoreSpellPower:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[114]);
            }
            case DataHelper.CommonBonus.HeroMarchSpeed:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[115]);
            }
            case DataHelper.CommonBonus.HeroCriticalDamage:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[116]);
            }
            case DataHelper.CommonBonus.SpellPowerCost:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[117]);
            }
            case DataHelper.CommonBonus.AttackSeriesCount:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[118]);
            }
            case DataHelper.CommonBonus.AttackIncreaseMonstr:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[120]);
            }
            case DataHelper.CommonBonus.MarchQuantity2:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[122]);
            }
            case DataHelper.CommonBonus.MaximumSpellPower:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[123]);
            }
            case DataHelper.CommonBonus.Train3:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[124]);
            }
            case DataHelper.CommonBonus.MonstrDefenceDecrease:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[125]);
            }
            case DataHelper.CommonBonus.LazaretRecoverSpeedup:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[126]);
            }
            case DataHelper.CommonBonus.DefenceUnits2:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[130]);
            }
            case DataHelper.CommonBonus.AttackUnits:
            {
                return ((string) Language.ReportsMoreDetailed_Dialogs.BonusesList[131]);
            }
            // Hero-prefixed bonuses read Hero_Skills.Name slots 41 to 46 in case order.
            case DataHelper.CommonBonus.HeroMonstrDefenceDecrease:
            {
                return ((string) Language.Hero_Skills.Name[41]);
            }
            case DataHelper.CommonBonus.HeroRestoreSpellPower:
            {
                return ((string) Language.Hero_Skills.Name[42]);
            }
            case DataHelper.CommonBonus.HeroConsumptionSpellPower:
            {
                return ((string) Language.Hero_Skills.Name[43]);
            }
            case DataHelper.CommonBonus.HeroAttackIncreaseMonstr:
            {
                return ((string) Language.Hero_Skills.Name[44]);
            }
            case DataHelper.CommonBonus.HeroMaximumSpellPower:
            {
                return ((string) Language.Hero_Skills.Name[45]);
            }
            case DataHelper.CommonBonus.HeroAttackSeriesCount:
            {
                return ((string) Language.Hero_Skills.Name[46]);
            }
        }
        // Bonuses with no case return an empty string.
        return string.Empty;
    }
}
