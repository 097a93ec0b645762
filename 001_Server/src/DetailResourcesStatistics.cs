/*
 * Builds the statistics screen for one resource, chosen by the inherited Type. FillStatistics
 * fills four blocks in order: a common block with hourly gain, stock, and the matching production
 * and storage buildings; a bonuses block with each active boost, title, VIP, hero skill, research
 * and item bonus; a per-building production block; and, for food only, a per-unit upkeep block.
 * Concrete subclasses draw the tiles through the abstract Create* hooks. Two events drive refresh:
 * a city resource event only sets a flag, and the next ResourcesChanged event rebuilds the screen
 * if that flag is set.
 */
using System;
using System.Collections.Generic;
using Data;
using static Language;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Subscribes to two manager events in CreateControls and removes them in Clean, so Clean has to
/// run before the instance is dropped, or the managers keep references to it.
/// </summary>
public abstract class DetailResourcesStatistics : DetailStatistics
{
    /// <summary>
    /// Set by CityResourceChangedHandler and cleared by ResourcesChanged, so a general resources
    /// event rebuilds the screen only when a city resource event arrived first.
    /// </summary>
    private bool _cytyResourceChanged;

    /// <summary>
    /// Called from the common block with the building type mapped from Type, and only when
    /// DataHelper finds a building of that type; a line separator follows it.
    /// </summary>
    protected abstract void CreateBuildingItem (StatisticGroupType groupType, DictionaryInfo.BuildingType buildingType);

    /// <summary>
    /// Called only when DataHelper finds a Storage building; it is the last row of the common block
    /// and has no line separator after it.
    /// </summary>
    protected abstract void CreateStorageItem (StatisticGroupType groupType);

    /// <summary>
    /// Header tile of the buildings block, drawn before any per-building row, even when no building
    /// matches Type.
    /// </summary>
    protected abstract void CreateResourceBuildingTile (StatisticGroupType groupType);

    /// <summary>
    /// gain arrives as a whole hourly figure: the building bonus multiplied by 3600 and rounded.
    /// </summary>
    protected abstract void CreateSecondaryBuildingTile (StatisticGroupType groupType, DictionaryInfo.Building building, BuildingData buildingData, float gain);

    /// <summary>
    /// Header tile of the units block, which FillStatistics builds only for food.
    /// </summary>
    protected abstract void CreateUnitBuildingTile (StatisticGroupType groupType);

    /// <summary>
    /// unitsUpkeep is the rounded hourly food upkeep of all count units after the capped reduction
    /// from GetUnitCunsumptionReduceValue.
    /// </summary>
    protected abstract void CreateSecondaryUnitTile (StatisticGroupType groupType, DictionaryInfo.Unit unit, int unitsUpkeep, int count);

    protected DetailResourcesStatistics ()
    {
    }

    protected override void CreateControls ()
    {
        base.CreateControls();

        // The two subscriptions work as a pair: the city event arms the flag and this manager
        // event performs the rebuild.
        CoreBase.Game.CityManager.ResourcesChanged += ResourcesChanged;
        CoreBase.Server.City.CityResourceChanged += CityResourceChangedHandler;
    }

    public override void Clean ()
    {
        // Removes the same two handlers added in CreateControls before the base cleanup runs.
        CoreBase.Game.CityManager.ResourcesChanged -= ResourcesChanged;
        CoreBase.Server.City.CityResourceChanged -= CityResourceChangedHandler;

        base.Clean();
    }

    private void CityResourceChangedHandler (CityResourceEventData v)
    {
        // Only marks the data as stale, so several city events before the next ResourcesChanged
        // lead to a single rebuild.
        _cytyResourceChanged = true;
    }

    private void ResourcesChanged ()
    {
        if (!_cytyResourceChanged)
        {
            return;
        }

        // Cleared before rebuilding, so each later rebuild needs a fresh city resource event.
        _cytyResourceChanged = false;

        FillStatistics();
    }

