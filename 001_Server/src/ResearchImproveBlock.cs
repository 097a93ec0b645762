/*
 * Offers the two ways to start the next level of a research: paying resources or paying money.
 * UpdateView runs after building or research changes. It decides whether the block is shown, fills
 * the five resource prices after the hero's cost reduction, and computes the upgrade time with and
 * without the competition speed bonus. ImproveClick and DonateImproveClick check the research
 * queue and funds, then ask the server to learn or upgrade the research. A hint on the time label
 * shows the competition bonus and is kept current through CompetitionsManager.Changed.
 */
using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using BonusType = Braredex.Vikings.Server.API.BonusType;

public class ResearchImproveBlock : ImproveBlock
{
    ResearchImproveBlockPriceHolder _priceHolder;
    /// <summary>
    /// Upgrade seconds without the competition bonus; this value appears only in the hint.
    /// </summary>
    float _upgradeTime;
    /// <summary>
    /// Upgrade seconds including the competition bonus; this value is shown on the block.
    /// </summary>
    private float _competitionUpgradeTime;
    HintControl _hint;

    public ResearchImproveBlock() : base("Blocks/Improve") { }

    public override void Clean()
    {
        base.Clean();
        // Undoes the subscription made in CreateControls, so the manager stops calling into a
        // cleaned block.
        CoreBase.Game.CompetitionsManager.Changed -= CompetitionsChangedHandler;
        _hint.Clean();
    }

    protected override void CreateControls()
    {
        // The price holder is added before the base controls; its OpenResource event opens the buy
        // panel for the next level.
        _priceHolder = new ResearchImproveBlockPriceHolder();
        _priceHolder.OpenResource += OpenResourceHandler;
        AddChild(_priceHolder);
        base.CreateControls();
        // The hint must exist before UpdateCompetitionBonus runs, because that method registers or
        // unregisters the hint's target.
        _hint = new HintControl(Parent.Instance.gameObject, 1000);
        UpdateCompetitionBonus();
        CoreBase.Game.CompetitionsManager.Changed += CompetitionsChangedHandler;
    }

