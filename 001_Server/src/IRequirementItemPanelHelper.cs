/// <summary>
/// Adds what RequirementItemPanel shows between its caption and its item list.
/// </summary>
public interface IRequirementItemPanelHelper
{
    void AddTopBorder(CaptionPanel panel);
}

/// <summary>
/// The default: nothing, as the list draws its own top border (ItemShopContent.AddTopBorder). A
/// platform with another caption registers its own helper with IoCSetup.
/// </summary>
public class RequirementItemPanelHelper : IRequirementItemPanelHelper
{
    public void AddTopBorder(CaptionPanel panel)
    {
    }
}