    /// <summary>
    /// The blocks are built in the order they appear on screen. CheckVisibility and _scroll.Update
    /// run only after every block has been filled.
    /// </summary>
    protected override void FillStatistics ()
    {
        base.FillStatistics();

        FillCommonStatistics(StatisticGroupType.ResourcesCommon);
        FillBoostStatistics(StatisticGroupType.ResourcesBoosts);
        FillBuildingsStatistics(StatisticGroupType.ResourcesBuildings);

        if (Type == StatisticsItemType.Food)
        {
            FillUnitsStatistics(StatisticGroupType.ResourcesUnits);
        }

        CheckVisibility();

        _scroll.Update();
    }

    private void FillCommonStatistics (StatisticGroupType groupType)
    {
        CreateSeparatorTile(groupType, Language.Stronghold_Dialog.Common);

        // Reads the current city's resource mapped from Type; a Type outside the five resources
        // falls back to Gold in GetResourceType.
        int gain = CoreBase.Game.User.CurrentCity.Resources[GetResourceType(Type)].GainHour;

        if (Type == StatisticsItemType.Food)
        {
            int unitsGain = CoreBase.Game.User.CurrentCity.Resources[GetResourceType(Type)].UnitsGainHour;

            // Sum of the two hourly figures. For example, gain 500 and UnitsGainHour 120 give 620
            // in the first row, 500 in the second and "-120" in the consumption row.
            double realResult = System.Math.Round((double)gain + unitsGain);

            // The negative flag styles the row only when the sum is below zero.
            CreateItemTile(groupType, Language.Stronghold_Statistics_AnyResourse_Screen.ProductionPerHour, Helper.FormatNumberWithSeparator(realResult, 0, ","), negative: realResult < 0);

            CreateLineSeparator(groupType);

            CreateItemTile(groupType, Language.Stronghold_Statistics_AnyResourse_Screen.ProductionPerHourIncludingConsumption, Helper.FormatNumberWithSeparator(gain, 0, ","), negative: gain < 0);
            CreateLineSeparator(groupType);

            // Zero shows as plain "0" with no negative style. Any other value gets a leading minus
            // and the negative style.
            CreateItemTile(groupType, Language.Stronghold_Statistics_AnyResourse_Screen.ConsumptionOfFoodByArmy, unitsGain == 0 ? "0" : "-" + Helper.FormatNumberWithSeparator(unitsGain, 0, ","), negative: unitsGain != 0);
            CreateLineSeparator(groupType);
        }
        else
        {
            // Non-food resources show only the hourly gain, with no negative flag whatever its
            // sign.
            CreateItemTile(groupType, Language.Stronghold_Statistics_AnyResourse_Screen.ProductionPerHourStatistics, Helper.FormatNumberWithSeparator(gain, 0, ","));
            CreateLineSeparator(groupType);
        }

        // Stock is floored before formatting, so 1234.9 is shown as 1234 with separators and no
        // decimals.
        CreateItemTile(groupType, Language.Stronghold_Statistics_AnyResourse_Screen.InStock, Helper.FormatNumberWithSeparator(System.Math.Floor(CoreBase.Game.User.CurrentCity.Resources[GetResourceType(Type)].Value), 0, ","));
        CreateLineSeparator(groupType);

        var buildingType = GetBuildingTypeResources(Type);

        // The lookup uses the building type mapped from Type; an unmapped Type searches for
        // Undefined.
        if (DataHelper.GetBuildingByType(buildingType) != null)
        {
            CreateBuildingItem(groupType, buildingType);
            CreateLineSeparator(groupType);
        }

        if (DataHelper.GetBuildingByType(DictionaryInfo.BuildingType.Storage) != null)
        {
            CreateStorageItem(groupType);
        }

        // Closes the common block with group spacing, as every block does.
        CreateGroupSpacing(groupType);
    }

