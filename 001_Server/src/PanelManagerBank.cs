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

    /// <summary>
    /// The bank, recording what sent the player there (BillingStatistics). A positive
    /// requiredMoney closes it once the player has that much gold, a negative one after any
    /// purchase; withoutRegular leaves the simple offers out.
    /// </summary>
    public static void OpenBank(int requiredMoney = 0, bool withoutRegular = false)
    {
        BillingStatistics.DepositTriggerEvent(BillingStatistics.TriggerType);
        OpenBankWithoutTrigger(requiredMoney, withoutRegular);
    }

    public static void OpenBankWithoutTrigger(int requiredMoney, bool withoutRegular)
    {
        PanelData data = new PanelData();
        data.Set("requiredMoney", requiredMoney);
        data.Set("withoutRegular", withoutRegular);
        Instance.OpenPanel(IoCSetup.ResolveType<BankPanel>(), data);
    }

    /// <summary>
    /// The alliance store.
    /// </summary>
    public static void OpenAllianceStore()
    {
        Instance.OpenPanel(typeof(AllianceMarketPanel), new PanelData());
    }

    /// <summary>
    /// The wall of the alliance.
    /// </summary>
    public static void OpenAllianceWall(Data.AllianceData alliance)
    {
        PanelData data = new PanelData();
        data.Set("alliance", alliance);
        Instance.OpenPanel(typeof(AllianceWallPanel), data);
    }

    /// <summary>
    /// The statistics of the alliance of that id.
    /// </summary>
    public static void OpenAllianceStatistics(int allianceId)
    {
        PanelData data = new PanelData();
        data.Set("allianceId", allianceId);
        Instance.OpenPanel(typeof(AllianceStatisticsPanel), data);
    }

    /// <summary>
    /// "Not enough gold": Yes opens the bank until the player has money gold.
    /// </summary>
    public static void OpenNotEnoughtMoneyDialog(string caption = null, string text = null, int money = 0)
    {
        OpenAlertDialog(caption ?? Language.Message.Attention,
            text ?? Language.Message.ImpossibleToPerformActionNotEnoughGoldGoToBankToBuyGold,
            () =>
            {
                Back();
                OpenBank(money);
            },
            Language.Common.Yes, Back, Language.Common.Noo);
    }

    /// <summary>
    /// The quest list (kept between openings); a row opens the quest's details.
    /// </summary>
    public static void OpenQuests()
    {
        Instance.OpenPanel(IoCSetup.ResolveType<QuestListPanel>());
    }

    /// <summary>
    /// The task list (kept between openings); a running task's Speed up opens its speed-up panel.
    /// </summary>
    public static void OpenTasks()
    {
        Instance.OpenPanel(IoCSetup.ResolveType<TasksPanel>());
    }

    /// <summary>
    /// The promo code entry; a typed code is sent, and prm.suc opens the reward.
    /// </summary>
    public static void OpenPromocode()
    {
        Instance.OpenPanel(IoCSetup.ResolveType<PromocodePanel>(), new PanelData());
    }
}
