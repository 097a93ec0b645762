/*
 * Builds the command centre's tab contents for one town, chosen by the city id each control is
 * given. The Marches content fills its scroll with the town's own marches and then the foreign
 * ones, and refills it on march queue changes. The Forces content holds either one
 * CityForcesArmyBlock or the list of the town's garrison reinforcements. CityForcesArmyBlock
 * fetches the town again on each property access and redraws its units on unit pushes. Handlers
 * are added in CreateControls and removed in Clean, so each control must be cleaned to stop
 * getting events.
 */
using System.Collections.Generic;
using Data;

/// <summary>
/// The command centre's Marches tab: every march of the town and every foreign march heading to
/// it, each with its head (what it does, time, speed-up) and its army; a foreign march's army has
/// a details button that shows and hides its bonuses. Rebuilt when marches come or go.
/// </summary>
public class CommandCenterMarchesContent : BuildingContentControl
{
    private readonly int _cityId;
    private Scroll _scroll;

    public CommandCenterMarchesContent(int cityId)
    {
        _cityId = cityId;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new VBorderSpacingControl(20));
        _scroll = new Scroll();
        _scroll.IsFlexibleHeight = true;
        AddChild(_scroll);
        AddChild(new VBorderSpacingControl(7));
        Fill();
        // Paired with the removal in Clean, which runs before base.Clean.
        CoreBase.Game.MarchManager.QueueChanged += QueueChangedHandler;
    }

    public override void Clean()
    {
        CoreBase.Game.MarchManager.QueueChanged -= QueueChangedHandler;
        base.Clean();
    }

    private void QueueChangedHandler(UpdateTypes type, int cityId, List<string> keys)
    {
        // Only additions and removals change which marches are listed, so Update pushes leave the
        // list as it is. Changes for another town are ignored, and a null _scroll means
        // CreateControls has not run yet.
        if (type != UpdateTypes.Update && cityId == _cityId && _scroll != null)
        {
            Fill();
        }
    }

    private void Fill()
    {
        // Clears the scroll first so a refill replaces the list rather than appending to it. Own
        // marches come before foreign ones, each in the order its dictionary enumerates.
        _scroll.CleanChilds();
        CityData city = CoreBase.Game.User.GetCity(_cityId);
        var marches = new List<MarchBaseData>();
        if (city != null)
        {
            marches.AddRange(city.March.Values);
            marches.AddRange(city.ForeignMarch.Values);
        }
        foreach (MarchBaseData march in marches)
        {
            _scroll.AddChild(new CommandCenterMarchInfo(march));
            // && binds tighter than ||, so a march shows an army when it has at least one unit
            // entry or a hero. A march with an empty or null UnitList and no hero gets
            // MarchDetailsNoArmy, captioned as resources.
            if (march.UnitList != null && march.UnitList.Count > 0 || march.HasHero)
            {
                _scroll.AddChild(new MarchDetailsArmy(march));
                if (march is ForeignMarchData)
                {
                    var details = new ReportMailDetails(true);
                    var information = new ReportArmyDetailsInformation(march);
                    // The expanded value is ignored: each state change of the button just flips
                    // the information block.
                    details.StateChanged += expanded => information.Toggle();
                    _scroll.AddChild(details);
                    _scroll.AddChild(information);
                }
            }
            else
            {
                _scroll.AddChild(new MarchDetailsNoArmy { Caption = Language.CommandCenter_MarchMoreDetailed_Screen.Resources });
            }
            _scroll.AddChild(new VBorderSpacingControl(11));
        }
        // With no town, or a town with no marches, the scroll holds only this message.
        if (marches.Count == 0)
        {
            _scroll.AddChild(new MessageBlock(Language.CommandCenter_Dialog.NoMarches));
        }
    }
}

/// <summary>
/// The head of one march in the command centre, with the speed-up of an own march on its way.
/// </summary>
public class CommandCenterMarchInfo : MarchDetailsInfo
{
    public CommandCenterMarchInfo(MarchBaseData march) : base(march)
    {
    }

