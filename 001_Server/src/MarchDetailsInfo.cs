/*
 * Base panel for the info part of a march detail screen, loaded from the MarchDetail/Info prefab.
 * It holds six EZData properties (position, info visibility, competition bonus flag and text, two
 * speedup flags), exposed for data binding. CreateControls creates the hint, lets subclasses add
 * buttons through CreateButtons, shows the competition time bonus and subscribes to competition
 * changes. MarchChanged and CompetitionsChangedHandler refresh that bonus, and Clean removes both
 * subscriptions. The Get...Description overrides pick a localized sentence by march direction,
 * location type and whether the march is the player's own.
 */
using System;
using Data;
using EZData;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

/// <summary>
/// Subclasses supply the march-type parts; CreateButtons is their hook for adding buttons.
/// </summary>
public abstract class MarchDetailsInfo : MarchInfoBase
{
    /// <summary>
    /// Each private Property is the bindable store behind the public property of the same name,
    /// whose plain accessor reads and writes its value.
    /// </summary>
    private readonly Property<string> _privatePositionProperty = new Property<string>();

    private readonly Property<bool> _privateInfoVisibilityProperty = new Property<bool>();
    
    private readonly Property<bool> _privateCompetitionBonusTimeProperty = new Property<bool>();

    private readonly Property<string> _privateCompetitionBonusTimeValueProperty = new Property<string>();

    private readonly Property<bool> _privateSpeedupMiddleVisibleProperty = new Property<bool>();
    
    private readonly Property<bool> _privateSpeedupRightVisibleProperty = new Property<bool>();

    /// <summary>
    /// Created in CreateControls. UpdateTime and the return branch of UpdateCompetitionBonus use it
    /// without a null check, so they must not run before that.
    /// </summary>
    private HintControl _hint;

    /// <summary>
    /// The march passed to the constructor, read here for its direction and user.
    /// </summary>
    private MarchBaseData _march;

    protected MarchDetailsInfo(MarchBaseData march) : base(march, "BuildingsPanel/CommandCenter/MarchDetail/Info")
    {
        _march = march;

        // A march with no user, or with user Id 0, hides the info block.
        if (march.User == null || march.User.Id == 0)
        {
            InfoVisibility = false;
        }
        else
        {
            InfoVisibility = true;
        }
        
        // The base's RightUnknownVisible then turns a visible result back to hidden.
        if (RightUnknownVisible)
        {
            InfoVisibility = false;
        }
    }

    public Property<string> PositionProperty
    {
        get
        {
            return _privatePositionProperty;
        }
    }

    public string Position
    {
        get
        {
            return PositionProperty.GetValue();
        }
        set
        {
            PositionProperty.SetValue(value);
        }
    }
    
    public Property<bool> InfoVisibilityProperty
    {
        get
        {
            return _privateInfoVisibilityProperty;
        }
    }

    public bool InfoVisibility
    {
        get
        {
            return InfoVisibilityProperty.GetValue();
        }
        set
        {
            InfoVisibilityProperty.SetValue(value);
        }
    }
    
    public Property<bool> CompetitionBonusTimeProperty
    {
        get
        {
            return _privateCompetitionBonusTimeProperty;
        }
    }

    public bool CompetitionBonusTime
    {
        get
        {
            return CompetitionBonusTimeProperty.GetValue();
        }
        set
        {
            CompetitionBonusTimeProperty.SetValue(value);
        }
    }
    
    public Property<string> CompetitionBonusTimeValueProperty
    {
        get
        {
            return _privateCompetitionBonusTimeValueProperty;
        }
    }

    public string CompetitionBonusTimeValue
    {
        get
        {
            return CompetitionBonusTimeValueProperty.GetValue();
        }
        set
        {
            CompetitionBonusTimeValueProperty.SetValue(value);
        }
    }

    public Property<bool> SpeedupMiddleVisibleProperty
    {
        get
        {
            return _privateSpeedupMiddleVisibleProperty;
        }
    }

    public bool SpeedupMiddleVisible
    {
        get
        {
            return SpeedupMiddleVisibleProperty.GetValue();
        }
        set
        {
            SpeedupMiddleVisibleProperty.SetValue(value);
        }
    }

