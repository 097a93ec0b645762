/// <summary>
/// The openers of the game's screens that the start and the HUD reach.
/// </summary>
public partial class PanelManager
{
    /// <summary>
    /// The statistics of one resource of the current town.
    /// </summary>
    public static void OpenResourceStatistics(Braredex.Vikings.Server.API.Dictionary.StatisticsItemType type)
    {
        PanelData data = new PanelData();
        data.Set("type", type);
        Instance.OpenPanel(typeof(ResourceStatisticsPanel), data);
    }

    /// <summary>
    /// The building's screen at the given tab; subTab is kept in the data for the tab's content.
    /// </summary>
    public static void OpenBuildingPanel(Data.BuildingData building, int tab = 0, int subTab = 0, float position = -1f)
    {
        PanelData data = new PanelData();
        data.CityId = building.CityId;
        data.Set("building", building);
        data.Set("tab", tab);
        data.Set("subTab", subTab);
        Instance.OpenPanel(typeof(BuildingPanel), data, position);
    }

    /// <summary>
    /// An empty place of the town, which the city view opens when the player taps it: the
    /// buildings that can be built there.
    /// </summary>
    public static void OpenEmptyPlace(int cityId, int placementId)
    {
        Instance.OpenPanel(typeof(BuildingStorePanel), new PanelData { CityId = cityId, PlacementId = placementId });
    }
}
