/*
 * Fills the explanation dialog for the alliance market. Substate 1 shows the item catalogue title
 * and text; any other value shows the store title and text. Each text is two localized paragraphs.
 * Cancel plays the close sound and returns to the previous panel.
 */
using UnityEngine;

internal class AllianceMarketWhatThisBlock : DynamicControl
{
    /// <summary>
    /// Set once in the constructor and read in CreateControls to choose the title and text.
    /// </summary>
    private int _substate;

    private readonly EZData.Property<string> _privateMainTextProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateTitleLabelProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateCloseButtonTextProperty = new EZData.Property<string>();

    public AllianceMarketWhatThisBlock(int substate) : base("AlliancePanel/AllianceMarket/AllianceMarketWhatThis")
    {
        _substate = substate;
    }

    public EZData.Property<string> MainTextProperty
    {
        get { return _privateMainTextProperty; }
    }

    public string MainText
    {
        get { return MainTextProperty.GetValue(); }
        set { MainTextProperty.SetValue(value); }
    }

    public EZData.Property<string> TitleLabelProperty
    {
        get { return _privateTitleLabelProperty; }
    }

    public string TitleLabel
    {
        get { return TitleLabelProperty.GetValue(); }
        set { TitleLabelProperty.SetValue(value); }
    }

    public EZData.Property<string> CloseButtonTextProperty
    {
        get { return _privateCloseButtonTextProperty; }
    }

    public string CloseButtonText
    {
        get { return CloseButtonTextProperty.GetValue(); }
        set { CloseButtonTextProperty.SetValue(value); }
    }

    public void Cancel()
    {
        SoundManager.Instance.PlaySoundByName("window_close", string.Empty);
        PanelManager.Back();
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // The value comes from the "substate" panel data that the top bar's link sets, so the
        // explanation matches the mode the link was opened from.
        if (_substate == 1)
        {
            TitleLabel = Language.ClanStore_Dialog.ItemCatalogue;
            // The paragraphs are joined with two newlines so a blank line separates them; the
            // store branch below builds its text the same way.
            MainText = Language.ClanStore_Dialog.InThisSectionThe4thAnd5thRankPlayersClanChiefAndEldersCanProcureItemsUsingLoyaltyPointsAfterWhichOtherClanMembersCanPurchaseTheseItemsInTheClanStoreForProwessPoints
                       + "\n\n"
                       + Language.ClanStore_Dialog.YouCanGetProwessPointsByCompletingClanTasksAndByHelpingYourFellowClansmen;
        }
        else
        {
            TitleLabel = Language.ClanStore_Dialog.Store;
            MainText = Language.ClanStore_Dialog.InTheClanStoreAnyMemberOfTheClanCanUseTheirProwessPointsToPurchaseItemsProcuredForThemFromTheItemCatalogueByTheClanChiefOrElders
                       + "\n\n"
                       + Language.ClanStore_Dialog.YouCanAddToLoyaltyPointsByCompletingClanTasksAndByHelpingYourFellowClansmen;
        }

        // The close label is the same in both modes.
        CloseButtonText = Language.Common.Close;
    }
}
