using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// The hero's experience items: a captioned panel over the item shop's list of hero experience
/// items, opened by PanelManager.ShowHeroXpItems.
/// </summary>
public class HeroXpItemsPanel : HeroItemsPanel
{
    protected override ItemType ItemType
    {
        get { return ItemType.HeroXp; }
    }

    protected override string PanelCaption
    {
        get { return Language.PalaceWarrior_BuyHeroExperience_Screen.Win_Name; }
    }
}