    public Property<bool> SpeedupRightVisibleProperty
    {
        get
        {
            return _privateSpeedupRightVisibleProperty;
        }
    }

    public bool SpeedupRightVisible
    {
        get
        {
            return SpeedupRightVisibleProperty.GetValue();
        }
        set
        {
            SpeedupRightVisibleProperty.SetValue(value);
        }
    }

    public override Transform ContentTransform
    {
        get
        {
            return Instance.transform.Find("content");
        }
    }

    public override Point PreferableSize
    {
        get
        {
            bool isAnyVisible = false;

            // ORs Visible over every child, so one visible child is enough, and with no children
            // the flag is false. It goes to the size controller before base.PreferableSize
            // computes the size.
            for (int i = 0; i < ChildCount; i++)
            { 
                isAnyVisible |= GetChild(i).Visible;
            }

            _preferableSizeController.SetParameter("isAnyVisible", isAnyVisible);

            return base.PreferableSize;
        }
    }

    public void DetailBtnClick()
    {
        // A march without a user has no statistic to request.
        if (_march.User == null)
        {
            return;
        }

        // Subscribing before the request means a reply raised during RequestStatistic still
        // reaches the handler.
        CoreBase.Game.EnemyManager.StatisticReceived += DetailBtnClickHandler;
        CoreBase.Game.EnemyManager.RequestStatistic(_march.User.Id);   
    }

    public void GoToPoint()
    {
        CoreBase.Game.KingdomManager.NavigateToLocation(MarchBase.Location.Point, true);
    }

    public override void Clean()
    {
        // The statistic handler is removed here too, for a panel closed before a requested reply
        // arrives.
        base.Clean();

        CoreBase.Game.CompetitionsManager.Changed -= CompetitionsChangedHandler;
        CoreBase.Game.EnemyManager.StatisticReceived -= DetailBtnClickHandler;
    }

    protected virtual void CreateButtons()
    {
    }

    protected override void CreateControls()
    {
        // The layout type is set first, then subclass buttons come before the base controls. The
        // hint must exist before UpdateCompetitionBonus registers targets on it.
        _layoutType = LayoutType.Horizontal;

        CreateButtons();

        SoundManager.Instance.PlaySoundByName("campaigns", string.Empty);

        _hint = new HintControl(Parent.Instance.gameObject, 50);

        base.CreateControls();
        
        UpdateCompetitionBonus();

        // Subscribed after the first UpdateCompetitionBonus call; Clean removes it.
        CoreBase.Game.CompetitionsManager.Changed += CompetitionsChangedHandler;
    }

    protected override void MarchChanged(global::UpdateTypes type, int cityId, string key)
    {
        base.MarchChanged(type, cityId, key);

        // Every march change rechecks the competition bonus, which depends on the march direction.
        UpdateCompetitionBonus();
    }
    
    protected override void UpdateTime()
    {
        base.UpdateTime();
 
        PanelData data = new PanelData();

        // A returning march shows the ReturnArmiesBack bonus, all others StopResourceProduction.
        // The bracketed tags color the text; a value of 15 puts "[-][FEDF03]15%[-]" into the
        // localized placeholder.
        if (_march.Direction ==  MarchDirection.Return)
        {
            var val = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.ReturnArmiesBack);
            data.Set("text", string.Format("[FFE49C]" + Language.Common.TimeDicreasedOn, "[-][FEDF03]" + val + "%[-]"));
        }
        else
        {
            var val = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(BonusType.StopResourceProduction);
            data.Set("text", string.Format("[FFE49C]" + Language.Common.TimeDicreasedOn, "[-][FEDF03]" + val + "%[-]"));
        }

