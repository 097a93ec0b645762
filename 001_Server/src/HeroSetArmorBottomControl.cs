/// <summary>
/// Bottom bar whose GoToCraftBtn opens the armor crafting panel for the "armor" entry in the panel
/// data, doing nothing when it is null.
/// </summary>
public class HeroSetArmorBottomControl : DynamicControl
{
    public HeroSetArmorBottomControl()
        : base("Hero/HeroSets/HeroSetArmorBottomControl")
    {
    }

    public void GoToCraftBtn()
    {
        var armor = Data.Get<DictionaryInfo.Armor>("armor");
        if (armor != null)
        {
            PanelManager.OpenCraftArmorPanel(armor,false);
        }
    }
}