    /// <summary>
    /// A row is added only when its bonus is positive. The same separator flag is passed by ref to
    /// DrawSeparatorLine before every row, so its state carries from row to row across the whole
    /// block.
    /// </summary>
    private void FillBoostStatistics (StatisticGroupType groupType)
    {
        CreateSeparatorTile(groupType, Language.Stronghold_Statistics_AnyResourse_Screen.Bonuses);

        bool separator = false;

        // Food gets this dedicated FoodBonus row in addition to the per-resource production boost
        // checked next.
        var boostType = BoostType.FoodBonus;

        if (Type == StatisticsItemType.Food && DataHelper.GetBoostBonus(boostType) > 0)
        {
            DrawSeparatorLine(groupType, ref separator);

            // Both the percentage and the item name come from the user's boost entry for this
            // type.
            int value = CoreBase.Game.User.Boosts[boostType].Value;

            CreateItemTile(groupType, string.Format(Language.Stronghold_Statistics_Miscellaneous_Screen.BoostStatistics,
                                             Language.Items.Name[CoreBase.Game.User.Boosts[boostType].BoostItemId]),
                           "+" + Helper.FormatNumberWithSeparator(value, Helper.GetDecimal(value), ",") + "%"
            );
        }

        // Per-resource production boost; an unmapped Type yields NONE.
        boostType = GetBoostType(Type);

        if (DataHelper.GetBoostBonus(boostType) > 0)
        {
            DrawSeparatorLine(groupType, ref separator);

            int value = CoreBase.Game.User.Boosts[boostType].Value;

            CreateItemTile(groupType, string.Format(Language.Stronghold_Statistics_Miscellaneous_Screen.BoostStatistics,
                                             Language.Items.Name[CoreBase.Game.User.Boosts[boostType].BoostItemId]),
                           "+" + Helper.FormatNumberWithSeparator(value, Helper.GetDecimal(value), ",") + "%"
            );
        }

        // ResourceBonus is checked for every resource type, not only for one.
        boostType = BoostType.ResourceBonus;

        if (DataHelper.GetBoostBonus(boostType) > 0)
        {
            DrawSeparatorLine(groupType, ref separator);

            int value = CoreBase.Game.User.Boosts[boostType].Value;

            CreateItemTile(groupType, string.Format(Language.Stronghold_Statistics_Miscellaneous_Screen.BoostStatistics,
                                             Language.Items.Name[CoreBase.Game.User.Boosts[boostType].BoostItemId]),
                           "+" + Helper.FormatNumberWithSeparator(value, Helper.GetDecimal(value), ",") + "%"
            );
        }

        // Of the city skin's boosts, only BuildingCapacity is listed. Its value is a double and
        // its label is taken from BoostsName by the boost key.
        if (CoreBase.Game.User.CurrentCity.BoostSkin != null)
        {
            foreach (var boost in CoreBase.Game.User.CurrentCity.BoostSkin.Skin.Boosts)
            {
                if (boost.Key == (int) BoostType.BuildingCapacity)
                {
                    DrawSeparatorLine(groupType, ref separator);

                    double value = boost.Value;

                    CreateItemTile(groupType, string.Format(
                        Language.Stronghold_Statistics_Miscellaneous_Screen.BoostStatistics,
                        Language.Boosts.BoostsName[boost.Key]),
                        "+" + Helper.FormatNumberWithSeparator(value, Helper.GetDecimal((float)value), ",") + "%"
                    );
                }
            }
        }

        // message becomes the title text when a dignity is assigned, and that text then labels
        // every row of the next group. Without a dignity, the first of these rows picks a boost
        // name, and later rows reuse it because message is no longer empty. For example, with no
        // dignity and both AllianceResourcesBonus and FoodHeroSigns active, both rows are labelled
        // with the ResourceBonus name.
        string message = string.Empty;

        if (CoreBase.Game.User.AssignedDignity != null)
        {
            message = string.Format(Language.Stronghold_Statistics_Miscellaneous_Screen.TitleStatistics, Language.PlaceOfPower_Title_Dialog.Titles_Name[(int)CoreBase.Game.User.AssignedDignity.DignityId]);
        }

        var vipBoostType = BoostType.AllResourcesBonus;

        if (DataHelper.GetBoostBonus(vipBoostType) > 0)
        {
            DrawSeparatorLine(groupType, ref separator);

            int value = CoreBase.Game.User.Boosts[vipBoostType].Value;

            if (message == string.Empty)
            {
                message = Boosts.BoostsName[(int)BoostType.ResourceBonus];
            }

            CreateItemTile(groupType, message,
                           "+" + Helper.FormatNumberWithSeparator(value, Helper.GetDecimal(value), ",") + "%"
            );
        }

        // This row and the two hero-sign rows have no "+" prefix and pass true as the negative
        // flag.
        vipBoostType = BoostType.HerosBonusCrits;

        if (DataHelper.GetBoostBonus(vipBoostType) > 0)
        {
            DrawSeparatorLine(groupType, ref separator);

            int value = CoreBase.Game.User.Boosts[vipBoostType].Value;

            if (message == string.Empty)
            {
                message = Boosts.BoostsName[(int)BoostType.ResourceBonus];
            }

            CreateItemTile(groupType, message,
                           Helper.FormatNumberWithSeparator(value, Helper.GetDecimal(value), ",") + "%",
                           true
            );
        }

        vipBoostType = BoostType.FoodHeroSigns;

        if (Type == StatisticsItemType.Food && DataHelper.GetBoostBonus(vipBoostType) > 0)
        {
            DrawSeparatorLine(groupType, ref separator);

            int value = CoreBase.Game.User.Boosts[vipBoostType].Value;

            if (message == string.Empty)
            {
                message = Boosts.BoostsName[(int)BoostType.FoodProduction];
            }

            CreateItemTile(groupType, message,
                           Helper.FormatNumberWithSeparator(value, Helper.GetDecimal(value), ",") + "%",
                           true
            );
        }

        // This silver row appends "[-]" after the percent sign and passes false as the negative
        // flag.
        vipBoostType = BoostType.SilverIncomeBonusFrendelag;

        if (Type == StatisticsItemType.Silver && DataHelper.GetBoostBonus(vipBoostType) > 0)
        {
            DrawSeparatorLine(groupType, ref separator);

            int value = CoreBase.Game.User.Boosts[vipBoostType].Value;

            if (message == string.Empty)
            {
                message = Boosts.BoostsName[(int)BoostType.SilverProduction];
            }

            CreateItemTile(groupType, message,
                           "+" + Helper.FormatNumberWithSeparator(value, Helper.GetDecimal(value), ",") + "%[-]",
                           false
            );
        }

        vipBoostType = BoostType.SilverHeroSigns;

        if (Type == StatisticsItemType.Silver && DataHelper.GetBoostBonus(vipBoostType) > 0)
        {
            DrawSeparatorLine(groupType, ref separator);

            int value = CoreBase.Game.User.Boosts[vipBoostType].Value;

            if (message == string.Empty)
            {
                message = Boosts.BoostsName[(int)BoostType.SilverProduction];
            }

            CreateItemTile(groupType, message,
                           Helper.FormatNumberWithSeparator(value, Helper.GetDecimal(value), ",") + "%",
                           true
            );
        }

        // VIP rows need an active status, non-null VipStatusData with a positive Id, and a mapped
        // type. The separator is drawn before the value is checked, so it is drawn even when no
        // row follows.
        BoostType vipType = GetBoostTypeVip(Type);

        if (CoreBase.Game.User.VipStatus == VipStatusType.Active && CoreBase.Game.User.VipStatusData != null && CoreBase.Game.User.VipStatusData.Id > 0 && vipType != BoostType.NONE)

        {
            DrawSeparatorLine(groupType, ref separator);

            // Printed as is through string interpolation, not through the number formatter.
            float value = DataHelper.GetBoostBonus(vipType);

            if (value > 0)
            {
                CreateItemTile(groupType, string.Format(Language.Stronghold_Statistics_Miscellaneous_Screen.VIPStatistics, Language.Vip_Bonuses_Screen.BonusList[(int)vipType]), $"+{value}%");
            }

            // Food also lists the VIP army upkeep reduction, with a minus sign.
            if (Type == StatisticsItemType.Food)
            {
                DrawSeparatorLine(groupType, ref separator);

                value = DataHelper.GetBoostBonus(BoostType.UpkeepArmyReducingPercent);

                if (value > 0)
                {
                    CreateItemTile(groupType, string.Format(Language.Stronghold_Statistics_Miscellaneous_Screen.VIPStatistics, Language.Vip_Bonuses_Screen.BonusList[(int)BoostType.UpkeepArmyReducingPercent]), $"-{value}%");
                }
            }
        }

        // Rows appear only when the combined hero bonus for this type is positive; then there is
        // one row per entry in the skills list.
        HeroSkillsType heroType = GetHeroSkillsType(Type);

        if (DataHelper.GetHeroBonusValue(heroType) > 0)
        {
            var skillsDict = DataHelper.GetHeroSkillsBonusListByType(heroType);

            if (skillsDict != null)
            {
                foreach (var el in skillsDict)
                {
                    DrawSeparatorLine(groupType, ref separator);

                    CreateItemTile(groupType, string.Format(Language.Stronghold_Statistics_Miscellaneous_Screen.HeroSkillsStatistics, Language.Hero_Skills.Name[el.Key]), "+" + Helper.FormatNumberWithSeparator(el.Value, Helper.GetDecimal(el.Value), ",") + "%");
                }
            }
        }

        // Food upkeep skill rows are listed from the list alone, without the combined-value check
        // used above, each with a minus sign.
        if (Type == StatisticsItemType.Food)
        {
            var foodSkillsDict = DataHelper.GetHeroSkillsBonusListByType(HeroSkillsType.SkillUnitUpkeepFood);

            if (foodSkillsDict != null)
            {
                foreach (var el in foodSkillsDict)
                {
                    DrawSeparatorLine(groupType, ref separator);

                    CreateItemTile(groupType, string.Format(Language.Stronghold_Statistics_Miscellaneous_Screen.HeroSkillsStatistics, Language.Hero_Skills.Name[el.Key]), "-" + Helper.FormatNumberWithSeparator(el.Value, Helper.GetDecimal(el.Value), ",") + "%");
                }
            }
        }

        // GetResearchType has no Silver case, so Silver maps to Invalid.
        ResearchType researchType = GetResearchType(Type);

        if (DataHelper.GetUserResearchValue(researchType) > 0)
        {
            DrawSeparatorLine(groupType, ref separator);

            float value = DataHelper.GetUserResearchValue(researchType);

            CreateItemTile(groupType, string.Format(Language.Stronghold_Statistics_Miscellaneous_Screen.KnowledgeStatistics, Language.Researches.Name[(int)researchType]), "+" + Helper.FormatNumberWithSeparator(value, Helper.GetDecimal(value), ",") + "%");
        }

        // The upkeep research row is checked only for food.
        researchType = ResearchType.FoodUpkeepBonus;

        if (Type == StatisticsItemType.Food && DataHelper.GetUserResearchValue(researchType) > 0)
        {
            DrawSeparatorLine(groupType, ref separator);

            float value = DataHelper.GetUserResearchValue(researchType);

            CreateItemTile(groupType, string.Format(Language.Stronghold_Statistics_Miscellaneous_Screen.KnowledgeStatistics, Language.Researches.Name[(int)researchType]), "+" + Helper.FormatNumberWithSeparator(value, Helper.GetDecimal(value), ",") + "%");
        }

        // Item bonus from armor; Silver maps to GoldProductionBonus.
        CharacterType charType = GetCharacterType(Type);

        if (DataHelper.GetArmorBonus(charType) > 0)
        {
            DrawSeparatorLine(groupType, ref separator);

            float value = DataHelper.GetArmorBonus(charType);

            CreateItemTile(groupType, string.Format(Language.Stronghold_Statistics_Miscellaneous_Screen.ItemStatistics, Language.Forge_Dialog.BonusesOfMaterialsForCraft[(int)charType]), "+" + Helper.FormatNumberWithSeparator(value, Helper.GetDecimal(value), ",") + "%");
        }

        CreateGroupSpacing(groupType);
    }