        _hint.SetData(data);
    }

    protected override void UpdateData()
    {
        base.UpdateData();

        UpdatePosition();
    }

    protected virtual void UpdatePosition()
    {
        // Own marches show the march's location. For someone else's march the position is
        // Data.City.Point, the point of the city in Data.
        Point point = MarchBase.Location.Point;

        if (!IsMyMarch)
        {
            point = Data.City.Point;
        }

        Position = Helper.CoordToUIString(point, true);
    }

    protected override string GetAttackDescription()
    {
        // For someone else's attack, when DataHelper.CanShowMarchValue with 3 is false only the
        // player's location is filled in. Otherwise the attacker's name is added as well.
        if (!IsMyMarch)
        {
            if (!DataHelper.CanShowMarchValue(MarchBase, 3))
            {
                return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.YourLocationNAttacksUnknownJarl), GetMyLocationName());
            }

            return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.YourLocationNAttacksJarlN), GetMyLocationName(), GetOtherUserName());
        }

        // For an own attack the sentence follows the direction. For ToCenter, ReverseToCenter and
        // Assault, a city target is named by its owner and any other target by location.
        bool isCityLocation = MarchBase.Location.Type == LocationType.City;

        switch (MarchBase.Direction)
        {
            case MarchDirection.ToCenter:
            case MarchDirection.ReverseToCenter:
                if (isCityLocation)
                {
                    return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.YouAttackCityOfJarlN), GetOtherUserName());
                }
                return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.YouAttackLocationN), GetOtherLocationName());

            // Return uses the resource-production text and Assault the troop-returns text, each
            // filled with the other location's name.
            case MarchDirection.Return:
                return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.ResourceProductionInLocationNInProgress), GetOtherLocationName());

            case MarchDirection.Assault:
                if (isCityLocation)
                {
                    return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.TroopReturnsFromCityJarlN), GetOtherUserName());
                }
                return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.TroopReturnsFromLocationN), GetOtherLocationName());

        }
        return "TODO";
    }

    protected override string GetReinforceDescription()
    {
        // For own reinforcements a kingdom location is named by location, anything else by the
        // other user's name.
        if (IsMyMarch)
        {
            switch (MarchBase.Direction)
            {
                case MarchDirection.ToCenter:
                case MarchDirection.ReverseToCenter:
                    if (MarchBase.Location.Type == LocationType.Kingdom)
                    {
                        return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.ReinforceSendInLocationN), GetOtherLocationName());
                    }
                    return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.YouSentReinforcementsToJarlN), GetOtherUserName());

                case MarchDirection.Assault:
                    if (MarchBase.Location.Type == LocationType.Kingdom)
                    {
                        return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.TroopReturnsFromLocationN), GetOtherLocationName());
                    }
                    return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.TroopReturnsFromCityJarlN), GetOtherUserName());
            }

            return "TODO";
        }

        // Someone else's reinforcement to a non-kingdom target names the sender and the player's
        // own location; the Assault branch matches the own case.
        switch (MarchBase.Direction)
        {
            case MarchDirection.ToCenter:
            case MarchDirection.ReverseToCenter:
                if (MarchBase.Location.Type == LocationType.Kingdom)
                {
                    return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.ReinforceSendInLocationN), GetOtherLocationName());
                }
                return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.JarlNSentReinforcementToLocationN), GetOtherUserName(), GetMyLocationName());

            case MarchDirection.Assault:
                if (MarchBase.Location.Type == LocationType.Kingdom)
                {
                    return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.TroopReturnsFromLocationN), GetOtherLocationName());
                }
                return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.TroopReturnsFromCityJarlN), GetOtherUserName());
        }

        return "TODO";
    }

    protected override string GetSpyDescription()
    {
        // Spy text does not depend on ownership, and Return is grouped with the outbound
        // directions.
        switch (MarchBase.Direction)
        {
            case MarchDirection.ToCenter:
            case MarchDirection.ReverseToCenter:
            case MarchDirection.Return:
                // Kingdom tiles, monster lairs and resource locations get the location sentence,
                // anything else the city sentence. Every branch fills in GetOtherLocationName.
                if (MarchBase.Location.Type == LocationType.Kingdom || MarchBase.Location.IsMonsterLair || DataHelper.IsResourceLocation(MarchBase.Location.Type))
                {
                    return string.Format(GetDescriptionText(Language.ReportsMoreDetailed_Dialogs.YouSentEspionageToLocationN), GetOtherLocationName());
                }
                return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.YouSentEspionageIntoCityJarlN), GetOtherLocationName());

            case MarchDirection.Assault:
                if (MarchBase.Location.Type == LocationType.Kingdom || MarchBase.Location.IsMonsterLair || DataHelper.IsResourceLocation(MarchBase.Location.Type))
                {
                    return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.TroopReturnsFromLocationN), GetOtherLocationName());
                }
                return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.TroopReturnsFromCityJarlN), GetOtherLocationName());
        }

        return "TODO";
    }
    
    protected override string GetSupportDescription()
    {
        // Outgoing own support names both the receiving user and location; its Assault branch uses
        // the troop-returns text with the location name.
        if (IsMyMarch)
        {
            switch (MarchBase.Direction)
            {
                case MarchDirection.ToCenter:
                case MarchDirection.ReverseToCenter:
                    return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.YouSentResourcesToJarlNInCityN), GetOtherUserName(), GetOtherLocationName());

                case MarchDirection.Assault:
                    return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.TroopReturnsFromCityJarlN), GetOtherLocationName());
            }
            return "TODO";
        }

        // Support from someone else names only the sender.
        switch (MarchBase.Direction)
        {
           case MarchDirection.ToCenter:
           case MarchDirection.ReverseToCenter:
               return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.JarlNSentYouResources), GetOtherUserName());
            case MarchDirection.Assault:
                return string.Format(GetDescriptionText(Language.CommandCenter_MarchMoreDetailed_Screen.TroopReturnsFromCityJarlN), GetOtherLocationName());
        }
 
        return "TODO";
    }
    
    private void UpdateCompetitionBonus()
    {
        // Both objects are looked up under progress/ProgressValue on every call. The bonus label
        // is the hint target, with the timer object passed alongside.
        var timerGameObj = Instance.transform.Find("progress/ProgressValue/Timer").gameObject;
        var competitionBonusGameObj = Instance.transform.Find("progress/ProgressValue/CompetitionBonusTime").gameObject;
        
        if (_march.Direction == MarchDirection.Return)
        {
            BonusType bonusType = BonusType.ReturnArmiesBack;
            
            int bonus = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(bonusType);
            // The bonus shows only once the forced tutorial is finished and the bonus is positive.
            // The text is built even when hidden: 20 gives "-20%" and 0 gives "-0%".
            CompetitionBonusTime = TutorialManager.Instance.ForceTutorialFinished && bonus > 0;
            CompetitionBonusTimeValue = string.Format("-{0}%", bonus);

            if (CompetitionBonusTime)
            {
                // Register and unregister both pass 1 as the last argument, so the two branches
                // toggle the same hint entry.
                _hint.RegisterTarget(competitionBonusGameObj, timerGameObj, this, null, null, 5, 1);
            }
            else
            {
                _hint.UnregisterTarget(1);
            }

            return;
        }
        else
        {
            BonusType bonusType = BonusType.StopResourceProduction;

            int bonus = CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(bonusType);
            CompetitionBonusTime = TutorialManager.Instance.ForceTutorialFinished && bonus > 0;
            CompetitionBonusTimeValue = string.Format("-{0}%", bonus);

            // Unlike the return branch, this one checks the hint and both game objects before
            // registering.
            if (_hint != null)
            {
                if (CompetitionBonusTime && competitionBonusGameObj != null && timerGameObj != null)
                {
                    _hint.RegisterTarget(competitionBonusGameObj, timerGameObj, this, null, null, 5, 1);
                }
                else
                {
                    _hint.UnregisterTarget(1);
                }
            }

            return;
        }
    }

    /// <summary>
    /// Runs on CompetitionsManager.Changed while subscribed, so bonus changes reach the panel
    /// without a march change.
    /// </summary>
    private void CompetitionsChangedHandler()
    {
        UpdateCompetitionBonus();
    }
    
    private void DetailBtnClickHandler(UserStatistic v)
    {
        // Removes itself first, so each request opens the enemy panel once. The statistic is
        // passed to EnemyPlayerPanel under the key "user".
        CoreBase.Game.EnemyManager.StatisticReceived -= DetailBtnClickHandler;

        PanelData pd = new PanelData();
        pd.Set<UserStatistic>("user", v);
        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<EnemyPlayerPanel>(), pd);
    }
}
