/*
 * Shows one alliance market entry with two modes, held in _substate. In market mode it shows a buy
 * button and prices in LoyaltyPoints. In catalog mode it shows an order button and prices in
 * ValourPoints, and the order button appears only for Assistant or Leader roles. CreateControls
 * fixes State to 4 and calls UpdateState(-1) to apply the substate given to the constructor.
 * UpdateData adds or hides a bonus block when the item has chest contents, and UpdateUserData
 * reads the count from the user's alliance market items. SetItem also subscribes to the alliance
 * manager's item event, and Clean removes that subscription.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class AllianceMarketItem : BuyableItem
{
    /// <summary>
    /// These substate values are compared in UpdateState and UpdateUserData. Any other value hides
    /// the buy button and uses ValourPoints, but skips the role check, so the order button stays
    /// visible and enabled.
    /// </summary>
    public const int MARKET_SUBSTATE = 0;
    public const int CATALOG_SUBSTATE = 1;

    /// <summary>
    /// Created lazily in UpdateData the first time an item with chest items is shown; it stays null
    /// until then.
    /// </summary>
    protected ShopItemBonusBlock _bonusBlock;
    protected int _substate;

    public AllianceMarketItem(int substate) : base("GameItem")
    {
        // With this off, BaseItem.UpdateData never calls LoadImage, and the bonus block is filled
        // with the same false flag.
        AutoLoadImage = false;
        _substate = substate;
    }
    //Property OrderButtonText
    private readonly EZData.Property<string> _privateOrderButtonTextProperty = new EZData.Property<string>();
    public EZData.Property<string> OrderButtonTextProperty
    {
        get{return _privateOrderButtonTextProperty;}
    }
    
    public string OrderButtonText
    {
        get{return OrderButtonTextProperty.GetValue();}
        set{OrderButtonTextProperty.SetValue(value);}
    }
    //Property OrderButtonVisible
    private readonly EZData.Property<bool> _privateOrderButtonVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> OrderButtonVisibleProperty
    {
        get{return _privateOrderButtonVisibleProperty;}
    }
    
    public bool OrderButtonVisible
    {
        get{return OrderButtonVisibleProperty.GetValue();}
        set{OrderButtonVisibleProperty.SetValue(value);}
    }
    //Property BuyButtonText
    private readonly EZData.Property<string> _privateBuyButtonTextProperty = new EZData.Property<string>();
    public EZData.Property<string> BuyButtonTextProperty
    {
        get{return _privateBuyButtonTextProperty;}
    }
    
    public string BuyButtonText
    {
        get{return BuyButtonTextProperty.GetValue();}
        set{BuyButtonTextProperty.SetValue(value);}
    }
    //Property BuyButtonVisible
    private readonly EZData.Property<bool> _privateBuyButtonVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> BuyButtonVisibleProperty
    {
        get{return _privateBuyButtonVisibleProperty;}
    }
    
    public bool BuyButtonVisible
    {
        get{return BuyButtonVisibleProperty.GetValue();}
        set{BuyButtonVisibleProperty.SetValue(value);}
    }
    //Property IconName
    private readonly EZData.Property<string> _privateIconNameProperty = new EZData.Property<string>();
    public EZData.Property<string> IconNameProperty
    {
        get{return _privateIconNameProperty;}
    }
    
    public string IconName
    {
        get{return IconNameProperty.GetValue();}
        set{IconNameProperty.SetValue(value);}
    }
    //Property OrderDisabled
    private readonly EZData.Property<bool> _privateOrderDisabledProperty = new EZData.Property<bool>();
    public EZData.Property<bool> OrderDisabledProperty
    {
        get{return _privateOrderDisabledProperty;}
    }
    
    public bool OrderDisabled
    {
        get{return OrderDisabledProperty.GetValue();}
        set{OrderDisabledProperty.SetValue(value);}
    }
    //Property InfinityIconVisible
    private readonly EZData.Property<bool> _privateInfinityIconVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> InfinityIconVisibleProperty
    {
        get{return _privateInfinityIconVisibleProperty;}
    }
    
    public bool InfinityIconVisible
    {
        get{return InfinityIconVisibleProperty.GetValue();}
        set{InfinityIconVisibleProperty.SetValue(value);}
    }

    public override Point PreferableSize
    {
        get
        {
            // Height grows by the block's own preferred height minus 6 only while the block is
            // visible. For example, a block 100 high gives 768 x 316, and no block gives 768 x
            // 222.
            int heightOffset = (_bonusBlock != null && _bonusBlock.Visible? _bonusBlock.PreferableSize.Y - 6 : 0);
            return new Point(768, 222 + heightOffset);
        }
    }

    //--------------------------------------------------------------------------
    public void Order()
    {
        // Order and Buy differ only in the subtype passed to the same order panel: 1 here and 4 in
        // Buy.
        SoundManager.Instance.PlaySoundByName("click_base");

        var panelDataOrder = new PanelData();
        panelDataOrder.Set("item", Item);
        panelDataOrder.Set("subtype", 1);
        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<AllianceMarketOrderPanel>(), panelDataOrder, -1f);
    }

    public override void Buy()
    {
        // This replaces BuyableItem.Buy entirely, so the validator, the money check and the server
        // call from the base class are not run here.
        SoundManager.Instance.PlaySoundByName("click_base");

        var panelDataOrder = new PanelData();
        panelDataOrder.Set("item", Item);
		panelDataOrder.Set("subtype", 4);
        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<AllianceMarketOrderPanel>(), panelDataOrder, -1f);
    }

    /// <summary>
    /// Empty and not calling base, so BaseItem's IBaseItemHelper.RectChange is not invoked for this
    /// item.
    /// </summary>
    protected override void RectChanged()
    {

    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // 4 equals BaseItem.ALLIANCE_MARKET_STATE. Passing -1 keeps the substate set in the
        // constructor.
        State = 4;
        PriceVisible = true;
        UpdateState(-1);
    }

    protected override void UpdateData()
    {
        // base.UpdateData fills the title, description and count; the texts set after it overwrite
        // ItemCountTitile from the base.
        base.UpdateData();
        BuyButtonText = Language.Common.Buy;
        OrderButtonText = Language.Common.Procure;
        ItemCountTitile = Language.ClanStore_Dialog.InTheStore;

        // BaseItem.CreateControls calls UpdateData again once Instance exists, so the bonus block
        // is built on that pass.
        if(Instance == null)
            return;

        var hasChest = Item != null && Item.ChestItems.Count > 0;

        if (hasChest )
        {
            // The spacer and the block are added together only once. Later calls only show the
            // block again and refill it, with all of it wrapped in LockUpdate(true) and
            // LockUpdate(false).
            LockUpdate(true);
            if (_bonusBlock == null)
            {
                //void top
                var vBorderSpacingControl = new VBorderSpacingControl(220);
                AddChild(vBorderSpacingControl);

                _bonusBlock = IoCSetup.Resolve<ShopItemBonusBlock>();
                AddChild(_bonusBlock);
            }
            else
            {
                _bonusBlock.Visible = true;
            }

            // The old children are cleared before filling, so rebinding to another item does not
            // stack the previous chest contents.
            _bonusBlock.CleanChilds();
            _bonusBlock.FillItems(Item.ChestItems, AutoLoadImage);
            LockUpdate(false);
        }
        else
        {
            if(_bonusBlock != null)
                _bonusBlock.Visible = false;
        }
    }

	/// <summary>
	/// A negative argument keeps the current substate. Catalog mode for a user whose role is
	/// neither Assistant nor Leader hides and disables the order button. In every other case the
	/// order button is visible exactly when the buy button is hidden: market gives buy shown and
	/// order hidden, while catalog with Leader gives buy hidden and order shown. Price is not
	/// refreshed here; it follows _substate only on the next UpdateUserData.
	/// </summary>
	public void UpdateState(int substate = -1)
	{
        if (substate >= 0)
        {
            _substate = substate;
        }

		BuyButtonVisible = (_substate == MARKET_SUBSTATE);
        IconName = (_substate == MARKET_SUBSTATE ? "loyalnost" : "doblest");
        if (_substate == CATALOG_SUBSTATE && CoreBase.Game.User.AllianceRole != AllianceMemberRoleType.Assistant && CoreBase.Game.User.AllianceRole != AllianceMemberRoleType.Leader)
		{
            OrderButtonVisible = false;
            OrderDisabled = true;
		}
		else
		{
            OrderButtonVisible = !BuyButtonVisible;
            OrderDisabled = false;
		}
	}

    public override void SetItem(DictionaryInfo.Item item)
    {
        // base.SetItem handles the ItemManager subscription and calls UpdateData; the alliance
        // event is subscribed here on top of that.
        base.SetItem(item);
        // Any earlier subscription is removed first, so the handler is attached once.
        CoreBase.Game.AllianceManager.AllianceItemsChanged -= AllianceItemsChangedHandler;
        CoreBase.Game.AllianceManager.AllianceItemsChanged += AllianceItemsChangedHandler;
    }
    
    public override void Clean()
    {
        // Both this subscription and, through base.Clean, the ItemManager one are removed.
        CoreBase.Game.AllianceManager.AllianceItemsChanged -= AllianceItemsChangedHandler;
        base.Clean();
    }

    private void AllianceItemsChangedHandler(List<int> itemIds)
    {
        // Routes alliance changes through the base handler, which refreshes only when itemIds
        // contains this item's Id, and then runs the override below.
        ItemsChangedHandler(UpdateTypes.Update, itemIds);
    }
    
    protected override void UpdateUserData()
    {
        if(Item == null)
            return;

        // The currency follows the mode: for example, market shows LoyaltyPoints and catalog shows
        // ValourPoints.
        Price = Helper.FormatNumberWithSeparator(_substate == MARKET_SUBSTATE? Item.LoyaltyPoints: Item.ValourPoints);

        // Reset before the lookup so an infinity state left from a previous item does not carry
        // over.
        InfinityIconVisible = false;
        CountNumberVisible = !InfinityIconVisible;

        // A negative stored count means unlimited: -1 shows the infinity icon and hides the
        // number, while 5 shows "5". An item missing from the dictionary shows 0.
        if (CoreBase.Game.User.AllianceMarketItems.ContainsKey(Item.Id))
        {
            Count = CoreBase.Game.User.AllianceMarketItems[Item.Id].Count;

            InfinityIconVisible = Count < 0;
        }
        else
        {
            Count = 0;
        }

        CountNumberVisible = !InfinityIconVisible;

        CountValue = Helper.FormatNumberWithSeparator(Count);
    }
    //--------------------------------------------------------------------------
    private void RemoveFromList()
    {
        // Runs only while attached to a parent; it detaches the item and then Clean drops both
        // event subscriptions.
        if (Parent != null)
        {
            Parent.RemoveChild(this);
            Clean();
        }
    }
}
