/*
 * Fills the item dialog's scroll list with shop items or with the user's inventory for one
 * ItemGroup, narrowed by the "itemType" value in Data unless that is NONE. RebuildItems drives
 * each switch: it saves the old tab's scroll position and hides and empties all cards. It then
 * refills by reusing card children in order, adding pooled or IoC-resolved ones as needed, and
 * restores the new tab's position. In shop mode a coroutine then adds hidden ShopItem cards, one
 * per frame, that later fills reuse. Visibility changes load card images, and use clicks go to a
 * handler by item type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;

public class ItemShopContent : VerticalDynamicContent
{
    /// <summary>
    /// Holds the message block and all cards; it is created in CreateControls, so RebuildItems
    /// needs CreateControls to have run.
    /// </summary>
    private ListBox _list;
    /// <summary>
    /// Cards that already got Update() since the last rebuild; only the keys matter.
    /// </summary>
    private readonly Dictionary<BaseItem, bool> _updatedControls = new Dictionary<BaseItem, bool>();
    /// <summary>
    /// Sum of the border spacers' preferred heights, added up in AddTopBorder and CreateControls.
    /// </summary>
    private int _excludeHeight;
    /// <summary>
    /// The spacing and the "no items of this category" message are the list's first two children,
    /// shown only when an inventory group is empty.
    /// </summary>
    private SpacingControl _messageSpacing;
    private MessageBlock _message;
    /// <summary>
    /// Set when the shop top-up coroutine starts; FillShopItems starts a new one only when this is
    /// null.
    /// </summary>
    private IEnumerator _fillShopCoroutine;
    /// <summary>
    /// The mode and group of the current fill, which together form the key the scroll position is
    /// saved under.
    /// </summary>
    private bool _isInventory;
    private ItemGroup _group;
    /// <summary>
    /// Shows the competition-bonus hints; it is replaced on every rebuild, so only the current
    /// cards' targets are registered.
    /// </summary>
    private HintControl _hint;
    public EmptyHandler CloseItemShop;
    /// <summary>
    /// The ShopItem children other than own cards, taken at the start of each shop fill and reused
    /// in that order.
    /// </summary>
    private List<ShopItem> _shopItems;
    /// <summary>
    /// The list's InventoryItem cards after the last inventory fill; InventoryHintClick looks hints
    /// up in it by index.
    /// </summary>
    private List<InventoryItem> _inventoryItems;
    private IItemActionValidator _actionValidator;
    /// <summary>
    /// Dedicated cards keyed by item Id, kept across fills and left out of the pool; see OwnCard.
    /// </summary>
    private readonly Dictionary<int, BaseItem> _ownCards = new Dictionary<int, BaseItem>();

    public ItemShopContent() : base("EmptyControlWithBackground", 768)
    {
        _layoutType = LayoutType.Vertical;
        // One validator is resolved here and handed to every card this content makes.
        _actionValidator = IoCSetup.Resolve<IItemActionValidator>();
    }

    /// <summary>
    /// Both fill methods return at once for ItemGroup.NONE, which leaves every card hidden.
    /// </summary>
    public void RebuildItems(bool isInventory, ItemGroup group, bool forceRebuild = false)
    {
        // Saves under the old mode and group before the fields change; the key is the bool's text
        // followed by the group name, such as "False" plus the group's name.
        _list.SavePosition(_isInventory + _group.ToString());
        _isInventory = isInventory;
        _group = group;

        // A running top-up is stopped so it adds no cards during the refill; FillShopItems starts
        // it again.
        if (_fillShopCoroutine != null)
        {
            PanelManager.Instance.StopCoroutine(_fillShopCoroutine);
        }
        _fillShopCoroutine = null;
        LockUpdate(true);
        // The old hint is cleaned along with its targets, and a new one is bound to the list for
        // this fill.
        if (_hint != null)
        {
            _hint.Clean();
            _hint = null;
        }

        _hint = new HintControl(_list.Instance);
        // Cleared so every card updates again when it first shows after this refill.
        _updatedControls.Clear();
        // Hides every child, the message included, and clears each card's item, so the fills below
        // show only what they set.
        HideAll();
        // Scrolls to the top for the refill; RestorePosition then puts back the position last
        // saved for the new mode and group.
        _list.ScrollToPosition(0);
        
        if (isInventory)
            FillMyItems(group);
        else
            FillShopItems(group);
        
        LockUpdate(false);

        _list.RestorePosition(_isInventory+_group.ToString());
    }

    /// <summary>
    /// Stops the top-up first so it adds no cards to a list being pooled, and removes the
    /// ItemsChanged handler added in CreateControls.
    /// </summary>
    public override void Clean()
    {
        if (_fillShopCoroutine != null)
        {
            PanelManager.Instance.StopCoroutine(_fillShopCoroutine);
        }
        _fillShopCoroutine = null;
        CoreBase.Game.ItemManager.ItemsChanged -= ItemsChangedHandler;
        SaveItemsToPool();
        if (_hint != null)
        {
            _hint.Clean();
            _hint = null;
        }
        base.Clean();
    }

    private void SaveItemsToPool()
    {
        // The own cards are not pooled: a pooled one would come back for a plain card's type.
        foreach (BaseItem ownCard in _ownCards.Values)
        {
            _list.RemoveChild(ownCard);
            ownCard.Clean();
        }
        // Emptied so OwnCard builds fresh cards on a later fill.
        _ownCards.Clear();
        // Every BaseItem child left goes back to the pool for later GetControl calls, and then the
        // list's children are cleaned.
        _list.AddChildsToPool<BaseItem>();
        _list.CleanChilds();
    }

    protected virtual void AddTopBorder()
    {
        AddChild(new VBorderSpacingControl(11));
        // The last child is the spacer just added, so its height counts toward _excludeHeight.
        _excludeHeight += GetChild(ChildCount-1).PreferableSize.Y;
    }

    protected virtual void AddBottomBorder()
    {
        AddChild(new VBottomBorderSpacingControl(12));
    }
    
    /// <summary>
    /// Order matters: this content's children are top border, list and bottom border, and inside
    /// the list the spacing and message come before any card.
    /// </summary>
    protected override void CreateControls()
    {
        base.CreateControls();

        AddTopBorder();

        _list = this.AddChild<ListBox>();
        _list.ItemVisibleChanged += ItemVisibleChangedHandler;
        // With this set, the list reports cards entering and leaving view through
        // ItemVisibleChanged, which loads images and runs each card's first update.
        _list.DisableInvisibleItems = true;

        _messageSpacing = new SpacingControl(1, 1);
        _list.AddChild(_messageSpacing);
        _messageSpacing.Visible = false;
        _message = new MessageBlock(Language.Items_Store_Dialog.YouDontHaveItemsOfThisCategory) {IsFlexibleHeight = true};
        _list.AddChild(_message);
        _message.Visible = false;

        AddBottomBorder();
        
        // Adds the height of the last child, the bottom spacer added just above.
        _excludeHeight += GetChild(ChildCount-1).PreferableSize.Y;

        _list.DecelerationAmount = 0.7f;
        _list.ListDirection = UIListBox.ListDirection.TopToBottom;
        _list.Anchor = HorizontalAnchor.Center;

        CoreBase.Game.ItemManager.ItemsChanged += ItemsChangedHandler;
    }

    /// <summary>
    /// Keeps the empty-group message in step with the user's items while in inventory mode, without
    /// rebuilding any card. It counts by group only, without the itemType filter that FillMyItems
    /// applies.
    /// </summary>
    protected virtual void ItemsChangedHandler(UpdateTypes type, List<int> list)
    {
        if (!_isInventory)
            return;

        if (_group == ItemGroup.NONE)
            return;

        var groupItemsCount = 0;
        
        foreach (var item in CoreBase.Game.User.Items)
        {
            var dictItem = CoreBase.Game.Dictionary.Items[item.Key];
            if (dictItem.ItemGroup != _group)
                continue;
            
            groupItemsCount++;
        }

        _messageSpacing.Visible = groupItemsCount == 0;
        _message.Visible = groupItemsCount == 0;
        
        // A layout pass is requested only when the message is shown.
        if (_message.Visible)
        {
            RectChanged();
        }
    }

    /// <summary>
    /// Shows the group's dictionary items in SortId order, reusing the ShopItem cards already in
    /// the list in their order and adding more only when those run out.
    /// </summary>
    private void FillShopItems(ItemGroup group)
    {
        if (group == ItemGroup.NONE)
            return;

        _messageSpacing.Visible = false;
        _message.Visible = false;
        _list.AllowScroll = true;

        var childIndex = 0;
        // Own cards are left out, since OwnCard places them separately.
        _shopItems = _list.GetChilds<ShopItem>().FindAll(c => !_ownCards.ContainsValue(c));
        // ItemType.NONE means no type filter.
        var type = Data.Get<ItemType>("itemType");
        var visibleCount = 0;
        var items = new List<DictionaryInfo.Item>();
        foreach (var item in CoreBase.Game.Dictionary.Items)
        {
            if (item.Value.ItemGroup != group)
                continue;
            if (type != ItemType.NONE) 
            {
                if (item.Value.Type != type)
                    continue;
            }
            
            // Special-event items are never listed in the shop.
            if (item.Value.AccessType == ItemAccessTypes.SpecialEvent)
                continue;
            
            items.Add(item.Value);
        }
        
        // Sorts by ascending SortId: for SortIds 7 and 3 the comparer returns 4, so the item with
        // 3 comes first.
        items.Sort((def1, def2) => def1.SortId - def2.SortId);

        for (var i = 0; i < items.Count; i++)
        {
            var def = items[i];
            BaseItem ownCard = OwnCard(def);
            if (ownCard != null)
            {
                ownCard.Visible = true;
                ownCard.SetItem(def);
                // Before the next card to reuse, so the cards keep the items' order.
                int position = childIndex < _shopItems.Count ? _list.GetChilds<DynamicControl>().IndexOf(_shopItems[childIndex]) : -1;
                // For example, take sorted items A and B where A has an own card and _shopItems
                // starts with s0. A is placed at s0's index and B then reuses s0, so A shows
                // before B. With no reusable card left, a card already in the list moves to the
                // end.
                if (ownCard.Parent == _list)
                    _list.SetChildPosition(ownCard, position < 0 ? _list.ChildCount : position);
                else
                    _list.AddChild(ownCard, position);
                visibleCount++;
                continue;
            }
            // Reused cards already carry the validator and the UseClick handler; only newly taken
            // cards are wired below.
            ShopItem shopItem;
            
            if (childIndex < _shopItems.Count)
            {
                shopItem = _shopItems[childIndex++];
                shopItem.Visible = true;
            }
            else
            {
                shopItem = PoolManager.Instance.GetControl<ShopItem>() ??
                           IoCSetup.Resolve<ShopItem>();
                
                shopItem.ActionValidator = _actionValidator;
                
                shopItem.UseClick += ItemUseClickHandler;

                shopItem.Visible = true;
                _list.AddChild(shopItem);
            }
            // Top-up cards are made with their inner content off, so it is switched on for a card
            // being shown.
            shopItem.InnerContent.gameObject.SetActive(true);
            shopItem.SetItem(def);
            
            // Cards with a competition bonus get a hint on their bonus badge, found by path under
            // the card's Background/Image.
            if (shopItem.CompetitionBonus)
            {
                var parent = shopItem.Instance.transform.Find("Background/Image").gameObject;
                var target = shopItem.Instance.transform
                    .Find("Background/Image/IconContainer/CompetitionBonus").gameObject;
                // The hint id is the card's index among the list's ShopItem children, where
                // ShopHintClick looks it up.
                _hint.RegisterTarget(target, parent, _list, ShopHintClick, null, 5, _list.GetChilds<ShopItem>().IndexOf(shopItem));
            }    

            visibleCount++;
        }

        // RebuildItems always sets the field to null before filling, so each shop fill restarts
        // the top-up.
        if (_fillShopCoroutine != null)
            return;

        _fillShopCoroutine = FillShopCoroutine();
        PanelManager.Instance.StartCoroutine(_fillShopCoroutine);
    }

    /// <summary>
    /// The card of an item that has one of its own: a boost or a town skin (BuyableBoostItem), an
    /// item only the bank gives (BankOnlyItem); null for the others. Each item's card is made once
    /// and kept through the refills, so a dialog opened from it still reaches it.
    /// </summary>
    private BaseItem OwnCard(DictionaryInfo.Item item)
    {
        BaseItem card;
        if (_ownCards.TryGetValue(item.Id, out card))
            return card;
        // The bank-only test comes first, so a NotSell item with no real-money price gets a
        // BankOnlyItem even if it is a skin or boost. Other items get no own card and are not
        // stored, so this test runs again on every fill.
        if (item.AccessType == ItemAccessTypes.NotSell && item.RealMoney == 0)
            card = new BankOnlyItem();
        else if (item.Type == ItemType.Skin || DataHelper.ItemTypeToBoostType(item.Type) != BoostType.None)
            card = new BuyableBoostItem();
        else
            return null;
        // Wired once here, since the card is kept for later fills.
        card.ActionValidator = _actionValidator;
        card.UseClick += ItemUseClickHandler;
        _ownCards[item.Id] = card;
        return card;
    }

    /// <summary>
    /// Finds the card by the active target's Id among the list's ShopItem children and fills the
    /// localized SpeedUpOn text's {0} with that card's bonus value, each part wrapped in colour
    /// markup.
    /// </summary>
    void ShopHintClick()
    {
        var data = new PanelData();
        data.Set("text", string.Format("[FFE49C]"+Language.Common.SpeedUpOn, "[-][FEDF03]"+_list.GetChilds<ShopItem>()[_hint.ActiveTarget.Id].CompetitionBonusValue+"[-]"));
        _hint.SetData(data);
    }

    /// <summary>
    /// Builds the same text as ShopHintClick, but the Id is the item's index in the sorted
    /// inventory list and is looked up in _inventoryItems.
    /// </summary>
    void InventoryHintClick()
    {
        var data = new PanelData();
        data.Set("text", string.Format("[FFE49C]"+Language.Common.SpeedUpOn, "[-][FEDF03]"+_inventoryItems[_hint.ActiveTarget.Id].CompetitionBonusValue+"[-]"));
        _hint.SetData(data);
    }
    
    /// <summary>
    /// Adds one hidden ShopItem per frame until the list holds more than 60 ShopItem children,
    /// which later shop fills reuse before taking new cards. For example, a fill that left 45 cards
    /// leads to 16 more frames, ending at 61.
    /// </summary>
    private IEnumerator FillShopCoroutine()
    {
        // The first card is added a frame after the fill, not during it.
        yield return null;
        
        while (true)
        {
            // Counts every ShopItem child, BankOnlyItem cards included.
            var items = _list.GetChilds<ShopItem>();
            if (items.Count > 60) //точно хватит
                break;
            
            // Ends without adding anything once this content is no longer created or has no parent
            // panel.
            if (!IsCreated || ParentPanel == null) 
                yield break;
            
            var shopItem = PoolManager.Instance.GetControl<ShopItem>() ??
                                  IoCSetup.Resolve<ShopItem>();

            shopItem.ActionValidator = _actionValidator;
            shopItem.UseClick += ItemUseClickHandler;

            shopItem.Visible = false;
            // Panel updates are off while the card is added, disabled and positioned, and back on
            // before the next frame.
            ParentPanel.AllowUpdate = false;
            _list.AddChild(shopItem);
            shopItem.InnerContent.gameObject.SetActive(false);
            shopItem.SetPositionAndRect(3000, 0);
            ParentPanel.AllowUpdate = true;
            yield return null;
        }

        _fillShopCoroutine = null;
        CoreBase.Log("FillShopCoroutine done");
    }

    /// <summary>
    /// Shows the user's items of the group in SortId order as InventoryItem cards, or shows the
    /// empty message when none match.
    /// </summary>
    private void FillMyItems(ItemGroup group)
    {
        if (group == ItemGroup.NONE)
            return;

        var childIndex = 0;
        var visibleCount = 0;
        
        // On later calls the previous cards are cleaned and forgotten, so the loop below finds
        // none to reuse and takes every card from the pool or IoC. On the first call the list's
        // existing InventoryItem children are reused.
        if (_inventoryItems != null)
        {
            for (var i = 0; i < _inventoryItems.Count; i++)
            {
                _inventoryItems[i].Clean();
            }
            _inventoryItems.Clear();
        }
        else
            _inventoryItems = _list.GetChilds<InventoryItem>();

        var type = Data.Get<ItemType>("itemType");
        var items = new List<DictionaryInfo.Item>();

        foreach (var item in CoreBase.Game.User.Items)
        {
            var dictItem = CoreBase.Game.Dictionary.Items[item.Key];
            if (dictItem.ItemGroup != group)
                continue;
            // A type filter of NONE keeps every type.
            if (dictItem.Type != type && type != ItemType.NONE) 
                continue;

            items.Add(dictItem);
            visibleCount++;
        }

        // An empty group shows the message, turns scrolling off and returns before any card is
        // set.
        _messageSpacing.Visible = visibleCount == 0;
        _message.Visible = visibleCount == 0;
        _list.AllowScroll = !(visibleCount == 0);
        
        if(visibleCount == 0)
            return;

        items.Sort((def1, def2) => def1.SortId - def2.SortId);

        for (var i = 0; i < items.Count; i++)
        {
            var item = items[i];

            InventoryItem inventoryItem;
            if (childIndex < _inventoryItems.Count)
            {
                inventoryItem = _inventoryItems[childIndex++];
                inventoryItem.Visible = true;
            }
            else
            {
                inventoryItem = PoolManager.Instance.GetControl<InventoryItem>() ?? 
                                IoCSetup.Resolve<InventoryItem>();
                inventoryItem.ActionValidator = _actionValidator;
                inventoryItem.UseClick += ItemUseClickHandler;

                _list.AddChild(inventoryItem);
            }
            
            inventoryItem.InnerContent.gameObject.SetActive(true);
            inventoryItem.SetItem(item);
            
            if (inventoryItem.CompetitionBonus)
            {
                var parent = inventoryItem.Instance.transform.Find("Background/Image").gameObject;
                var target = inventoryItem.Instance.transform
                    .Find("Background/Image/IconContainer/CompetitionBonus").gameObject;
                // The hint Id is i, the item's index in the sorted list.
                _hint.RegisterTarget(target, parent, _list, InventoryHintClick, null, 5, i);
            }
        }

        // Re-read from the list so _inventoryItems holds the cards just shown, for
        // InventoryHintClick and the next fill.
        _inventoryItems = _list.GetChilds<InventoryItem>();
    }

    /// <summary>
    /// Hides every child and clears each card's item; non-card children such as the message are
    /// only hidden.
    /// </summary>
    private void HideAll()
    {
        for (var i = 0; i < _list.ChildCount; i++)
        {
            var control = _list.GetChild(i);
            control.Visible = false;
            var item = control as BaseItem;
            if (item != null)
            {
                item.SetItem(null);
            }
        }
    }

    protected override void RectChanged()
    {
        base.RectChanged();
    }

    /// <summary>
    /// Runs when the list shows or hides a child; non-card children are ignored.
    /// </summary>
    private void ItemVisibleChangedHandler(DynamicControl control, bool isVisible)
    {
        var item = control as BaseItem;
        if (item == null)
            return;

        // A card's inner content is active only while it is visible, and its image is loaded each
        // time it comes into view.
        item.InnerContent.gameObject.SetActive(isVisible);
        if(!isVisible)
            return;
        item.LoadImage();
        // Update runs once per card per rebuild, tracked in _updatedControls.
        if(_updatedControls.ContainsKey(item))
            return;
        _updatedControls[item] = true;
        item.Update();
    }

    /// <summary>
    /// Ignores clicks with no data or no item, or flagged Money. The rest play a sound and go to a
    /// handler by item type, and types without their own handler are used on the server for
    /// Data.CityId.
    /// </summary>
    private void ItemUseClickHandler(BaseItem.UseItemData data)
    {
        if (data == null || data.Item == null || data.Money)
            return;

        SoundManager.Instance.PlaySoundByName("apply_subject");
        switch (data.Item.Type)
        {
            case ItemType.USER_RENAME:
                UseItemUserRename();
                break;
            case ItemType.HERO_RENAME:
                UseItemHeroRename();
                break;
            case ItemType.CITY_RENAME:
                UseItemCityRename();
                break;
            case ItemType.HERO_SKIN:
                UseItemHeroSkin();
                break;
            case ItemType.USER_AVATAR:
                UseItemUserAvatar();
                break;
            case ItemType.HERO_POINTS_CLEAR:
                UseItemHeroPointsClear();
                break;
            case ItemType.BOOKMARK_INCREASE:
                UseItemBookmarkIncreaseQuatity(data);
                break;
            case ItemType.CITY_INVENTORY_SIZE_INCREASE:
                UseItemCityInventoryIncrease(data);
                break;
            case ItemType.ALLIANCE_RENAME:
                UseItemAllianceRename();
                break;
            case ItemType.ALLIANCE_GERB:
                UseItemAllianceUpdateGerb(data);
                break;
            case ItemType.CITY_MOVE_RANDOM:
                UseItemCityMoveRandom(data);
                break;

            default:
                UseItemDefault(data);
                break;
        }
    }

    private void UseItemUserRename()
    {
        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<ChangePlayerNamePanel>());
    }

    private void UseItemHeroRename()
    {
        PanelManager.ShowHeroChangeName(CoreBase.Game.User.CurrentCityId);
    }

    private void UseItemCityRename()
    {
        PanelManager.Instance.OpenPanel(typeof(ChangeTownNamePanel));
    }

    private void UseItemHeroSkin()
    {
        PanelManager.ShowHeroChangeView(CoreBase.Game.User.CurrentCityId);
    }

    private void UseItemUserAvatar()
    {
        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<ChangePlayerAvatarPanel>());
    }

    /// <summary>
    /// Asks for confirmation: Yes asks the server to reset the current city's hero skills and
    /// closes the alert, and No only closes it.
    /// </summary>
    private void UseItemHeroPointsClear()
    {
        PanelManager.OpenAlertDialog(Language.Message.Attention,
            Language.Message.YouSureYouWantToResetHeroSkills,
            delegate
            {
                CoreBase.Server.Hero.ResetSkills(CoreBase.Game.User.CurrentCityId);
                PanelManager.Back();
            },
            Language.Common.Yes, PanelManager.Back, Language.Common.Noo);
    }

    /// <summary>
    /// The alert is shown before the server call, with the new total computed locally: a
    /// BookmarkQuantity of 20 and an item Value of 10 show 30.
    /// </summary>
    private void UseItemBookmarkIncreaseQuatity(BaseItem.UseItemData data)
    {
        var itemsDictionary = CoreBase.Game.Dictionary.Items;
        var value = itemsDictionary[data.Item.Id].Value;

        PanelManager.OpenAlertDialog(Language.Message.Attention,
            string.Format(Language.Message.NumberOfAvailableBookmarksIncreasedBy10NowYouCanSaveUpToNBookmarks,
                value, Helper.FormatNumberWithSeparator(CoreBase.Game.User.BookmarkQuantity + value)),
            delegate { PanelManager.Back(); },
            Language.Common.Close);

        CoreBase.Server.Item.UseItem(1, data.Item.Id);
    }

    /// <summary>
    /// The success alert shows the inventory size the server reports after the use.
    /// </summary>
    private void UseItemCityInventoryIncrease(BaseItem.UseItemData data)
    {
        var value = CoreBase.Game.Dictionary.Items[data.Item.Id].Value;

        CoreBase.Server.Item.UseItem(1, data.Item.Id);
        // The handler removes itself after the first inventory update.
        ParameterHandler<int> handler = null;
        CoreBase.Server.User.InventoryUpdate += handler = delegate(int inventorySize)
        {
            CoreBase.Server.User.InventoryUpdate -= handler;
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                string.Format(
                    Language.Message.NumberOfAvailableSlotsInInventorySuccessfullyExtendedForAnotherNowYouCanUseSlots,
                    value, Helper.FormatNumberWithSeparator(inventorySize)),
                delegate { PanelManager.Back(); },
                Language.Common.Close);
        };
    }

    /// <summary>
    /// Only clan leaders and officers get through: having no clan, or holding any other role, gets
    /// its own alert and stops here.
    /// </summary>
    private void UseItemAllianceRename()
    {
        if (CoreBase.Game.User.Alliance == null)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                Language.Message.ToApplyThisItemYouHaveToBeInClanAndBeItsLeader,
                delegate { PanelManager.Back(); },
                Language.Common.Close);
            return;
        }

        if (CoreBase.Game.User.Alliance != null && CoreBase.Game.User.AllianceRole != AllianceMemberRoleType.Leader &&
            CoreBase.Game.User.AllianceRole != AllianceMemberRoleType.Officer)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                Language.Message.ToApplyThisItemHasRightOnlyClanLeader,
                delegate { PanelManager.Back(); },
                Language.Common.Close);
            return;
        }

        var data = new PanelData();
        data.Set("caption", Language.Alliance_PlayerIn_ChangeName_Screen.Win_Name);
        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<AllianceChangeNameDialog>(), data);
    }

    /// <summary>
    /// Uses the same clan checks as rename, then opens the crest editor with the clan's current
    /// crest and saveGerb set.
    /// </summary>
    private void UseItemAllianceUpdateGerb(BaseItem.UseItemData data)
    {
        if (CoreBase.Game.User.Alliance == null)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                Language.Message.ToApplyThisItemYouHaveToBeInClanAndBeItsLeader,
                delegate { PanelManager.Back(); },
                Language.Common.Close);
            return;
        }

        if (CoreBase.Game.User.Alliance != null && CoreBase.Game.User.AllianceRole != AllianceMemberRoleType.Leader &&
            CoreBase.Game.User.AllianceRole != AllianceMemberRoleType.Officer)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                Language.Message.ToApplyThisItemHasRightOnlyClanLeader,
                delegate { PanelManager.Back(); },
                Language.Common.Close);
            return;
        }

        var panelData = new PanelData();
        panelData.Set("caption", Language.Alliance_PlayerIn_Dialog.EditClanEmblem);
        panelData.Set("saveGerb", true);
        panelData.Set("gerb", CoreBase.Game.User.Alliance.Gerb);

        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<AllianceCrestEditDialog>(), panelData);
    }

    /// <summary>
    /// The city comes from Data. If CheckCityMove allows the move, confirmation is asked at once;
    /// otherwise the relocation conditions dialog opens first and its callback asks for
    /// confirmation, ignoring the chosen point.
    /// </summary>
    private void UseItemCityMoveRandom(BaseItem.UseItemData data)
    {
        var cityId = Data.CityId;
        var itemId = data.Item.Id;

        if (CoreBase.Game.CityManager.CheckCityMove(cityId))
        {
            ShowRelocateAlert(cityId, itemId);
        }
        else
        {
            PanelManager.OpenCityRelocationConditionsDialog(new Point(), delegate(Point p)
            {
                ShowRelocateAlert(cityId, itemId, true);
            });
        }
    }

    /// <summary>
    /// isTransitWindowCreated means the conditions dialog is open under the alert, so Yes closes
    /// both with two Back calls.
    /// </summary>
    private void ShowRelocateAlert(int cityId, int itemId, bool isTransitWindowCreated = false)
    {
        PanelManager.OpenAlertDialog(Language.Message.Attention,
            Language.Message.YourCityWillBeRelocatedToNewPlaceOnGlobalMapYouSureYouWantToProceedWithRelocating,
            delegate
            {
                PanelManager.Back();

                if (isTransitWindowCreated)
                    PanelManager.Back();

                // On Yes the move is checked again for the user's current city; if it is still not
                // allowed, the conditions dialog opens again and the same flow repeats.
                if (!CoreBase.Game.CityManager.CheckCityMove(CoreBase.Game.User.CurrentCityId))
                {
                    PanelManager.OpenCityRelocationConditionsDialog(new Point(), delegate(Point p)
                    {
                        ShowRelocateAlert(cityId, itemId, true);
                    });
                    return;
                }

                // The item is used only here, with the city id captured when the click was
                // handled.
                CoreBase.Server.Item.UseItem(cityId, itemId);
            },
            Language.Common.Yes, PanelManager.Back, Language.Common.Noo);
    }

    /// <summary>
    /// Item types with no handler of their own are used at once for the city in Data.
    /// </summary>
    private void UseItemDefault(BaseItem.UseItemData data)
    {
        CoreBase.Server.Item.UseItem(Data.CityId, data.Item.Id);
    }
}