    /// <summary>
    /// Walks every building in the current city and keeps only those whose type matches Type.
    /// Silver matches Manor buildings.
    /// </summary>
    private void FillBuildingsStatistics (StatisticGroupType groupType)
    {
        CreateSeparatorTile(groupType, Language.Stronghold_Statistics_AnyResourse_Screen.Constructions);

        CreateResourceBuildingTile(groupType);

        bool separator = false;

        foreach (var el in CoreBase.Game.User.CurrentCity.Buildings)
        {
            var building = el.Value.Building;

            if (building.Type != GetBuildingTypeResources(Type))
            {
                continue;
            }

            float gain = DataHelper.GetBuildingBonus(el.Value, GetBuildingBonusType(Type));

            // The bonus is scaled by 3600 and rounded; for example, 0.25 becomes 900.
            gain = Mathf.RoundToInt(gain * 3600);

            DrawSeparatorLine(groupType, ref separator);

            CreateSecondaryBuildingTile(groupType, building, el.Value, gain);
        }

        CreateGroupSpacing(groupType);
    }

    /// <summary>
    /// Walks every unit in the dictionary and skips units with no count in the current city, so the
    /// header is drawn even when no unit rows follow.
    /// </summary>
    private void FillUnitsStatistics (StatisticGroupType groupType)
    {
        CreateSeparatorTile(groupType, Language.Stronghold_Statistics_AnyResourse_Screen.FoodConsumption);

        CreateUnitBuildingTile(groupType);

        bool separator = false;

        foreach (var unitPair in CoreBase.Game.Dictionary.Units)
        {
            int unitCount = DataHelper.GetAllUnitsCount(unitPair.Value.Id, CoreBase.Game.User.CurrentCityId);

            if (unitCount == 0)
            {
                continue;
            }

            DrawSeparatorLine(groupType, ref separator);

            // Computed inside the loop, but it is the same for every unit.
            float upkeepReduceValue = GetUnitCunsumptionReduceValue();

            // For example, 50 units with upkeep 0.01 and a 0.2 reduction give 50 × 0.01 × 0.8 ×
            // 3600 = 1440.
            int unitsUpkeep = Mathf.RoundToInt(unitCount * unitPair.Value.Upkeep * (1 - upkeepReduceValue) * 3600);

            CreateSecondaryUnitTile(groupType, unitPair.Value, unitsUpkeep, unitCount);
        }

        CreateGroupSpacing(groupType);
    }

