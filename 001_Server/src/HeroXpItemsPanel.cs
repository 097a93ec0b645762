/// <summary>
/// The hero's experience items: a captioned panel over the item shop's list of hero experience
/// items, opened by PanelManager.ShowHeroXpItems.
/// </summary>
public class HeroXpItemsPanel : CaptionPanel
{
}
