/*
 * Builds the statistics screen for one resource by filling in the hooks that
 * DetailResourcesStatistics calls: capacity and storage items, table headers, and building and
 * unit rows. ResourceName maps the five resource types to their localized names. The panel caption
 * uses it, and so does each row of the castle tab. CastleStatisticsContent puts a title and one
 * ResourceStatisticsTile per resource in a scroll. A tile's Click asks PanelManager to open the
 * statistics for its resource.
 */
using Braredex.Vikings.Server.API.Dictionary;
using Data;

/// <summary>
/// The statistics screen of one resource of the current city (PanelData "type"): the caption names
/// the resource; the building and unit groups are tables of name, level or count, and hourly
/// amount.
/// </summary>
public class ResourceStatisticsPanel : DetailResourcesStatistics
{
    protected override void CreateControls()
    {
        // The caption is set before the base class builds its groups.
        Caption = ResourceName(Type);
        base.CreateControls();
    }

    /// <summary>
    /// What the city's buildings of this type hold of the resource.
    /// </summary>
    protected override void CreateBuildingItem(StatisticGroupType groupType, DictionaryInfo.BuildingType buildingType)
    {
        // This sums the capacity bonus over the city's buildings of this type. It is formatted
        // with the same arguments as every other number on this screen.
        float capacity = DataHelper.GetBuildingBonusSum(buildingType, GetBuildingBonusTypeCapacity(buildingType), 0);
        CreateItemTile(groupType, Language.Stronghold_Statistics_AnyResourse_Screen.Capacity, Helper.FormatNumberWithSeparator(capacity, 0, ","));
    }

    /// <summary>
    /// What the storage keeps safe of the resource.
    /// </summary>
    protected override void CreateStorageItem(StatisticGroupType groupType)
    {
        BuildingData storage = DataHelper.GetBuildingByType(DictionaryInfo.BuildingType.Storage);
        // Uses the storage's capacity bonus for this resource type (Type), not a general capacity
        // figure.
        float capacity = DataHelper.GetBuildingBonus(storage, GetBuildingBonusTypeResourceCapacity(Type));
        CreateItemTile(groupType, Language.Buildings.Name[storage.Id], Helper.FormatNumberWithSeparator(capacity, 0, ","));
    }

    protected override void CreateResourceBuildingTile(StatisticGroupType groupType)
    {
        // The heading row of the building table passes false for isRow, while the data rows below
        // pass true.
        AddTable(groupType, Language.Stronghold_Statistics_AnyResourse_Screen.Building, Language.Stronghold_Statistics_AnyResourse_Screen.Level,
            Language.Stronghold_Statistics_AnyResourse_Screen.ProductionPerHour, false);
    }

    protected override void CreateSecondaryBuildingTile(StatisticGroupType groupType, DictionaryInfo.Building building, BuildingData buildingData, float gain)
    {
        // The level is shown as a plain number, and the production gain gets a leading "+".
        AddTable(groupType, Language.Buildings.Name[building.Id], buildingData.Level.ToString(), "+" + Helper.FormatNumberWithSeparator(gain, 0, ","), true);
    }

    protected override void CreateUnitBuildingTile(StatisticGroupType groupType)
    {
        AddTable(groupType, Language.Stronghold_Statistics_AnyResourse_Screen.TypeOfWarriors, Language.Stronghold_Statistics_AnyResourse_Screen.Number,
            Language.Stronghold_Statistics_AnyResourse_Screen.Consumption, false);
    }

    protected override void CreateSecondaryUnitTile(StatisticGroupType groupType, DictionaryInfo.Unit unit, int unitsUpkeep, int count)
    {
        // The localized name is used only when the unit id falls inside the localized name list;
        // otherwise the dictionary name is shown.
        string name = (int)unit.Id < Language.Units.Name.Count ? (string)Language.Units.Name[(int)unit.Id] : unit.Name;
        // Zero upkeep shows "0" instead of "-0". Any other upkeep gets a minus, so 40 shows as
        // "-40".
        AddTable(groupType, name, Helper.FormatNumberWithSeparator(count, 0, ","), unitsUpkeep == 0 ? "0" : "-" + Helper.FormatNumberWithSeparator(unitsUpkeep, 0, ","), true);
    }

    private void AddTable(StatisticGroupType groupType, string label, string middle, string value, bool isRow)
    {
        // The middle column goes last in Tile's arguments, after label, value and false.
        AddTile(groupType, new Tile(Tile.TableRowPrefab, label, value, false, middle), isRow);
    }

    /// <summary>
    /// Any type other than the five resources gives an empty name.
    /// </summary>
    public static string ResourceName(StatisticsItemType type)
    {
        switch (type)
        {
            case StatisticsItemType.Food:
                return Language.Common.Food;
            case StatisticsItemType.Wood:
                return Language.Common.Wood;
            case StatisticsItemType.Stone:
                return Language.Common.Stone;
            case StatisticsItemType.Metal:
                return Language.Common.Metal;
            case StatisticsItemType.Silver:
                return Language.Common.Silver;
            default:
                return string.Empty;
        }
    }
}

/// <summary>
/// The castle's statistics tab: the production of resources, one row for each resource.
/// </summary>
public class CastleStatisticsContent : DynamicControl
{
    public CastleStatisticsContent() : base(DynamicPanelsConstants.EmptyControlWithBackgroundPrefab)
    {
        // The tab stretches in both directions so the scroll inside can fill it.
        IsFlexibleWidth = IsFlexibleHeight = true;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Scroll scroll = AddChild(new Scroll());
        scroll.IsFlexibleWidth = scroll.IsFlexibleHeight = true;
        // The title tile comes first and has no value text.
        scroll.AddChild(new DetailStatistics.Tile(DetailStatistics.Tile.TitlePrefab, Language.Stronghold_Dialog.ProductionOfResources, null, false));
        // The five resources appear in this fixed order, the same set ResourceName knows.
        foreach (StatisticsItemType type in new[] { StatisticsItemType.Food, StatisticsItemType.Wood, StatisticsItemType.Stone, StatisticsItemType.Metal, StatisticsItemType.Silver })
        {
            scroll.AddChild(new ResourceStatisticsTile(type));
        }
    }
}

/// <summary>
/// A resource's row of the castle's statistics; Click opens the statistics of the resource.
/// </summary>
public class ResourceStatisticsTile : DetailStatistics.Tile
{
    private readonly StatisticsItemType _type;

    public ResourceStatisticsTile(StatisticsItemType type)
        : base(ItemPrefab, ResourceStatisticsPanel.ResourceName(type), null, false)
    {
        _type = type;
    }

    public void Click()
    {
        // Opens the statistics for the type stored when the tile was made.
        PanelManager.OpenResourceStatistics(_type);
    }
}