    /// <summary>
    /// Adds the VIP upkeep boost and the hero upkeep skill, both given in percent, as fractions.
    /// The sum is capped at 1 so upkeep cannot drop below zero. For example, 30 and 15 give 0.45,
    /// while 80 and 40 give 1.2, which is capped to 1.
    /// </summary>
    private float GetUnitCunsumptionReduceValue ()
    {
        float value = 0f;

        value += DataHelper.GetBoostBonus(BoostType.UpkeepArmyReducingPercent) * 0.01f;
        value += DataHelper.GetHeroBonusValue(HeroSkillsType.SkillUnitUpkeepFood) * 0.01f;
        value = Mathf.Min(value, 1f);

        return (value);
    }

    /// <summary>
    /// Maps the statistics type to its production building. Silver maps to Manor; any other type
    /// maps to Undefined.
    /// </summary>
    protected static DictionaryInfo.BuildingType GetBuildingTypeResources (StatisticsItemType type)
    {
        switch (type)
        {
            case StatisticsItemType.Food:
                return DictionaryInfo.BuildingType.Food;

            case StatisticsItemType.Wood:
                return DictionaryInfo.BuildingType.Wood;

            case StatisticsItemType.Stone:
                return DictionaryInfo.BuildingType.Stone;

            case StatisticsItemType.Silver:
                return DictionaryInfo.BuildingType.Manor;

            case StatisticsItemType.Metal:
                return DictionaryInfo.BuildingType.Metal;

            default:
                return DictionaryInfo.BuildingType.Undefined;
        }
    }

