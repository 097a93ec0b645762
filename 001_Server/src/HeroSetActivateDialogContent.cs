/*
 * Binds the activation potion's icon, price, owned count and text into a dialog prefab, and sends
 * the set activation request to the server. CreateControls fills the bound properties once. Use
 * activates with a potion the user owns; BuyAndUse first checks gold and also asks the server to
 * pay. Both set _waitingForUse and attach WaitUseCommandHandler to BasePlugin.Waiting, and that
 * handler clears the flag and detaches itself on the first notice that is not None. Clean also
 * detaches the handler, so a closed dialog stops listening.
 */
using UnityEngine;
using Braredex.Vikings.Server.API.Dictionary;

public class HeroSetActivateDialogContent : DynamicControl
{
    private readonly EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateItemDescriptionProperty = new EZData.Property<string>();
    private readonly EZData.Property<Texture2D> _privateImageProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<string> _privateCountProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privatePriceProperty = new EZData.Property<string>();
    private readonly EZData.Property<bool> _privatehasItemProperty = new EZData.Property<bool>();
    /// <summary>
    /// Blocks a second activation request while one is pending; Use or BuyAndUse sets it, and only
    /// WaitUseCommandHandler clears it.
    /// </summary>
    private bool _waitingForUse;

    public HeroSetActivateDialogContent() : base("hero/HeroSets/HeroSetActivateDialogContent") {}
    
    public const string DescriptionColor = "dca563";
    public const string DescriptionItemColor = "ffe49c";

    #region Properties

    public EZData.Property<string> TitleProperty
    {
        get { return _privateTitleProperty; }
    }
    
    public string Title
    {
        get { return TitleProperty.GetValue(); }
        set { TitleProperty.SetValue(value); }
    }
    
    public EZData.Property<string> ItemDescriptionProperty
    {
        get { return _privateItemDescriptionProperty; }
    }
    
    public string ItemDescription
    {
        get { return ItemDescriptionProperty.GetValue(); }
        set { ItemDescriptionProperty.SetValue(value); }
    }
    
    public EZData.Property<Texture2D> ImageProperty
    {
        get { return _privateImageProperty; }
    }
    
    public Texture2D Image
    {
        get { return ImageProperty.GetValue(); }
        set { ImageProperty.SetValue(value); }
    }
    
    public EZData.Property<string> CountProperty
    {
        get { return _privateCountProperty; }
    }
    
    public string Count
    {
        get { return CountProperty.GetValue(); }
        set { CountProperty.SetValue(value); }
    }
    
    public EZData.Property<string> PriceProperty
    {
        get { return _privatePriceProperty; }
    }
    
    public string Price
    {
        get { return PriceProperty.GetValue(); }
        set { PriceProperty.SetValue(value); }
    }
    
    public EZData.Property<bool> hasItemProperty
    {
        get { return _privatehasItemProperty; }
    }
    
    public bool hasItem
    {
        get { return hasItemProperty.GetValue(); }
        set { hasItemProperty.SetValue(value); }
    }

    #endregion

    public void BuyAndUse()
    {
        // Repeated clicks are ignored until the previous request has produced a Waiting notice.
        if (_waitingForUse)
            return;

        var itemInfo = DataHelper.GetItemInfo(ItemType.HeroSetActivationPotion);
        // Compares the user's gold with the potion's RealMoney price. If there is too little, an
        // alert offers Yes, which opens the bank through OpenBankClick, or No, which goes back,
        // and no request is sent.
        if (CoreBase.Game.User.Money < itemInfo.RealMoney)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention, Language.Message.ImpossibleToPerformActionNotEnoughGoldGoToBankToBuyGold, OpenBankClick, Language.Common.Yes, PanelManager.Back, Language.Common.Noo, false);
            return;
        }
        
        _waitingForUse = true;
        // The final true asks the server to pay for the activation, where Use passes false; the
        // set id comes from the panel's "setId" data.
        CoreBase.Server.Hero.ActivateSet(CoreBase.Game.User.CurrentCityId, Data.Get<int>("setId"), true);
        Server.BasePlugin.Waiting += WaitUseCommandHandler;
    }

    public void Use()
    {
        if (_waitingForUse)
            return;

        CoreBase.Server.Hero.ActivateSet(CoreBase.Game.User.CurrentCityId, Data.Get<int>("setId"), false);
        SoundManager.Instance.PlaySoundByName(SoundNames.construction_destruction);
        _waitingForUse = true;
        Server.BasePlugin.Waiting += WaitUseCommandHandler;
    }

    public override void Clean()
    {
        base.Clean();
        // Removing the handler here covers a dialog closed before any reply arrives; removing a
        // handler that is not attached does nothing.
        Server.BasePlugin.Waiting -= WaitUseCommandHandler;
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        var itemInfo = DataHelper.GetItemInfo(ItemType.HeroSetActivationPotion);
        var userItem = DataHelper.GetUserItem(ItemType.HeroSetActivationPotion);

        SetImage(ImageProperty, itemInfo.IconURL);
        Title = Language.SetHero.ActivationOfSetHeroCaption_ActualSetWillBeReplaced;
        // Wraps the localized text in NGUI colour tags and inserts the potion's localized name,
        // bold and in the lighter colour, as format argument {0}.
        ItemDescription = ("[dca563]" + string.Format(Language.SetHero.ActivationOfSetHeroCaption_IfYouHaveItemCanAlwaysActivateSet, "[ffe49c][b]" + Language.Items.Name[itemInfo.Id] + "[/b][-]")) + "[-]";
        // A null user item counts as zero owned, so hasItem is false and the count line ends in
        // "x0".
        var count = userItem != null ? userItem.Count : 0;
        hasItem = count > 0;
        Count = Language.BuildingInfo.PlayerHas + " x" + Helper.FormatNumberWithSeparator(count, 0);
        Price = Helper.FormatNumberWithSeparator(itemInfo.RealMoney, 0);
    }

    private void OpenBankClick()
    {
        // Goes back from the alert before opening the bank.
        PanelManager.Back();
        PanelManager.OpenBank();
    }

    private void WaitUseCommandHandler(string message, CommandWaitingType command, int error)
    {
        // None notices are skipped and the subscription stays. Any other command ends the wait,
        // but only End switches the building panel to tab 1 (when that panel exists) and steps
        // back twice through PanelManager.
        if (command == CommandWaitingType.None)
            return;
        _waitingForUse = false;
        Server.BasePlugin.Waiting -= WaitUseCommandHandler;
        if (command != CommandWaitingType.End)
            return;
        
        var buildingPanel = PanelManager.Instance.GetPanel<BuildingPanel>();
        if (buildingPanel != null)
        {
            buildingPanel.SetTab(1);
        }
        PanelManager.Back();
        PanelManager.Back();
    }
}
