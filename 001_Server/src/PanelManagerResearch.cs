using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using DictionaryInfo;
using SimpleJson;

/// <summary>
/// The openers of the research and hospital screens.
/// </summary>
public partial class PanelManager
{
    /// <summary>
    /// The page of a research (learn, progress, requirements, bonuses) in the city.
    /// </summary>
    public static void OpenResearches(int cityId, ResearchType researchType)
    {
        PanelData data = new PanelData { CityId = cityId };
        data.ResearchType = researchType;
        Instance.OpenPanel(IoCSetup.ResolveType<ResearchesPanel>(), data);
    }

    /// <summary>
    /// "Another research is in progress": Go to opens the running research's page.
    /// </summary>
    public static void OpenResearchIsInProcessDialog()
    {
        OpenAlertDialog(Language.Researches_Dialog.ResearchInProgress, Language.Researches_Dialog.YouCantResearchNowAnotherOneIsInProgress,
            () =>
            {
                Back();
                foreach (ResearchData research in CoreBase.Game.User.ResearchQueue.Values)
                {
                    OpenResearches(CoreBase.Game.User.CurrentCityId, research.Type);
                    break;
                }
            },
            Language.Common.GoTo, Back, Language.Common.Close);
    }

    /// <summary>
    /// Asks before cancelling the queued research; Yes sends the cancel.
    /// </summary>
    public static void ShowCancelResearch(string queueKey)
    {
        OpenAlertDialog(Language.Researches_Dialog.ResearchCancel, Language.Researches_Dialog.YouSureYouWantCancelResearch,
            () =>
            {
                Back();
                CoreBase.Server.Research.Cancel(queueKey);
            },
            Language.Common.Yes, Back, Language.Common.Noo);
    }

    public static void ShowResearchSpeedup(string queueKey)
    {
        Instance.OpenPanel(IoCSetup.ResolveType<ResearchSpeedupPanel>(), new PanelData { QueueKey = queueKey });
    }

    /// <summary>
    /// Speeds up the hospital queue entry; changeVisibility runs when the panel closes.
    /// </summary>
    public static void ShowHospitalSpeedup(int cityId, string queueKey, EmptyHandler changeVisibility)
    {
        PanelData data = new PanelData { CityId = cityId, QueueKey = queueKey };
        data.Set("changeVisibility", changeVisibility);
        Instance.OpenPanel(IoCSetup.ResolveType<HospitalSpeedupPanel>(), data);
    }

    /// <summary>
    /// The resource shop for what the city lacks of the summed healing costs of the units.
    /// </summary>
    public static void OpenResourceBuyPanel(int cityId, Dictionary<UnitId, RecoveryUnitObtainsData> units)
    {
        Dictionary<ResourceType, long> sums = new Dictionary<ResourceType, long>();
        foreach (RecoveryUnitObtainsData unit in units.Values)
        {
            foreach (KeyValuePair<ResourceType, long> resource in unit.Resources)
            {
                long sum;
                sums.TryGetValue(resource.Key, out sum);
                sums[resource.Key] = sum + resource.Value;
            }
        }
        JSONArray prices = new JSONArray();
        foreach (KeyValuePair<ResourceType, long> sum in sums)
        {
            JSONClass price = new JSONClass();
            price["type"] = (int)PriceType.Resource;
            price["resource"] = (int)sum.Key;
            price["value"] = sum.Value;
            prices.Add(price);
        }
        JSONClass condition = new JSONClass();
        condition["prices"] = prices;
        JSONClass obtains = new JSONClass();
        obtains["virtual"] = condition;
        OpenResourceBuyPanel(cityId, new Obtains(obtains), 1, 1f);
    }
}

/// <summary>
/// The research and hospital tabs of the building screen, and the hospital dialog's content.
/// Register runs when the client's assembly loads (a second call does nothing).
/// </summary>
public static class ResearchBuildingTabs
{
    private static bool _registered;

    [System.Runtime.CompilerServices.ModuleInitializer]
    public static void Register()
    {
        if (_registered)
        {
            return;
        }
        _registered = true;
        IoCSetup.Register<HospitalKillDialog, HospitalKillDialogContent>();
        foreach (ResearchClass researchClass in ResearchesPanel.Classes)
        {
            ResearchClass page = researchClass;
            BuildingPanel.AddTab(BuildingType.Academy, "tab_icon_research_" + page.ToString().ToLowerInvariant(), building => ResearchesPanel.CreateTree(page, building.CityId));
        }
        BuildingPanel.AddTab(BuildingType.Hospital, "tab_icon_recovery", building => new HospitalHealContent());
        BuildingPanel.AddTab(BuildingType.Hospital, "tab_icon_resurrection", building => new HospitalResurrectionContent());
    }
}