    /// <summary>
    /// Keyed by building type, not by statistics type. Manor maps to SilverCapacity.
    /// </summary>
    protected static DictionaryInfo.BuildingBonusType GetBuildingBonusTypeCapacity (DictionaryInfo.BuildingType type)
    {
        switch (type)
        {
            case DictionaryInfo.BuildingType.Food:
                return DictionaryInfo.BuildingBonusType.FoodCapacity;

            case DictionaryInfo.BuildingType.Metal:
                return DictionaryInfo.BuildingBonusType.MetalCapacity;

            case DictionaryInfo.BuildingType.Stone:
                return DictionaryInfo.BuildingBonusType.StoneCapacity;

            case DictionaryInfo.BuildingType.Wood:
                return DictionaryInfo.BuildingBonusType.WoodCapacity;

            case DictionaryInfo.BuildingType.Manor:
                return DictionaryInfo.BuildingBonusType.SilverCapacity;

            default:
                return DictionaryInfo.BuildingBonusType.Unknown;
        }
    }

    /// <summary>
    /// Same five resources as the other mappings, giving the resource-capacity bonus kinds, or
    /// Unknown for any other type.
    /// </summary>
    protected static DictionaryInfo.BuildingBonusType GetBuildingBonusTypeResourceCapacity (StatisticsItemType type)
    {
        switch (type)
        {
            case StatisticsItemType.Food:
                return DictionaryInfo.BuildingBonusType.ResourceCapacityFood;

            case StatisticsItemType.Metal:
                return DictionaryInfo.BuildingBonusType.ResourceCapacityMetal;

            case StatisticsItemType.Stone:
                return DictionaryInfo.BuildingBonusType.ResourceCapacityStone;

            case StatisticsItemType.Wood:
                return DictionaryInfo.BuildingBonusType.ResourceCapacityWood;

            case StatisticsItemType.Silver:
                return DictionaryInfo.BuildingBonusType.ResourceCapacitySilver;

            default:
                return DictionaryInfo.BuildingBonusType.Unknown;
        }
    }

