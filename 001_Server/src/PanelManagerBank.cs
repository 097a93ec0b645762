/// <summary>
/// Openers of the bank, promo code, alliance, quest and task screens.
/// </summary>
public partial class PanelManager
{
    /// <summary>
    /// The gifts of an activated promo code (User.PromoAwardPresents).
    /// </summary>
    public static void OpenPromoReward()
    {
        Instance.OpenPanel(IoCSetup.ResolveType<PromocodeRewardPanel>(), new PanelData());
    }
}