    public void SpeedupClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        PanelManager.ShowMarchSpeedup(MarchBase.CityId, MarchBase.Key);
    }

    protected override void CreateButtons()
    {
        // Only the right speed-up is used, and only for the player's own march, so foreign marches
        // show none.
        SpeedupRightVisible = IsMyMarch;
        SpeedupMiddleVisible = false;
    }
}

/// <summary>
/// The command centre's Forces tab: the town's own hero and units.
/// </summary>
public class CityForcesArmyBlock : ArmyBaseBlock
{
    private readonly int _cityId;

    /// <summary>
    /// No march data is passed, so ArmyData stays null and the town is read through the overrides
    /// below.
    /// </summary>
    public CityForcesArmyBlock(int cityId) : base(null)
    {
        _cityId = cityId;
        IsFlexibleWidth = true;
    }

    private CityData City
    {
        get { return CoreBase.Game.User.GetCity(_cityId); }
    }

    protected override bool CanShowHero
    {
        get { return true; }
    }

    protected override BaseData ArmyData
    {
        get { return null; }
    }

    protected override int FantomId
    {
        // 0 stands for a town without a hero.
        get { return City.Hero != null ? City.Hero.FantomId : 0; }
    }

    protected override HeroData Hero
    {
        get { return City.Hero; }
    }

    protected override int UnitsCount
    {
        get
        {
            // Sums every unit entry, zero counts included: entries of 5 and 0 give 5, while Units
            // lists only the entry of 5.
            int count = 0;
            foreach (Data.UnitData unit in City.Units.Values)
            {
                count += unit.Count;
            }
            return count;
        }
    }

    protected override List<UnitData> Units
    {
        get
        {
            var list = new List<UnitData>();
            foreach (Data.UnitData unit in City.Units.Values)
            {
                if (unit.Count > 0)
                {
                    list.Add(new UnitData { Id = unit.Id, Count = unit.Count });
                }
            }
            // Sorted by Id so the order is the same on each redraw, whatever order City.Units
            // enumerates.
            list.Sort((a, b) => a.Id.CompareTo(b.Id));
            return list;
        }
    }

    protected override bool IsMyMarch
    {
        get { return true; }
    }

    protected override int UserId
    {
        get { return CoreBase.Game.User.Id; }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        ArmyTitleText = Language.CommandCenter_Dialog.YourForces;
        CoreBase.Server.Unit.UnitsChanged += UnitsChangedHandler;
    }

    public override void Clean()
    {
        CoreBase.Server.Unit.UnitsChanged -= UnitsChangedHandler;
        base.Clean();
    }

    private void UnitsChangedHandler(UpdateTypes type, UnitEventData data)
    {
        // Any unit push, for any town or update type, redraws the units from City.Units.
        UpdateUnits();
    }
}

/// <summary>
/// The command centre's Forces and Garrisons tabs: the town's own army, or the town's troops
/// standing elsewhere.
/// </summary>
public class CommandCenterForcesContent : BuildingContentControl
{
    private readonly int _cityId;
    private readonly bool _garrisons;

    public CommandCenterForcesContent(int cityId, bool garrisons)
    {
        _cityId = cityId;
        _garrisons = garrisons;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new VBorderSpacingControl(20));
        var scroll = new Scroll();
        scroll.IsFlexibleHeight = true;
        AddChild(scroll);
        AddChild(new VBorderSpacingControl(7));
        // The Forces tab shows one block for the town's own army and no garrison list.
        if (!_garrisons)
        {
            scroll.AddChild(new CityForcesArmyBlock(_cityId));
            return;
        }
        CityData city = CoreBase.Game.User.GetCity(_cityId);
        // A missing town is shown the same way as a town with no garrisons.
        if (city == null || city.DefenceMarch.Count == 0)
        {
            scroll.AddChild(new MessageBlock(Language.CommandCenter_Dialog.NoGarrisons));
            return;
        }
        foreach (ReinforceData garrison in city.DefenceMarch.Values)
        {
            scroll.AddChild(new ReinforceArmyBlock(garrison, true, null));
            scroll.AddChild(new VBorderSpacingControl(11));
        }
    }
}