    /// <summary>
    /// Gives the hourly production bonus kind that FillBuildingsStatistics reads for each matching
    /// building.
    /// </summary>
    private static DictionaryInfo.BuildingBonusType GetBuildingBonusType (StatisticsItemType type)
    {
        switch (type)
        {
            case StatisticsItemType.Food:
                return DictionaryInfo.BuildingBonusType.FoodProductionHour;

            case StatisticsItemType.Wood:
                return DictionaryInfo.BuildingBonusType.WoodProductionHour;

            case StatisticsItemType.Stone:
                return DictionaryInfo.BuildingBonusType.StoneProductionHour;

            case StatisticsItemType.Metal:
                return DictionaryInfo.BuildingBonusType.MetalProductionHour;

            case StatisticsItemType.Silver:
                return DictionaryInfo.BuildingBonusType.SilverProductionHour;

            default:
                return DictionaryInfo.BuildingBonusType.Unknown;
        }
    }

    /// <summary>
    /// The default is Gold, not an invalid value, so an unmapped Type reads the Gold resource.
    /// </summary>
    private static ResourceType GetResourceType (StatisticsItemType type)
    {
        switch (type)
        {
            case StatisticsItemType.Food:
                return ResourceType.Food;

            case StatisticsItemType.Metal:
                return ResourceType.Metal;

            case StatisticsItemType.Stone:
                return ResourceType.Stone;

            case StatisticsItemType.Wood:
                return ResourceType.Wood;

            case StatisticsItemType.Silver:
                return ResourceType.Silver;

            default:
                return ResourceType.Gold;
        }
    }

