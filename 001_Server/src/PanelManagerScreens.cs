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

    /// <summary>
    /// The kingdoms' battle: the panel shows the battle going on as the one opened and as its
    /// rating.
    /// </summary>
    public static void OpenKingdomsCompetition()
    {
        Data.User user = CoreBase.Game.User;
        user.CompetitionOpened = user.CompetitionRating = CoreBase.Game.CompetitionsManager.KingdomBattleCompetition;
        Instance.OpenPanel(IoCSetup.ResolveType<KingdomsCompetitionPanel>(), new PanelData());
    }

    /// <summary>
    /// The bonus of a daily competition; the dialog closes when the competition ends.
    /// </summary>
    public static void OpenDailyQuestBonus(Data.CompetitionData competition)
    {
        PanelData data = new PanelData();
        data.Set("competition", competition);
        Instance.OpenPanel(IoCSetup.ResolveType<DailyQuestBonusDialog>(), data);
    }

    /// <summary>
    /// The language choice of the settings.
    /// </summary>
    public static void OpenLanguages()
    {
        Instance.OpenPanel(IoCSetup.ResolveType<LanguagePanel>(), new PanelData());
    }
}
