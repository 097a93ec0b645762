/*
 * Drives the build/upgrade block of a building panel. It reads the panel Data for either a
 * building record ("buildingData") or a dictionary building ("building") and works out the next
 * level's resource, item, gold and time costs. It routes the two buttons either to server
 * build/upgrade calls or to shops. CreateControls creates the hint, the price rows and the event
 * subscriptions, and Clean removes them. BuildingsUpdated recomputes visibility, prices and texts,
 * item changes refresh the item prices, and competition changes refresh the time-bonus badge. The
 * holder and widget classes below render one price entry per resource or item and pass clicks up
 * through OpenResource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data;
using Debug = UnityEngine.Debug;


public class BuildingImproveBlock : ImproveBlock
{
    /// <summary>
    /// Resource price row; created in CreateControls and refilled on every BuildingsUpdated.
    /// </summary>
    private BuildingImproveBlockPriceHolder _resourceHolder;
    /// <summary>
    /// Item price row; stays null when the next level has no item prices, and ItemsChangedHandler
    /// and BuildingsUpdated then skip it.
    /// </summary>
    private BuildingImproveBlockPriceItemsHolder _itemsHolder;

    private HintControl _hint;

    /// <summary>
    /// Next-level time in seconds after the research, hero, armor, helper, city-skin and boost
    /// reductions, without the competition bonus; TimeBonusClick shows it in the hint.
    /// </summary>
    private float _upgradeTime;
    /// <summary>
    /// The same time with the competition percent also applied; this is the value shown as
    /// ImproveTime.
    /// </summary>
    private float _competitionUpgradeTime;

    public BuildingImproveBlock() : base("Blocks/Improve")
    {
    }

    /// <summary>
    /// Unsubscribes from competition and item changes.
    /// </summary>
    public override void Clean()
    {
        base.Clean();
        CoreBase.Game.CompetitionsManager.Changed -= CompetitionsChangedHandler;
        // Removing a handler that was never added does nothing, so this is fine even when no item
        // row subscribed.
        CoreBase.Game.ItemManager.ItemsChanged -= ItemsChangedHandler;
        // _hint is created in CreateControls, so Clean relies on CreateControls having run first.
        _hint.Clean();
        _hint = null;
    }

    public override void PriceHolderClick()
    {
        base.PriceHolderClick();
        // Stops when the city's building task check fails. The next level is level + 1, and an
        // entry without a record counts as level 0.
        if (!CoreBase.Game.BuildingManager.CheckBuildingTask(Data.CityId)) return;

        var buildingData = Data.Get<BuildingData>("buildingData");
        var building = buildingData != null ? buildingData.Building : Data.Get<DictionaryInfo.Building>("building");

        var level = buildingData != null ? buildingData.Level : 0;

        var problems = DataHelper.GetUpgradeProblems(Data.CityId, level + 1, building);
        // Opens the resource purchase panel only when the next level lacks resources.
        if (problems.Prices.Count == 0) return;

        PanelManager.OpenResourceBuyPanel(Data.CityId, DataHelper.GetUpgradeObtains(building, level + 1));
    }

    public void TimeBonusClick()
    {
        var bonus = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(Braredex.Vikings.Server.API.BonusType.BuildingInstant);
        var panelData = new PanelData();
        // The hint shows the time without the competition bonus, then the bonus percent, each
        // wrapped in color tags.
        panelData.Set("text", "[FFE49C]" + Helper.SecondsToString(_upgradeTime) + "[-][FEDF03] - " + bonus + "%[-]");
        _hint.SetData(panelData);
    }


    public override void ImproveClick()
    {
        base.ImproveClick();

        // Ignores the click while a server command is pending, a panel is opening, or the parent
        // panel is being cleaned up.
        if (Server.BasePlugin.IsWaitCommand || PanelManager.Instance.IsPanelOpening) return;
        if (Data == null || ParentPanel == null || ParentPanel.IsCleaning) return;
        if (!CoreBase.Game.BuildingManager.CheckBuildingTask(Data.CityId)) return;

        var buildingData = Data.Get<BuildingData>("buildingData");
        var building = buildingData != null ? buildingData.Building : Data.Get<DictionaryInfo.Building>("building");
        var level = buildingData != null ? buildingData.Level : 0;

        var obtains = DataHelper.GetUpgradeObtains(building, level + 1);
        // Item requirements come first. The first item price the user does not own, or owns too
        // few of, opens the shop for that item and ends the click. For example, a price of 3 with
        // 2 owned opens the shop.
        if (obtains != null)
        {
            if (obtains.Virtual.Prices.Count != 0)
            {
                //  check virtual
                var virtualItems = obtains.Virtual.Prices;
                for (var i = 0; i < virtualItems.Count; i++)
                {
                    if (virtualItems[i].Type != PriceType.Item) continue;

                    var item = virtualItems[i] as DictionaryInfo.ItemPrice;
                    if (item == null) continue;

                    var data = DataHelper.GetUserItem(item.ItemId);
                    if (data == null)
                    {
                        PanelManager.OpenRequirementItemShop(item);
                        return;
                    }

                    if (item.Value <= data.Count) continue;

                    PanelManager.OpenRequirementItemShop(item);
                    return;
                }
            }
        }

        // Only when all the items are present do missing resources open the buy panel, instead of
        // sending a command.
        var problems = DataHelper.GetUpgradeProblems(Data.CityId, level + 1, building);
        if (problems != null && problems.Prices.Count > 0)
        {
            PanelManager.OpenResourceBuyPanel(Data.CityId, DataHelper.GetUpgradeObtains(building, level + 1));
            return;
        }

        // An unbuilt entry is built at level 1 on Data.PlacementId and all panels close; a built
        // record is upgraded by its Key, and the panel stays open.
        if (!DataHelper.IsBuilded(buildingData))
        {
            CoreBase.Server.Building.Build(Data.CityId, building.Id, Data.PlacementId, 1,
                Braredex.Vikings.Server.API.Dictionary.ObtainType.Resources);

            PanelManager.CloseAll();
        }
        else if (buildingData != null)
        {
            CoreBase.Server.Building.Upgrade(Data.CityId, buildingData.Key, Braredex.Vikings.Server.API.Dictionary.ObtainType.Resources);
        }
    }

    /// <summary>
    /// Reached through the price row's OpenResource when a price widget is clicked while its
    /// resource is short. It re-checks resource problems before opening the buy panel.
    /// </summary>
    void OpenResourceHandler()
    {
        var buildingData = Data.Get<BuildingData>("buildingData");
        var building = buildingData != null ? buildingData.Building : Data.Get<DictionaryInfo.Building>("building");

        var level = buildingData != null ? buildingData.Level : 0;

        var problems = DataHelper.GetUpgradeProblems(Data.CityId, level + 1, building);
        if (problems == null || problems.Prices.Count == 0) return;
        PanelManager.OpenResourceBuyPanel(Data.CityId, DataHelper.GetUpgradeObtains(building, level + 1));
    }

    

    public override void DonateImproveClick()
    {
        base.DonateImproveClick();

        if (Server.BasePlugin.IsWaitCommand || PanelManager.Instance.IsPanelOpening) return;
        if (Data == null || ParentPanel == null || ParentPanel.IsCleaning) return;

        var buildingData = Data.Get<BuildingData>("buildingData");
        var building = buildingData != null ? buildingData.Building : Data.Get<DictionaryInfo.Building>("building");

        // Level counts as 0 unless the record exists and is built, so an unbuilt record is priced
        // as a level-1 build.
        var isBuilded = buildingData != null && DataHelper.IsBuilded(buildingData);

        var level = isBuilded ? buildingData.Level : 0;

        var loke = DataHelper.GetUpgradeMoney(building, level + 1);

        // A negative gold price means no donate price is known; the alert says so and nothing is
        // sent.
        if (loke < 0)
        {
            PanelManager.OpenAlertDialog("Problem", "Can't be upgraded by donate: no information", PanelManager.Back,
                Language.Common.Close);
            return;
        }

        if (CoreBase.Game.User.Money < loke)
        {
            // The trigger type and building id are recorded for billing statistics before the
            // not-enough-money dialog opens.
            BillingStatistics.SetTriggerType(DepositTriggerType.BuildingImprove, building.Id.ToString());
            PanelManager.OpenNotEnoughtMoneyDialog();
            return;
        }


        if (!isBuilded)
        {
            CoreBase.Server.Building.Build(Data.CityId, building.Id, Data.PlacementId, 1,
                Braredex.Vikings.Server.API.Dictionary.ObtainType.Donate);
            PanelManager.CloseAll();
        }
        else
        {
            CoreBase.Server.Building.Upgrade(Data.CityId, buildingData.Key, Braredex.Vikings.Server.API.Dictionary.ObtainType.Donate);
        }
        // The sound plays right after either command is sent, without waiting for a server reply.
        SoundManager.Instance.PlaySoundByName("construction_end");
    }


    protected override void CreateControls()
    {
        // The hint must exist before UpdateCompetitionBonus runs at the end of this method.
        _hint = new HintControl(Parent.Instance.gameObject, 1000);

        _resourceHolder = new BuildingImproveBlockPriceHolder();
        _resourceHolder.OpenResource += OpenResourceHandler;
        AddChild(_resourceHolder, -1);

        var buildingData = Data.Get<BuildingData>("buildingData");
        var building = buildingData != null ? buildingData.Building : Data.Get<DictionaryInfo.Building>("building");

        var isBuilded = buildingData != null && DataHelper.IsBuilded(buildingData);

        var level = isBuilded ? buildingData.Level : 0;


        var obtains = DataHelper.GetUpgradeObtains(building, level + 1);
        if (obtains != null)
        {
            if (obtains.Virtual.Prices.Count > 0)
            {
                var virtualItems = obtains.Virtual.Prices;

                // Item prices of the next level, keyed by item id. A repeated item id in the price
                // list would make Dictionary.Add throw.
                var items = new Dictionary<int, long>();

                for (var i = 0; i < virtualItems.Count; i++)
                {
                    if (virtualItems[i].Type != PriceType.Item) continue;
                    var item = virtualItems[i] as DictionaryInfo.ItemPrice;
                    if (item != null)
                    {
                        items.Add(item.ItemId, item.Value);
                    }
                }

                // The item row and its ItemsChanged subscription exist only when at least one item
                // price was found.
                if (items.Count > 0)
                {
                    _itemsHolder = new BuildingImproveBlockPriceItemsHolder();
                    _itemsHolder.SetPrices(items);
                    AddChild(_itemsHolder, -1);

                    CoreBase.Game.ItemManager.ItemsChanged += ItemsChangedHandler;
                }
            }
        }
        Update();

        base.CreateControls();

        // Competition changes are subscribed after the base controls are created. The badge is
        // then set once right away rather than waiting for the first change event.
        CoreBase.Game.CompetitionsManager.Changed += CompetitionsChangedHandler;

        UpdateCompetitionBonus();
    }

    /// <summary>
    /// Refreshes all item prices whatever the update type or id list. It reads
    /// building.Levels[level + 1] directly and returns at max level so that index stays in range.
    /// An empty new list keeps the old row.
    /// </summary>
    private void ItemsChangedHandler(UpdateTypes type, List<Int32> list)
    {
        if (Data == null || _itemsHolder == null) return;

        var buildingData = Data.Get<BuildingData>("buildingData");
        var building = buildingData != null ? buildingData.Building : Data.Get<DictionaryInfo.Building>("building");

        var level = buildingData != null ? buildingData.Level : 0;

        if (level + 1 > building.MaxLevel)
        {
            return;
        }

        var virtualItems = building.Levels[level + 1].Obtains.Virtual.Prices;

        var items = new Dictionary<int, long>();

        for (var i = 0; i < virtualItems.Count; i++)
        {
            if (virtualItems[i].Type != PriceType.Item) continue;
            var item = virtualItems[i] as DictionaryInfo.ItemPrice;
            if (item != null)
            {
                items.Add(item.ItemId, item.Value);
            }
        }

        if (items.Count > 0)
        {
            _itemsHolder.SetPrices(items);
        }

    }

    protected override void BuildingsUpdated()
    {
        base.BuildingsUpdated();
        if (Data == null || ParentPanel == null || ParentPanel.IsCleaning) return;

        var city = CoreBase.Game.User.GetCity(Data.CityId);

        var buildingData = Data.Get<BuildingData>("buildingData");
        if (buildingData != null)
        {
            // A positive requiredLevel in Data closes the panel once the record reaches it. For
            // example, required 5 and level 5 closes it.
            var requiredLevel = Data.Get<int>("requiredLevel");
            if (requiredLevel > 0 && buildingData.Level >= requiredLevel)
            {
                PanelManager.Close(ParentPanel);
                return;
            }

            var queueConstruct = DataHelper.GetQueueBuilding(buildingData.Key, Data.CityId);
            var destroyBuild = DataHelper.GetDestroyBuilding(buildingData.Key, Data.CityId);
            // While the building is queued for construction or being destroyed, the block hides.
            if (queueConstruct != null || destroyBuild != null)
            {
                Visible = false;
                return;
            }
        }


        var building = buildingData != null ? buildingData.Building : Data.Get<DictionaryInfo.Building>("building");
        if (building == null)
        {
            Visible = false;
            return;
        }

        // For a singleton type, an unbuilt entry is hidden when any building of that type already
        // exists.
        if (building.Singleton)
        {
            var buildings = DataHelper.GetBuildingsByType(building.Type);
            if (!DataHelper.IsBuilded(buildingData) && buildings.Count >= 1)
            {
                Visible = false;
                return;
            }
        }

        var level = buildingData != null ? buildingData.Level : 0;

        var problems = DataHelper.GetUpgradeProblems(Data.CityId, level + 1, building);
        // Unmet requirements hide the block.
        if (problems != null && problems.Requirements.Count > 0)
        {
            if (problems.Requirements.Count > 0)
            {
                Visible = false;
                return;
            }
        }
        else
        {
            // With no requirement problems, building is allowed only while the city's building
            // queue is empty, and the block shows only below max level.
            CanImprove = city.BuildingsQueue.Count == 0;

            Visible = level < building.MaxLevel;
        }

        // Each resource price is reduced by the hero construction-cost bonus. The reduced value is
        // both passed to GetPriceValue for the bound property and given to the price row.
        var foodPrice = DataHelper.GetUpgradePrice(building, Braredex.Vikings.Server.API.Dictionary.ResourceType.Food, level + 1);
        ApplyConstructionCostReduce(ref foodPrice);
        FoodPrice = GetPriceValue(Braredex.Vikings.Server.API.Dictionary.ResourceType.Food, foodPrice);

        var woodPrice = DataHelper.GetUpgradePrice(building, Braredex.Vikings.Server.API.Dictionary.ResourceType.Wood, level + 1);
        ApplyConstructionCostReduce(ref woodPrice);
        WoodPrice = GetPriceValue(Braredex.Vikings.Server.API.Dictionary.ResourceType.Wood, woodPrice);

        var metalPrice = DataHelper.GetUpgradePrice(building, Braredex.Vikings.Server.API.Dictionary.ResourceType.Iron, level + 1);
        ApplyConstructionCostReduce(ref metalPrice);
        MetalPrice = GetPriceValue(Braredex.Vikings.Server.API.Dictionary.ResourceType.Iron, metalPrice);

        var stonePrice = DataHelper.GetUpgradePrice(building, Braredex.Vikings.Server.API.Dictionary.ResourceType.Stone, level + 1);
        ApplyConstructionCostReduce(ref stonePrice);
        StonePrice = GetPriceValue(Braredex.Vikings.Server.API.Dictionary.ResourceType.Stone, stonePrice);

        // Silver is passed as 0, so the row never gets a silver widget from here.
        _resourceHolder.SetPrices(foodPrice, woodPrice, metalPrice, stonePrice, 0);

        if (_itemsHolder != null)
        {
            // Keeps Levels[level + 1] from going past MaxLevel.
            if (level + 1 <= building.MaxLevel)
            {
                var virtualItems = building.Levels[level + 1].Obtains.Virtual.Prices;

                var items = new Dictionary<int, long>();

                for (var i = 0; i < virtualItems.Count; i++)
                {
                    if (virtualItems[i].Type != PriceType.Item) continue;
                    var item = virtualItems[i] as DictionaryInfo.ItemPrice;
                    if (item != null)
                    {
                        items.Add(item.ItemId, item.Value);
                    }
                }

                if (items.Count > 0)
                {
                    _itemsHolder.SetPrices(items);
                }
            }
        }

        // расчет
        var upgradeTime = DataHelper.GetUpgradeTime(building, level + 1);

        var competitionTime = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(Braredex.Vikings.Server.API.BonusType.BuildingInstant);

        var researchReduce = DataHelper.GetUserResearchValue(Braredex.Vikings.Server.API.Dictionary.ResearchType.ConsTime);
        var heroReduce = DataHelper.GetHeroBonusValue(Braredex.Vikings.Server.API.Dictionary.HeroSkillsType.ConstructionTime);
        var armorReduce = DataHelper.GetArmorBonus(Braredex.Vikings.Server.API.Dictionary.CharacterType.ConstructionTime);
        var viriLegionSpeedBonus = DataHelper.GetBoostBonus(Braredex.Vikings.Server.API.Dictionary.BoostType.BuildingHelperConstructionTime);
        viriLegionSpeedBonus += DataHelper.GetCitySkinBoost(Braredex.Vikings.Server.API.Dictionary.BoostType.CitySkinConstructionSpeed);
        // The reduce boost minus the bonus boost: when the bonus is larger the value is negative
        // and its factor exceeds 1, lengthening the time.
        float boostReduce = DataHelper.GetBoostBonus(Braredex.Vikings.Server.API.Dictionary.BoostType.ReduceConstructionText) - DataHelper.GetBoostBonus(Braredex.Vikings.Server.API.Dictionary.BoostType.BonusConstructionText);

        // Research, hero and armor percents are summed and divide the base time. The
        // helper-plus-skin percent and the boost percent each multiply by (1 - p/100), with p
        // capped at 100. For example, a base of 1000 s with 25% gives 800, then 10% gives 720,
        // then 20% gives 576.
        _upgradeTime =
            UnityEngine.Mathf.RoundToInt(
                upgradeTime / (1 + (researchReduce + heroReduce + armorReduce) * 0.01f) *
                (1 - UnityEngine.Mathf.Min(100, viriLegionSpeedBonus) * 0.01f) *
                (1 - UnityEngine.Mathf.Min(100, boostReduce) * 0.01f));

        // Adds the competition factor (1 - c/100) to the same chain; with c = 50 the 576 s example
        // becomes 288 s.
        _competitionUpgradeTime =
            UnityEngine.Mathf.RoundToInt(
                upgradeTime / (1 + (researchReduce + heroReduce + armorReduce) * 0.01f) *
                (1 - UnityEngine.Mathf.Min(100, viriLegionSpeedBonus) * 0.01f) *
                (1 - UnityEngine.Mathf.Min(100, boostReduce) * 0.01f) *
                (1 - (competitionTime * 0.01f)));


        ImproveTime = Helper.SecondsToString(_competitionUpgradeTime);
        DonatePrice = Helper.FormatNumberWithSeparator(DataHelper.GetUpgradeMoney(building, level + 1), 0);

        // Level 0 means a new building, so build wording is used. Otherwise the texts name the
        // target level: level 3 shows the cost of improving to 4.
        if (level == 0)
        {
            ImproveText = Language.BuildingInfo.CostOfConstraction;
            LeftText = Language.BuildingInfo.BuildForResources;
            RightText = Language.BuildingInfo.BuildForGold;
            ImproveButtonText = Language.Common.Build;
            DonateImproveButtonText = Language.Common.BuildNow;
        }
        else
        {
            ImproveText = string.Format(Language.BuildingInfo.CostOfImprove, level + 1);
            LeftText = Language.BuildingInfo.ImproveForResources;
            RightText = Language.BuildingInfo.ImproveForGold;
            ImproveButtonText = Language.Common.Improve;
            DonateImproveButtonText = Language.Common.ImproveNow;
        }
    }

    /// <summary>
    /// Lowers cost by the hero construction-cost percent and truncates toward zero. For example,
    /// 1001 at 15% gives 850.85, which becomes 850.
    /// </summary>
    void ApplyConstructionCostReduce(ref long cost)
    {
        var costReduce = DataHelper.GetHeroBonusValue(Braredex.Vikings.Server.API.Dictionary.HeroSkillsType.ConstructionCost);
        cost = (long)(cost * (1 - costReduce * 0.01f));
    }

    private void UpdateCompetitionBonus()
    {
        var competitionTime = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(Braredex.Vikings.Server.API.BonusType.BuildingInstant);


        // The badge shows only after the forced tutorial is finished and while a positive
        // instant-building bonus is active.
        CompetitionBonusTime = TutorialManager.Instance.ForceTutorialFinished && competitionTime > 0;
        CompetitionBonusTimeValue = string.Format("-{0}%", competitionTime);

        // Both child paths must exist in the block's prefab; Transform.Find returns null for a
        // missing one, and reading gameObject from it then throws.
        var buildTime = this.Instance.transform.Find("BuildRegular/Time").gameObject;
        var buildTimeBonus = this.Instance.transform.Find("BuildRegular/Time/CompetitionBonusTime").gameObject;

        if (CompetitionBonusTime)
        {
            // Tapping the badge over the time label shows the hint filled by TimeBonusClick;
            // without the badge the hint target is unregistered.
            _hint.RegisterTarget(buildTimeBonus, buildTime, this, TimeBonusClick, null, 5);
        }
        else
        {
            _hint.UnregisterTarget();
        }
    }

    private void CompetitionsChangedHandler()
    {
        UpdateCompetitionBonus();
    }
}

/// <summary>
/// Horizontal row of resource price widgets; each widget's click bubbles up through OpenResource.
/// </summary>
public class BuildingImproveBlockPriceHolder : DynamicControl
{
    public EmptyHandler OpenResource;

    protected string _prefab;
    protected long _food;
    protected long _wood;
    protected long _metal;
    protected long _stone;
    protected long _silver;

    public BuildingImproveBlockPriceHolder() : base("Blocks/ImprovePriceInfoHolder")
    {
        _layoutType = LayoutType.Horizontal;
    }

    public void SetPrices(long food, long wood, long metal, long stone, long silver, string prefab = null)
    {
        // A null or empty prefab falls back to the default price value prefab.
        if (string.IsNullOrEmpty(prefab)) prefab = "Blocks/ImprovePriceInfoValue";

        _prefab = prefab;

        _food = food;
        _wood = wood;
        _metal = metal;
        _stone = stone;
        _silver = silver;

        RebuildItems();
    }

    protected virtual void RebuildItems()
    {
        // Each call clears the old widgets. Only amounts above zero get a widget, in the order
        // food, wood, iron, stone, silver, so all-zero prices leave the row empty.
        CleanChilds();

        if (_food > 0)
        {
            AddPriceWidget(_food, Braredex.Vikings.Server.API.Dictionary.ResourceType.Food, _prefab);
        }
        if (_wood > 0)
        {
            AddPriceWidget(_wood, Braredex.Vikings.Server.API.Dictionary.ResourceType.Wood, _prefab);
        }
        if (_metal > 0)
        {
            AddPriceWidget(_metal, Braredex.Vikings.Server.API.Dictionary.ResourceType.Iron, _prefab);
        }
        if (_stone > 0)
        {
            AddPriceWidget(_stone, Braredex.Vikings.Server.API.Dictionary.ResourceType.Stone, _prefab);
        }
        if (_silver > 0)
        {
            AddPriceWidget(_silver, Braredex.Vikings.Server.API.Dictionary.ResourceType.Silver, _prefab);
        }

        Update();
    }

    protected void AddPriceWidget(long value, Braredex.Vikings.Server.API.Dictionary.ResourceType resourceType, string prefab)
    {
        var priceBlock = new BuildingImproveBlockPriceWidget(resourceType, value, prefab);
        // Widgets forward their click to this holder, which forwards it to OpenResource only if
        // something subscribed.
        priceBlock.OpenResourceHandler += OpenResourceHandler;
        AddChild(priceBlock, -1);
    }

    public void OpenResourceHandler()
    {
        if (OpenResource != null) OpenResource();
    }
}

/// <summary>
/// One required item, shown with its icon, its name and the needed count.
/// </summary>
public class BuildingImproveBlockPriceItemWidget : DynamicControl
{
    public EmptyHandler OpenResourceHandler;

    private readonly EZData.Property<UnityEngine.Texture2D> _privateImageProperty = new EZData.Property<UnityEngine.Texture2D>();
    private readonly EZData.Property<string> _privateValueTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateCaptionTextProperty = new EZData.Property<string>();

    public BuildingImproveBlockPriceItemWidget() : base("Blocks/ImprovePriceItemInfoValue")
    {
    }

    public EZData.Property<UnityEngine.Texture2D> ImageProperty
    {
        get { return _privateImageProperty; }
    }

    public UnityEngine.Texture2D Image
    {
        get
        {
            return ImageProperty.GetValue();
        }
        set
        {
            ImageProperty.SetValue(value);
        }
    }

    public EZData.Property<string> ValueTextProperty
    {
        get { return _privateValueTextProperty; }
    }

    public string ValueText
    {
        get
        {
            return ValueTextProperty.GetValue();
        }
        set
        {
            ValueTextProperty.SetValue(value);
        }
    }

    public EZData.Property<string> CaptionTextProperty
    {
        get { return _privateCaptionTextProperty; }
    }

    public string CaptionText
    {
        get
        {
            return CaptionTextProperty.GetValue();
        }
        set
        {
            CaptionTextProperty.SetValue(value);
        }
    }

    public void OnClick()
    {
    }

    public void SetValues(int itemId, long value)
    {
        SetImage(ImageProperty, CoreBase.Game.Dictionary.Items[itemId].IconURL);

        // The owned count stays 0 when the user has no record of the item.
        int r = 0;

        if (DataHelper.GetUserItem(itemId) != null)
        {
            r = DataHelper.GetUserItem(itemId).Count;
        }

        // The needed count gets an x prefix. It uses the first color tag when it exceeds the owned
        // count and the second otherwise; needs 3 with 2 owned takes the first.
        ValueText = string.Format("[{1}]{0}[-]", "x"+Helper.ConvertIntNumberToString(value), value > r ? "FF0000" : "FFE49C");
        CaptionText = string.Format("[{1}]{0}[-]", Language.Items.Name[itemId], "FFE49C");
    }
}


/// <summary>
/// Horizontal row of item price widgets, rebuilt from an item id to count map.
/// </summary>
public class BuildingImproveBlockPriceItemsHolder : DynamicControl
{
    public EmptyHandler OpenResource;

    protected Dictionary<int, long> _items;

    public BuildingImproveBlockPriceItemsHolder() : base("Blocks/ImprovePriceInfoHolder")
    {
        _layoutType = LayoutType.Horizontal;
    }

    public void SetPrices(Dictionary<int, long> items)
    {
        // Keeps the given dictionary reference and rebuilds one widget per entry.
        _items = items;
        RebuildItems();
    }

    protected virtual void RebuildItems()
    {
        CleanChilds();

        foreach (var keyValue in _items)
        {
            AddPriceWidget(keyValue.Key, keyValue.Value);
        }

        Update();
    }

    protected void AddPriceWidget(int itemId, long value)
    {
        var priceBlock = new BuildingImproveBlockPriceItemWidget();
        priceBlock.OpenResourceHandler += OpenResourceHandler;
        priceBlock.SetValues(itemId, value);
        AddChild(priceBlock, -1);
    }

    public void OpenResourceHandler()
    {
        if (OpenResource != null) OpenResource();
    }
}


/// <summary>
/// Shows one resource amount and re-checks on every city resource change whether the city can
/// afford it.
/// </summary>
public class BuildingImproveBlockPriceWidget : DynamicControl
{
    public EmptyHandler OpenResourceHandler;

    private readonly Braredex.Vikings.Server.API.Dictionary.ResourceType _type;
    private long _value;
    private bool _isResourceRequired;

    private readonly EZData.Property<string> _privatePriceResourceIconProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateValueProperty = new EZData.Property<string>();

    public BuildingImproveBlockPriceWidget(Braredex.Vikings.Server.API.Dictionary.ResourceType type, long value, string prefabPath) 
        : base(prefabPath)
    {
        _type = type;
        _value = value;

        // Picks the icon name for the resource type; any other type leaves PriceResourceIcon
        // unset.
        switch (_type)
        {
            case Braredex.Vikings.Server.API.Dictionary.ResourceType.Food:
                PriceResourceIcon = "resource_food";
                break;
            case Braredex.Vikings.Server.API.Dictionary.ResourceType.Wood:
                PriceResourceIcon = "resource_wood";
                break;
            case Braredex.Vikings.Server.API.Dictionary.ResourceType.Iron:
                PriceResourceIcon = "resource_iron";
                break;
            case Braredex.Vikings.Server.API.Dictionary.ResourceType.Stone:
                PriceResourceIcon = "resource_stone";
                break;
            case Braredex.Vikings.Server.API.Dictionary.ResourceType.Silver:
                PriceResourceIcon = "serebro";
                break;
        }
    }

    public EZData.Property<string> PriceResourceIconProperty
    {
        get { return _privatePriceResourceIconProperty; }
    }

    public string PriceResourceIcon
    {
        get
        {
            return PriceResourceIconProperty.GetValue();
        }
        set
        {
            PriceResourceIconProperty.SetValue(value);
        }
    }

    public EZData.Property<string> ValueProperty
    {
        get { return _privateValueProperty; }
    }

    public string Value
    {
        get
        {
            return ValueProperty.GetValue();
        }
        set
        {
            ValueProperty.SetValue(value);
        }
    }

    public void OnClick()
    {
        // Clicks are forwarded only while the resource is short, which leads through the holders
        // to the buy panel.
        if (!_isResourceRequired) return;
        if (OpenResourceHandler != null) OpenResourceHandler();
    }

    public void SetValue(string newValue)
    {
        Value = newValue;
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Game.CityManager.ResourcesChanged -= ResourcesChangedHandler;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Subscribes when created and unsubscribes in Clean, so the short/enough state follows the
        // city's resources while the widget lives.
        CoreBase.Game.CityManager.ResourcesChanged += ResourcesChangedHandler;
        UpdateValue();
    }

    private void ResourcesChangedHandler()
    {
        UpdateValue();
    }

    private void UpdateValue()
    {
        // Negative amounts are clamped to 0. The amount is compared with the resource count in the
        // city of this control's Data. For example, a price of 500 with 300 in stock is required,
        // takes the first color tag and becomes clickable.
        if (_value < 0) _value = 0;
        _isResourceRequired = _value > DataHelper.GetResourceCount(_type, Data.CityId);
        Value = string.Format("[{1}]{0}[-]", Helper.ConvertIntNumberToString(_value), _isResourceRequired ? "FF0000" : "FFE49C");
    }
}
