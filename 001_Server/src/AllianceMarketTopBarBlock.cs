/*
 * Shows the user's points balance at the top of the alliance market: valour points when substate
 * is 1, loyalty points otherwise. It also shows a link that opens the explanation panel for the
 * same substate. CreateControls fills the label, count and icon sprite, then subscribes to
 * alliance and user change events. Both handlers rewrite only the count, and Clean removes both
 * subscriptions.
 */
using UnityEngine;

internal class AllianceMarketTopBarBlock : DynamicControl
{
    private const string WHAT_THIS_LINK_SOUND = "click_base";

    /// <summary>
    /// 1 selects valour points, any other value loyalty points; it is also passed on to the
    /// explanation panel.
    /// </summary>
    private int _substate;

    private readonly EZData.Property<string> _privateLoyaltyLabelProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateLoyaltyCountProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateWhatThisLinkTextProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privatePointsIconProperty = new EZData.Property<string>();

    public AllianceMarketTopBarBlock(int substate) : base("AlliancePanel/AllianceMarket/AllianceMarketTopBar")
    {
        _substate = substate;
    }

    public EZData.Property<string> LoyaltyLabelProperty
    {
        get { return _privateLoyaltyLabelProperty; }
    }

    public string LoyaltyLabel
    {
        get { return LoyaltyLabelProperty.GetValue(); }
        set { LoyaltyLabelProperty.SetValue(value); }
    }

    public EZData.Property<string> LoyaltyCountProperty
    {
        get { return _privateLoyaltyCountProperty; }
    }

    public string LoyaltyCount
    {
        get { return LoyaltyCountProperty.GetValue(); }
        set { LoyaltyCountProperty.SetValue(value); }
    }

    public EZData.Property<string> WhatThisLinkTextProperty
    {
        get { return _privateWhatThisLinkTextProperty; }
    }

    public string WhatThisLinkText
    {
        get { return WhatThisLinkTextProperty.GetValue(); }
        set { WhatThisLinkTextProperty.SetValue(value); }
    }

    public EZData.Property<string> PointsIconProperty
    {
        get { return _privatePointsIconProperty; }
    }

    public string PointsIcon
    {
        get { return PointsIconProperty.GetValue(); }
        set { PointsIconProperty.SetValue(value); }
    }

    /// <summary>
    /// Passes the substate under "substate" in PanelData, which AllianceMarketWhatThisPanel reads
    /// to pick the matching explanation.
    /// </summary>
    public void WhatThisClick()
    {
        SoundManager.Instance.PlaySoundByName(WHAT_THIS_LINK_SOUND, false, string.Empty);
        PanelData panelData = new PanelData();
        panelData.Set("substate", _substate);
        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<AllianceMarketWhatThisPanel>(), panelData);
    }


    /// <summary>
    /// Removes the same two handlers CreateControls adds, so the managers stop calling into a
    /// closed bar.
    /// </summary>
    public override void Clean()
    {
        CoreBase.Game.AllianceManager.AllianceChanged -= AllianceChangedHandler;
        CoreBase.Game.UserManager.UserChanged -= UserChangedHandler;
        base.Clean();
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        LoyaltyLabel = string.Format(_substate == 1 ? Language.Common.PointsOfValour : Language.Common.PointsOfLoyalty);
        LoyaltyCount = Helper.ConvertIntNumberToString(_substate == 1
            ? CoreBase.Game.User.ValourPoints
            : CoreBase.Game.User.LoyaltyPoints);
        PointsIcon = _substate == 1 ? "doblest" : "loyalnost";

        // The [u] tags underline the link text in NGUI markup.
        WhatThisLinkText = "[u]" + Language.ClanStore_Dialog.WhatsThis + "[/u]";

        CoreBase.Game.AllianceManager.AllianceChanged += AllianceChangedHandler;
        CoreBase.Game.UserManager.UserChanged += UserChangedHandler;
    }

    private void UserChangedHandler()
    {
        LoyaltyCount = Helper.ConvertIntNumberToString(_substate == 1
            ? CoreBase.Game.User.ValourPoints
            : CoreBase.Game.User.LoyaltyPoints);
    }

    /// <summary>
    /// Ignores the update type and refreshes the count on any alliance change, unlike the order
    /// block, which reacts only to full updates.
    /// </summary>
    private void AllianceChangedHandler(UpdateTypes v)
    {
        LoyaltyCount = Helper.ConvertIntNumberToString(_substate == 1
            ? CoreBase.Game.User.ValourPoints
            : CoreBase.Game.User.LoyaltyPoints);
    }
}
