/// <summary>
/// The openers of the jewellery screens.
/// </summary>
public partial class PanelManager
{
    /// <summary>
    /// The attention dialog of a gem slot that cannot be used, with the reason.
    /// </summary>
    public static void OpenJewelSlotErrorDialog(string text)
    {
        PanelData data = new PanelData();
        data.Set("text", text);
        Instance.OpenPanel(IoCSetup.ResolveType<JewelSlotAlertDialog>(), data);
    }
}
