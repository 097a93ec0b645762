/*
 * Shows one alliance member as a list row with a name, an avatar and a button labelled with the
 * Help text. Clicking the button runs two checks and either shows an alert or opens the
 * send-resource panel for that member. Member data comes from the constructor or from UpdateInfo,
 * and InitInfo fills the name, avatar and opacity from it. A row built with null data shows only
 * the button label until UpdateInfo supplies a non-null member.
 */
using EZData;
using UnityEngine;

public class AllianceMemberBlock : ControlWithAvatar
{
    /// <summary>
    /// The member this row shows. It may be null, and then InitInfo is skipped.
    /// </summary>
    private Data.AllianceMemberData _allianceMemberData;

    private readonly Property<string> _privateNameProperty = new Property<string>();
    public Property<string> NameProperty
    {
        get {
            return this._privateNameProperty;
        }
    }

    public string Name
    {
        get {
            return this.NameProperty.GetValue();
        }
        set {
            this.NameProperty.SetValue(value);
        }
    }

    private readonly Property<string> _privateControlTextProperty = new Property<string>();
    public Property<string> ControlTextProperty
    {
        get {
            return this._privateControlTextProperty;
        }
    }

    public string ControlText
    {
        get {
            return this.ControlTextProperty.GetValue();
        }
        set {
            this.ControlTextProperty.SetValue(value);
        }
    }

    /// <summary>
    /// The base control is built from this prefab path. The member data is only stored here; the
    /// display is filled later, in CreateControls.
    /// </summary>
    public AllianceMemberBlock(Data.AllianceMemberData allianceMemberData) : base("BuildingsPanel/Market/AllianceMemberBlock")
    {
        _allianceMemberData = allianceMemberData;
    }

    /// <summary>
    /// The checks run in a fixed order, and each failure shows its own alert and stops. A kingdom
    /// mismatch is tested before the march limit. The send-resource panel opens only when both
    /// checks pass, and it gets the member and Data.CityId.
    /// </summary>
    public void ControlClick()
    {
        // The member counts as being in another kingdom when the Z of its location differs from
        // the current city's KingdomId.
        if (CoreBase.Game.User.CurrentCity.KingdomId != _allianceMemberData.User.Location.Point.Z)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                                         Language.KingdomsWar.YouCannotHelpThisJarlBecauseInAnotherKingdom,
                                         PanelManager.Back,
                                         Language.Common.Close);
            return;
        }
        else if (Data.City.March.Count >= DataHelper.GetMaxMarch(Data.CityId))
        {
            // This alert is reached when Data.City already has as many marches as
            // DataHelper.GetMaxMarch allows for Data.CityId. For example, with 3 marches and a
            // maximum of 3, the test 3 >= 3 blocks the send.
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                                         string.Format(Language.Market_Dialog.ReachedMaxNumberOfTradingCaravansSentAtTheSameTime),
                                         PanelManager.Back,
                                         Language.Common.Close);
            return;
        }
 
        PanelManager.OpenSendResourcePanel(_allianceMemberData, Data.CityId);
    }

    public Data.AllianceMemberData MemberData
    {
        get
        {
            return _allianceMemberData;
        }
    }

    /// <summary>
    /// The new data is stored even when it is null. A null value skips the refresh, so the name and
    /// avatar already on screen stay as they were.
    /// </summary>
    public void UpdateInfo(Data.AllianceMemberData data)
    {
        _allianceMemberData = data;
        if (_allianceMemberData == null) return;
        InitInfo();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        
        // The label is set before the null check, so even a row without member data shows it.
        ControlText = Language.Common.Help;
        if (_allianceMemberData == null) return;
        InitInfo();
    }

    private void InitInfo()
    {
        Name = DataHelper.GetUserName(_allianceMemberData.User);
        InitAvatar(_allianceMemberData.User.Photo);

        // Opacity is changed only for other users in the same alliance: 0.6 when they are in
        // another kingdom, otherwise 1. The user's own row and rows from other alliances keep
        // their current alpha.
        if (CoreBase.Game.User.Id != _allianceMemberData.User.Id && _allianceMemberData.User.Alliance.Id ==
            CoreBase.Game.User.Alliance.Id)
        {
            var widget = Instance.transform.GetComponent<UIWidget>();
            widget.alpha = (CoreBase.Game.User.CurrentCity.KingdomId != _allianceMemberData.User.Location.Point.Z) ? 0.6f : 1f;
        }
    }
}