    private static BoostType GetBoostType (StatisticsItemType type)
    {
        switch (type)
        {
            case StatisticsItemType.Food:
                return BoostType.FoodProduction;

            case StatisticsItemType.Wood:
                return BoostType.WoodProduction;

            case StatisticsItemType.Stone:
                return BoostType.StoneProduction;

            case StatisticsItemType.Metal:
                return BoostType.MetalProduction;

            case StatisticsItemType.Silver:
                return BoostType.SilverProduction;

            default:
                return BoostType.NONE;
        }
    }

    /// <summary>
    /// Gives the VIP production boost; NONE makes the VIP rows skip entirely.
    /// </summary>
    private static BoostType GetBoostTypeVip (StatisticsItemType type)
    {
        switch (type)
        {
            case StatisticsItemType.Food:
                return BoostType.ProductionFoodPercent;
            case StatisticsItemType.Wood:
                return BoostType.ProductionWoodPercent;
            case StatisticsItemType.Stone:
                return BoostType.ProductionStonePercent;
            case StatisticsItemType.Metal:
                return BoostType.ProductionMetalPercent;
            case StatisticsItemType.Silver:
                return BoostType.ProductionSilverPercent;
            default:
                return BoostType.NONE;
        }
    }

    /// <summary>
    /// Silver maps to the gold production skill.
    /// </summary>
    private static HeroSkillsType GetHeroSkillsType (StatisticsItemType type)
    {
        switch (type)
        {
            case StatisticsItemType.Food:
                return HeroSkillsType.SkillProductionFood;
            case StatisticsItemType.Wood:
                return HeroSkillsType.SkillProductionWood;
            case StatisticsItemType.Stone:
                return HeroSkillsType.SkillProductionStone;
            case StatisticsItemType.Metal:
                return HeroSkillsType.SkillProductionMetal;
            case StatisticsItemType.Silver:
                return HeroSkillsType.SkillProductionGold;
            default:
                return HeroSkillsType.undefined;
        }
    }

    /// <summary>
    /// Only four resources are mapped; Silver and any other type give Invalid.
    /// </summary>
    private static ResearchType GetResearchType (StatisticsItemType type)
    {
        switch (type)
        {
            case StatisticsItemType.Food:
                return ResearchType.FoodProductionBonus;
            case StatisticsItemType.Wood:
                return ResearchType.WoodProductionBonus;
            case StatisticsItemType.Stone:
                return ResearchType.StoneProductionBonus;
            case StatisticsItemType.Metal:
                return ResearchType.MetalProductionBonus;
            default:
                return ResearchType.Invalid;
        }
    }

    private static CharacterType GetCharacterType (StatisticsItemType type)
    {
        switch (type)
        {
            case StatisticsItemType.Food:
                return CharacterType.FoodProductionBonus;
            case StatisticsItemType.Silver:
                return CharacterType.GoldProductionBonus;
            case StatisticsItemType.Wood:
                return CharacterType.WoodProductionBonus;
            case StatisticsItemType.Stone:
                return CharacterType.StoneProductionBonus;
            case StatisticsItemType.Metal:
                return CharacterType.MetalProductionBonus;
            default:
                return CharacterType.Undefined;
        }
    }
}