    public void TimeBonusClick()
    {
        // The hint pairs the time without the competition bonus with the bonus percent.
        int competitionBonus = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.ResourceUpgradeSpeedBonus);
        PanelData data = new PanelData();
        data.Set("text", string.Format("[FFE49C]{0}[-][FEDF03] - {1}%[-]", Helper.SecondsToString(_upgradeTime, " ") , competitionBonus));
        _hint.SetData(data);
    }
    
    void UpdateCompetitionBonus()
    {
        int competitionBonus = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.ResourceUpgradeSpeedBonus);
        // The bonus marker shows only after the forced tutorial is finished and while the bonus is
        // above zero; a bonus of 10 displays "-10%".
        CompetitionBonusTime = TutorialManager.Instance.ForceTutorialFinished && competitionBonus > 0;
        CompetitionBonusTimeValue = string.Format("-{0}%",  competitionBonus);
        GameObject researchIproveHolder = Instance.transform.Find("BuildRegular/Time").gameObject;
        GameObject competitionBonusTime = Instance.transform.Find("BuildRegular/Time/CompetitionBonusTime").gameObject;
        // The hint follows the marker: it is registered with TimeBonusClick as its callback while
        // the marker shows, and unregistered otherwise.
        if(CompetitionBonusTime)
        {
            _hint.RegisterTarget(competitionBonusTime, researchIproveHolder, this, TimeBonusClick);
        }
        else
        {
            _hint.UnregisterTarget();
        }
    }

    public override void ImproveClick()
    {
        base.ImproveClick();
        // Ignores clicks while a server command is pending, while a panel is opening, or while the
        // parent panel is being cleaned.
        if (Server.BasePlugin.IsWaitCommand || PanelManager.Instance.IsPanelOpening)
        {
            return;
        }

        if (Data == null || ParentPanel == null || ParentPanel.IsCleaning)
        {
            return;
        }

        // An active OneResearch boost allows one research to run alongside, so only a queue of two
        // or more blocks the click. Without the active boost, any queued research blocks it. Users
        // who can neither buy nor hold the boost get an alert whose GoTo button opens the first
        // queued research.
        if (CoreBase.Game.User.ResearchQueue.Count > 0)
        {
            if (DataHelper.UserCanBuyItemOrHaveActiveBoost(BoostType.OneResearch))
            {
                Data.BoostData boost;
                if (CoreBase.Game.User.Boosts.TryGetValue(BoostType.OneResearch, out boost))
                {
                    if (CoreBase.Game.User.ResearchQueue.Count > 1)
                    {
                        PanelManager.OpenResearchIsInProcessDialog();
                        return;
                    }
                }
                else
                {
                    if (CoreBase.Game.User.ResearchQueue.Count > 0)
                    {
                        PanelManager.OpenResearchIsInProcessDialog();
                        return;
                    }
                }
            }
            else
            {
                PanelManager.OpenAlertDialog(
                    Language.Researches_Dialog.ResearchInProgress, 
                    Language.Researches_Dialog.YouCantResearchNowAnotherOneIsInProgress,
                    () =>
                    {
                        // Takes only the first queue entry; the loop breaks after one.
                        DictionaryInfo.Research researchInProgress = null;
                        foreach (KeyValuePair<string, Data.ResearchData> queue in CoreBase.Game.User.ResearchQueue)
                        {
                            researchInProgress = queue.Value.Research;
                            break;
                        }
                        PanelManager.Back();
                        if(researchInProgress != null)
                        {
                            PanelManager.OpenResearches(CoreBase.Game.User.CurrentCityId, researchInProgress.Type);
                        }
                    },
                    Language.Common.GoTo, 
                    () => { PanelManager.Back(); },
                    Language.Common.Close);
                return;
            }

        }

        ResearchType researchType = Data.Get<ResearchType>("researchType");
        int researchLevel = DataHelper.GetUserResearchLevel(researchType);
        DictionaryInfo.Condition researchProblems = null;
        researchProblems = DataHelper.GetUpgradeProblems(researchType, researchLevel + 1);


        // A null condition or any listed price opens the resource buy panel for the next level
        // instead of sending a request.
        if(researchProblems == null || researchProblems.Prices.Count != 0)
        {
            PanelManager.OpenResourceBuyPanel(Data.CityId, DataHelper.GetUpgradeObtains(researchType, researchLevel + 1), 1, 1);
        }
        else
        {
            // Level 0 means not yet learned, so the server gets Learn; a known research gets
            // Upgrade.
            if (researchLevel > 0)
            {
                CoreBase.Server.Research.Upgrade(researchType, ObtainType.Resources);
            }
            else
            {
                CoreBase.Server.Research.Learn(researchType, ObtainType.Resources);
            }
        }
    }

    void OpenResourceHandler()
    {
        ResearchType researchType = Data.Get<ResearchType>("researchType");
        int researchLevel = DataHelper.GetUserResearchLevel(researchType);
        PanelManager.OpenResourceBuyPanel(Data.CityId, DataHelper.GetUpgradeObtains(researchType, researchLevel + 1), 1, 1);
    }

    public override void DonateImproveClick()
    {
        base.DonateImproveClick();
        if (Server.BasePlugin.IsWaitCommand || PanelManager.Instance.IsPanelOpening)
        {
            return;
        }

        if (Data == null || ParentPanel == null || ParentPanel.IsCleaning)
        {
            return;
        }

        ResearchType researchType = Data.Get<ResearchType>("researchType");
        int researchLevel = DataHelper.GetUserResearchLevel(researchType);
        long upgradeMoney = DataHelper.GetUpgradeMoney(researchType, researchLevel + 1);

        // A negative price is treated like a lack of money: the deposit trigger is recorded with
        // the research type number before the not-enough-money dialog opens.
        if (upgradeMoney < 0)
        {
            BillingStatistics.SetTriggerType(DepositTriggerType.ResearchImprove, ((int)researchType).ToString());
            PanelManager.OpenNotEnoughtMoneyDialog();
            return;
        }

        if (CoreBase.Game.User.Money < upgradeMoney)
        {
            BillingStatistics.SetTriggerType(DepositTriggerType.ResearchImprove, ((int)researchType).ToString());
            PanelManager.OpenNotEnoughtMoneyDialog();
            return;
        }

        if (researchLevel > 0)
        {
            CoreBase.Server.Research.Upgrade(researchType, ObtainType.Donate);
        }
        else
        {
            CoreBase.Server.Research.Learn(researchType, ObtainType.Donate);
        }

        SoundManager.Instance.PlaySoundByName("research_end");
    }

    private void UpdateView()
    {
        if (Data == null)
        {
            return;
        }

        ResearchType researchType = Data.Get<ResearchType>("researchType");

        // A queued research hides this block; ResearchProgressBlock shows that case.
        Data.ResearchData researchData = ResearchManager.FindResearchQueueByType(researchType);
        if (researchData != null)
        {
            Visible = false;
            return;
        }

        int researchLevel = DataHelper.GetUserResearchLevel(researchType);

        // A positive requiredLevel caps the level this panel works toward; once the research
        // reaches it, the panel closes.
        int maxLevel = Data.Get<int>("requiredLevel");

        if(maxLevel > 0 && researchLevel >= maxLevel)
        {
            PanelManager.Close(ParentPanel);
            return;
        }

        DictionaryInfo.Condition researchProblems = DataHelper.GetUpgradeProblems(researchType, researchLevel + 1);

        // Unmet requirements hide this block; ResearchRequirementBlock shows exactly that case.
        if (researchProblems == null || researchProblems.Requirements.Count != 0)
        {
            Visible = false;
            return;
        }

        Visible = true;
        // Requirements are already empty here, so improving depends only on an empty research
        // queue.
        CanImprove = researchProblems.Requirements.Count == 0 && CoreBase.Game.User.ResearchQueue.Count == 0;

        long foodUpgradePrice = DataHelper.GetUpgradePrice(researchType, researchLevel + 1, ResourceType.Crop);
        // Each price is lowered by the hero's cost reduction before it is displayed and handed to
        // the price holder.
        ApplyResearchCostReduce(ref foodUpgradePrice);
        FoodPrice = GetPriceValue(ResourceType.Crop, foodUpgradePrice);

        long woodUpgradePrice = DataHelper.GetUpgradePrice(researchType, researchLevel + 1, ResourceType.Wood);
        ApplyResearchCostReduce(ref woodUpgradePrice);
        WoodPrice = GetPriceValue(ResourceType.Wood, woodUpgradePrice);

        long ironUpgradePrice = DataHelper.GetUpgradePrice(researchType, researchLevel + 1, ResourceType.Iron);
        ApplyResearchCostReduce(ref ironUpgradePrice);
        MetalPrice = GetPriceValue(ResourceType.Iron, ironUpgradePrice);

        long stoneUpgradePrice = DataHelper.GetUpgradePrice(researchType, researchLevel + 1, ResourceType.Stone);
        ApplyResearchCostReduce(ref stoneUpgradePrice);
        StonePrice = GetPriceValue(ResourceType.Stone, stoneUpgradePrice);

        long honeyUpgradePrice = DataHelper.GetUpgradePrice(researchType, researchLevel + 1, ResourceType.Honey);
        ApplyResearchCostReduce(ref honeyUpgradePrice);
        HoneyPrice =  GetPriceValue(ResourceType.Honey, honeyUpgradePrice);

        _priceHolder.SetPrices(foodUpgradePrice, woodUpgradePrice, ironUpgradePrice, stoneUpgradePrice, honeyUpgradePrice);

        int upgradeTime = DataHelper.GetUpgradeTime(researchType, researchLevel + 1);
        // Time = base / (1 + (armor + hero + academy speed percents) / 100), then multiplied by (1
        // - p/100) for each boost, with each p capped at 100. Example: 1000 s with a 25% speed
        // total gives 800 s, and a 10% boost brings it to 720 s.
        _upgradeTime = upgradeTime
            / (1 + (DataHelper.GetArmorBonus(CharacterType.Troop) 
            + DataHelper.GetHeroBonusValue(HeroSkillsType.ResearchTimeDecrease) 
            + DataHelper.GetBuildingBonus(DictionaryInfo.BuildingType.Academy,  DictionaryInfo.BuildingBonusType.ResearchSpeed, Data.CityId)) * 0.01f)
            * (1 - Math.Min(100, DataHelper.GetBoostBonus(DataHelper.ItemTypeToBoostType(ItemType.ResearchTimeBonusOn30Minutes) )) * 0.01f)
            * (1 - Math.Min(100, DataHelper.GetCitySkinBoost(BoostType.BoostFasterTrainingAndResearchesAndConstruction))* 0.01f)
            * (1 - Math.Min(100, DataHelper.GetBoostBonus(BoostType.Speedup5Percent)) * 0.01f);
        // Same formula with one extra factor for the competition speed bonus.
        _competitionUpgradeTime = upgradeTime
            / (1 + (DataHelper.GetArmorBonus(CharacterType.Troop)
            + DataHelper.GetHeroBonusValue(HeroSkillsType.ResearchTimeDecrease)
            + DataHelper.GetBuildingBonus(DictionaryInfo.BuildingType.Academy, DictionaryInfo.BuildingBonusType.ResearchSpeed, Data.CityId)) * 0.01f)
            * (1 - Math.Min(100, CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.ResourceUpgradeSpeedBonus)) * 0.01f)
            * (1 - Math.Min(100, DataHelper.GetBoostBonus(DataHelper.ItemTypeToBoostType(ItemType.ResearchTimeBonusOn30Minutes))) * 0.01f)
            * (1 - Math.Min(100, DataHelper.GetCitySkinBoost(BoostType.BoostFasterTrainingAndResearchesAndConstruction)) * 0.01f)
            * (1 - Math.Min(100, DataHelper.GetBoostBonus(BoostType.Speedup5Percent)) * 0.01f);

        ImproveTime = Helper.SecondsToString(_competitionUpgradeTime, " ");
        DonatePrice = Helper.FormatNumberWithSeparator(DataHelper.GetUpgradeMoney(researchType, researchLevel + 1), 0, ",");
        ImproveText = string.Format(Language.Researches_Dialog.CostOfResearch, researchLevel + 1);
        LeftText = Language.Researches_Dialog.LearnForResources;
        RightText = Language.Researches_Dialog.SaveOnTimeAndResources;
        ImproveButtonText = Language.Common.Explore;
        DonateImproveButtonText = Language.Common.Explore ;
    }


    private void ApplyResearchCostReduce(ref long cost)
    {
        float researchCostReduce = DataHelper.GetHeroBonusValue(HeroSkillsType.ResearchCostDecrease);
        // The cast truncates: 1000 with a 15% reduction gives 850, and 999 gives 849.
        cost = (long)(cost * (1f - researchCostReduce * 0.01f));
    }

    protected override void BuildingsUpdated()
    {
        base.BuildingsUpdated();
        UpdateView();
    }

    protected override void ResearchUpdated()
    {
        base.ResearchUpdated();
        UpdateView();
    }

    void CompetitionsChangedHandler()
    {
        UpdateCompetitionBonus();
    }
}
