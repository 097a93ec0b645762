using Braredex.Vikings.Server.API.Dictionary;
using Data;

/// <summary>
/// The openers of the barracks, embassy, speed-up, world and send-resources screens.
/// </summary>
public partial class PanelManager
{
    /// <summary>
    /// The unit page. showCount shows count (when not negative) instead of the town's; showTrain
    /// and showRemove add the training and dismiss blocks.
    /// </summary>
    public static void OpenUnitDetails(int cityId, UnitId unitId, bool isMyUnit, bool showCount = false, bool showTrain = false,
        bool showRemove = false, int count = -1)
    {
        PanelData data = new PanelData { CityId = cityId, City = CoreBase.Game.User.GetCity(cityId) };
        data.Set("unitId", unitId);
        data.Set("isMyUnit", isMyUnit);
        data.Set("showCount", showCount && count >= 0);
        data.Set("showTrain", isMyUnit && showTrain);
        data.Set("showRemove", isMyUnit && showRemove);
        data.Set("count", count);
        Instance.OpenPanel(IoCSetup.ResolveType<UnitPanel>(), data);
    }

    /// <summary>
    /// One reinforcement standing in the town of the open screen (else the current town).
    /// </summary>
    public static void OpenEmbassyReinforceDetails(ReinforceData reinforce, bool canSendBack, bool isWonder, bool showArmy)
    {
        PanelData current = Instance.ActivePanel != null ? Instance.ActivePanel.Data : null;
        PanelData data = new PanelData { CityId = current != null && current.CityId != 0 ? current.CityId : CoreBase.Game.User.CurrentCityId };
        data.Set("reinforce", reinforce);
        data.Set("canSendBack", canSendBack);
        data.Set("isWonder", isWonder);
        data.Set("showArmy", showArmy);
        Instance.OpenPanel(IoCSetup.ResolveType<EmbassyReinforceDetailsPanel>(), data);
    }

    /// <summary>
    /// The town already trains units: speed them up, or close.
    /// </summary>
    public static void OpenBarrackIsTrainingDialog(int cityId, string queueKey, UnitId unitId, int count)
    {
        OpenAlertDialog(Language.Units_Dialog.UnitsTrainingInProgress,
            Helper.FormatNumberWithSeparator(count) + " " + Language.Units.Name[(int)unitId] + "\n" +
            Language.Message.AtThisMomentThereAreAlreadyRunningProcessesYouCanPerformAnotherActionForGoldOrSpeedUpCurrentProcess,
            () =>
            {
                Back();
                ShowUnitTrainingSpeedup(cityId, queueKey);
            },
            Language.Common.SpeedUp, Back, Language.Common.Close);
    }

    public static void OpenSendResourcePanel(AllianceMemberData member, int cityId)
    {
        PanelData data = new PanelData { CityId = cityId };
        data.Set("user", member);
        Instance.OpenPanel(IoCSetup.ResolveType<UnityEngine.SendResourcesPanel>(), data);
    }

    public static void ShowBuildingSpeedup(int cityId, string queueKey, bool isDestroy)
    {
        PanelData data = new PanelData { CityId = cityId, QueueKey = queueKey };
        data.Set("isDestroy", isDestroy);
        Instance.OpenPanel(IoCSetup.ResolveType<BuildingSpeedupPanel>(), data);
    }

    public static void ShowUnitTrainingSpeedup(int cityId, string queueKey)
    {
        Instance.OpenPanel(IoCSetup.ResolveType<UnitTrainingSpeedupPanel>(), new PanelData { CityId = cityId, QueueKey = queueKey });
    }

    public static void ShowMarchSpeedup(int cityId, string queueKey)
    {
        Instance.OpenPanel(IoCSetup.ResolveType<MarchSpeedupPanel>(), new PanelData { CityId = cityId, QueueKey = queueKey });
    }

    public static void ShowKingdomLocationDialog(KingdomInfo kingdom)
    {
        PanelData data = new PanelData();
        data.Set("kingdom", kingdom);
        Instance.OpenPanel(IoCSetup.ResolveType<KingdomLocationDialog>(), data);
    }

    /// <summary>
    /// The place of power of the kingdom; showTitles opens the titles its king gives.
    /// </summary>
    public static void ShowWorldWonderPanel(WorldLocationData wonder, int kingdomId, bool showTitles)
    {
        PanelData data = new PanelData { WorldLocation = wonder };
        data.Set("kingdomId", kingdomId);
        data.Set("showTitles", showTitles);
        Instance.OpenPanel(IoCSetup.ResolveType<WorldWonderPanel>(), data);
    }

    /// <summary>
    /// A place tapped on the world map, from the current town.
    /// </summary>
    public static void ShowWorldLocationDialog(WorldLocationData location)
    {
        Instance.OpenPanel(IoCSetup.ResolveType<WorldLocationDialog>(), new PanelData { CityId = CoreBase.Game.User.CurrentCityId, WorldLocation = location });
    }

    /// <summary>
    /// Troops of the current town sent to the place as a march of the type.
    /// </summary>
    public static void ShowWorldSendTroopsPanel(WorldLocationData location, Braredex.Vikings.Server.API.MarchType type)
    {
        PanelData data = new PanelData { CityId = CoreBase.Game.User.CurrentCityId, City = CoreBase.Game.User.CurrentCity, WorldLocation = location };
        data.Set("marchType", type);
        Instance.OpenPanel(IoCSetup.ResolveType<WorldSendTroopsPanel>(), data);
    }

    public static void OpenBookmarksPanel(bool addMode, bool onlyAlliance)
    {
        PanelData data = new PanelData();
        data.Set("addMode", addMode);
        data.Set("onlyAlliance", onlyAlliance);
        CoreBase.Server.User.RequestBookmarks();
        Instance.OpenPanel(IoCSetup.ResolveType<BookmarksPanel>(), data);
    }
}
