/*
 * Base control for one item entry bound to a DictionaryInfo.Item, exposing EZData properties that
 * the prefab binds to. SetItem stores the item, adds or removes the ItemManager.ItemsChanged
 * handler, and calls UpdateData. UpdateData clears the image, fills the texts, calls
 * UpdateUserData for the count, loads the icon when AutoLoadImage is on, and places the buttons.
 * Use runs the optional ActionValidator and then UseValided. UseValided tries special item cases
 * in a fixed order, where the first that handles the item stops the chain, and otherwise raises
 * UseClick. Pooled clears the handlers and the item so the control can be reused.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using UnityEngine.Assertions;

public class BaseItem : DynamicControl
{
    /// <summary>
    /// Tracks the ItemsChanged subscription so repeated SetItem calls with non-null items attach
    /// the handler only once.
    /// </summary>
    private bool _subscribed;
    protected IBaseItemHelper _helper;
    /// <summary>
    /// Cache for the "Background" child, filled on first access of InnerContent.
    /// </summary>
    private GameObject _innerContent;

    public BaseItem(string prefabName = "GameItem") : base(prefabName)
    {
        // On by default; subclasses such as AllianceMarketItem switch it off and load images some
        // other way.
        AutoLoadImage = true;
    }

    //-------------------------------------------------------------------------
    public const int SHOP_STATE = 1;
    /// <summary>
    /// Values for the State property; AllianceMarketItem sets ALLIANCE_MARKET_STATE.
    /// </summary>
    public const int INVENTORY_STATE = 2;
    public const int RESOURCE_STATE = 3;
    public const int ALLIANCE_MARKET_STATE = 4;

    /// <summary>
    /// Passed to UseClick handlers. Result is the only writable member, so a handler reports back
    /// through it, and FireUseClick returns it.
    /// </summary>
    public class UseItemData
    {
        public UseItemData(DictionaryInfo.Item item, bool money = false)
        {
            Item = item;
            Money = money;
        }
        public DictionaryInfo.Item Item { get; private set; }
        public bool Money { get; private set; }
        public bool Result { get; set; }
    }
    
    /// <summary>
    /// Raised by FireUseClick and directly by the skin dialog callback in UseCitySkin.
    /// </summary>
    public event ParameterHandler<UseItemData> UseClick;
    //-------------------------------------------------------------------------
    public DictionaryInfo.Item Item { get; private set; }

    /// <summary>
    /// Optional: when it is null, Use, Buy and BuyAndUse go straight to their validated step. Clean
    /// resets it to null.
    /// </summary>
    public IItemActionValidator ActionValidator { get; set; }
    
    public bool AutoLoadImage { get; set; }

    //-------------------------------------------------------------------------

    //-------------------------------------------------------------------------
    //Property ItemCountTitile
    private readonly EZData.Property<string> _privateItemCountTitileProperty = new EZData.Property<string>();
    public EZData.Property<string> ItemCountTitileProperty
    {
        get{return _privateItemCountTitileProperty;}
    }
    
    public string ItemCountTitile
    {
        get{return ItemCountTitileProperty.GetValue();}
        set{ItemCountTitileProperty.SetValue(value);}
    }
    //Property Count
    private readonly EZData.Property<int> _privateCountProperty = new EZData.Property<int>();
    public EZData.Property<int> CountProperty
    {
        get{return _privateCountProperty;}
    }
    
    public int Count
    {
        get{return CountProperty.GetValue();}
        set{CountProperty.SetValue(value);}
    }
    //Property CountValue
    private readonly EZData.Property<string> _privateCountValueProperty = new EZData.Property<string>();
    public EZData.Property<string> CountValueProperty
    {
        get{return _privateCountValueProperty;}
    }
    
    public string CountValue
    {
        get{return CountValueProperty.GetValue();}
        set{CountValueProperty.SetValue(value);}
    }
    //Property Title
    private readonly EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();
    public EZData.Property<string> TitleProperty
    {
        get{return _privateTitleProperty;}
    }
    
    public string Title
    {
        get{return TitleProperty.GetValue();}
        set{TitleProperty.SetValue(value);}
    }
    //Property UseFromStore
    private readonly EZData.Property<string> _privateUseFromStoreProperty = new EZData.Property<string>();
    public EZData.Property<string> UseFromStoreProperty
    {
        get{return _privateUseFromStoreProperty;}
    }
    
    public string UseFromStore
    {
        get{return UseFromStoreProperty.GetValue();}
        set{UseFromStoreProperty.SetValue(value);}
    }
    //Property Description
    private readonly EZData.Property<string> _privateDescriptionProperty = new EZData.Property<string>();
    public EZData.Property<string> DescriptionProperty
    {
        get{return _privateDescriptionProperty;}
    }
    
    public string Description
    {
        get{return DescriptionProperty.GetValue();}
        set{DescriptionProperty.SetValue(value);}
    }
    //Property State
    private readonly EZData.Property<int> _privateStateProperty = new EZData.Property<int>();
    public EZData.Property<int> StateProperty
    {
        get{return _privateStateProperty;}
    }
    
    public int State
    {
        get{return StateProperty.GetValue();}
        set{StateProperty.SetValue(value);}
    }
    //Property SuitableMarkVisible
    private readonly EZData.Property<bool> _privateSuitableMarkVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> SuitableMarkVisibleProperty
    {
        get{return _privateSuitableMarkVisibleProperty;}
    }
    
    public bool SuitableMarkVisible
    {
        get{return SuitableMarkVisibleProperty.GetValue();}
        set{SuitableMarkVisibleProperty.SetValue(value);}
    }
    //Property Image
    private readonly EZData.Property<Texture2D> _privateImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> ImageProperty
    {
        get{return _privateImageProperty;}
    }
    
    public Texture2D Image
    {
        get{return ImageProperty.GetValue();}
        set{ImageProperty.SetValue(value);}
    }
    //Property Selected
    private readonly EZData.Property<bool> _privateSelectedProperty = new EZData.Property<bool>();
    public EZData.Property<bool> SelectedProperty
    {
        get{return _privateSelectedProperty;}
    }
    
    public bool Selected
    {
        get{return SelectedProperty.GetValue();}
        set{SelectedProperty.SetValue(value);}
    }
    //Property CountNumberVisible
    private readonly EZData.Property<bool> _privateCountNumberVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> CountNumberVisibleProperty
    {
        get{return _privateCountNumberVisibleProperty;}
    }
    
    public bool CountNumberVisible
    {
        get{return CountNumberVisibleProperty.GetValue();}
        set{CountNumberVisibleProperty.SetValue(value);}
    }
    
	//Property CompetitionBonus
    private readonly EZData.Property<bool> _privateCompetitionBonusProperty = new EZData.Property<bool>();
    public EZData.Property<bool> CompetitionBonusProperty
    {
        get { return _privateCompetitionBonusProperty;}
    }
    
    public bool CompetitionBonus
    {
        get { return CompetitionBonusProperty.GetValue();}
        set { CompetitionBonusProperty.SetValue(value);}
    }
    
	//Property CompetitionBonusValue
    private readonly EZData.Property<string> _privateCompetitionBonusValueProperty = new EZData.Property<string>();
    public EZData.Property<string> CompetitionBonusValueProperty
    {
        get { return _privateCompetitionBonusValueProperty;}
    }
    
    public string CompetitionBonusValue
    {
        get { return CompetitionBonusValueProperty.GetValue();}
        set { CompetitionBonusValueProperty.SetValue(value);}
    }
    
    //Property BuyButtonPosition
    private readonly EZData.Property<Vector3> _privateBuyButtonPositionProperty = new EZData.Property<Vector3>();
    /// <summary>
    /// Overwritten with fixed coordinates by UpdateButtonsPosition on every data or user-data
    /// refresh.
    /// </summary>
    public EZData.Property<Vector3> BuyButtonPositionProperty
    {
        get{return _privateBuyButtonPositionProperty;}
    }
    
    public Vector3 BuyButtonPosition
    {
        get{return BuyButtonPositionProperty.GetValue();}
        set{BuyButtonPositionProperty.SetValue(value);}
    }
    
    //Property PricePosition
    private readonly EZData.Property<Vector3> _privatePricePositionProperty = new EZData.Property<Vector3>();
    public EZData.Property<Vector3> PricePositionProperty
    {
        get{return _privatePricePositionProperty;}
    }
    
    public Vector3 PricePosition
    {
        get{return PricePositionProperty.GetValue();}
        set{PricePositionProperty.SetValue(value);}
    }
    
    //-------------------------------------------------------------------------

    public virtual void Use()
    {
        // The validator reports its decision through the UseValided callback instead of a return
        // value.
        if (ActionValidator != null)
        {
            ActionValidator.ValidateUse(Item, UseValided);
        }
        else
        {
            UseValided(true);
        }
    }

    /// <summary>
    /// A rejected result, or a panel that is being cleaned, stops here. Otherwise the four special
    /// cases run in order, and the first that returns true ends the chain. If none applies,
    /// UseClick is raised with money false.
    /// </summary>
    protected virtual void UseValided(bool result)
    {
        if (!result) return;

        if (IsPanelCleaning)
            return;

        if(UseRefreshAllianceTasks())
            return;

        if(UseCitySkin())
            return;

        if(UseBoostItem())
            return;
        
        if(UseReturnToKingdomItem())
            return;

        FireUseClick(false);
    }
    //-------------------------------------------------------------------------
    
    private bool UseReturnToKingdomItem()
    {
        // Returns true for every ReturnKingdom item whichever dialog it shows, so UseClick is
        // never raised from this path.
        if (Item.Type != ItemType.ReturnKingdom)
        {
            return false;
        }
        
        // No phantom city means the user is in the home kingdom, so only an alert is shown.
        if (CoreBase.Game.User.CurrentCity.CityPhantom == null)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                Language.KingdomsWar.YouCannotPerformActionWhileBeingInYourHomeKingdom,
                PanelManager.Back, Language.Common.Close);
        }
        else
        {
            if (CoreBase.Game.CityManager.CheckCityMove(CoreBase.Game.User.CurrentCityId))
            {
                var yesString = Language.Common.Yes;
                PanelManager.OpenAlertDialog(Language.Message.Attention,
                    Language.KingdomsWar.AreYouSureWantReturnYourTownBackYourHomeKingdom,
                    delegate
                    {                                       
                        SoundManager.Instance.PlaySoundByName("city_moved");                                                                
                        PanelManager.CloseAll();
                        // Sends the return request with the current city and the kingdom battle
                        // competition id after all panels close.
                        CoreBase.Server.City.ReturnKingdomCityBattle(CoreBase.Game.User.CurrentCityId, CoreBase.Game.CompetitionsManager.KingdomBattleCompetitionId, false);
                    }, 
                    yesString,
                    PanelManager.Back, 
                    Language.Common.Noo, 
                    false);
            }
            else
            {
                // When CheckCityMove fails, the conditions dialog's callback runs this method
                // again, so the check repeats after the user acts on the conditions.
                PanelManager.OpenCityRelocationConditionsDialog(
                    new Point(),
                    (p =>
                    {
                        UseReturnToKingdomItem();
                    }));
            }
        }

        return true;
    }
    
    private bool UseRefreshAllianceTasks()
    {
        var itemInfo = DataHelper.GetItemInfo(ItemType.RefreshAllianceTasks);

        // This applies only to the RefreshAllianceTasks item used by a user with no alliance. On
        // Yes it goes back and still raises UseClick; an alliance member falls through to the next
        // case.
        if (Item.Id != itemInfo.Id || CoreBase.Game.User.Alliance != null)
            return false;

        PanelManager.OpenAlertDialog(Language.Message.Attention,
            string.Format(Language.Message.PlayerNotInClanButUseClanItem, Language.Items.Name[Item.Id]),
            delegate
            {
                PanelManager.Back();
                FireUseClick(false);
            }, Language.Common.Yes, PanelManager.Back, Language.Common.Noo, false);

        return true;
    }

    private bool UseCitySkin()
    {
        // This applies only when the city already has a skin boost. Item.Value holding the active
        // skin's id returns false, so the same skin continues to the boost check and UseClick.
        if(Item.Type != ItemType.Skin || CoreBase.Game.User.CurrentCity.BoostSkin == null)
            return false;
                
        if (CoreBase.Game.User.CurrentCity.BoostSkin.Skin.Id == Item.Value)
            return false;

        // Confirming raises UseClick directly with Money false and ignores Result, instead of
        // going through FireUseClick.
        PanelManager.ShowHasAlreadyActivatedBoostDialog(Item, () => { 
            if(UseClick == null) return;
            UseItemData itemData = new UseItemData(Item);
            UseClick(itemData);
        });
        SoundManager.Instance.PlaySoundByName("click_base");
        return true;
    }
    
    private bool UseBoostItem()
    {
        // Whether a confirmation is needed is decided entirely by DataHelper.HasToReActiveBoost;
        // confirming raises UseClick with money false.
        if(!DataHelper.HasToReActiveBoost(Item))
            return false;

        PanelManager.ShowActivateBoostDialog(Item, DataHelper.ItemTypeToBoostType(Item.Type), ()=> {
            FireUseClick(false);
        });
        SoundManager.Instance.PlaySoundByName("click_base");
        return true;
    }

    public GameObject InnerContent
    {
        get
        {
            // Returns null before Instance exists and caches the result from then on.
            if (_innerContent == null && Instance != null)
            {
                _innerContent = Instance.transform.Find("Background").gameObject;
            }

            return _innerContent;
        }
    }
    
    /// <summary>
    /// A non-null item subscribes once and null unsubscribes; swapping one item for another keeps
    /// the single subscription. UpdateData always runs, so the view is cleared when item is null
    /// and refreshed otherwise.
    /// </summary>
    public virtual void SetItem(DictionaryInfo.Item item)
    {
        Item = item;

        if (item != null)
        {
            if (!_subscribed)
            {
                CoreBase.Game.ItemManager.ItemsChanged += ItemsChangedHandler;
            }

            _subscribed = true;
        }
        else
        {
            if (_subscribed)
            {
                CoreBase.Game.ItemManager.ItemsChanged -= ItemsChangedHandler;
            }

            _subscribed = false;
        }
        
        UpdateData();
    }

    public virtual void LoadImage()
    {
        if(Item == null)
            return;

        SetImage(ImageProperty, Item.IconURL);
    }

    /// <summary>
    /// Removing a handler that was never added is a no-op for C# events, so the removal here needs
    /// no check. The wait key matches the one in UpdateData, so both cancel the same pending image
    /// wait for this instance.
    /// </summary>
    public override void Clean()
    {
        base.Clean();

        CoreBase.Game.ItemManager.ItemsChanged -= ItemsChangedHandler;
        Helper.StopWait("ShopItem.LoadImage." + GetHashCode());

        ActionValidator = null;
    }

    #region Update data

    protected override void CreateControls()
    {
        base.CreateControls();

        // Set before UpdateData so that subclasses overriding UpdateUserData can still hide it
        // afterwards.
        CountNumberVisible = true;

        UpdateData();
    }

    protected virtual void UpdateData()
    {
        // The pending image wait is cancelled and the image cleared before the null check, so a
        // reused control never shows the previous item's icon.
        Helper.StopWait("ShopItem.LoadImage." + GetHashCode());
        SetImage(ImageProperty, null);

        if(Item == null)
            return;

        Title = Language.Items.Name[Item.Id];
     
        // In the editor only, a missing localized name is shown as "+" followed by the internal
        // name.
        if (Application.isEditor)
        {
            if (string.IsNullOrEmpty(Title))
                Title = "+" + Item.Name;
        }
        
        // Default caption; subclasses that call base.UpdateData first can replace it.
        ItemCountTitile = Language.Items_Store_Dialog.PlayerHas2;
        Description = Language.Items.Description_tech[Item.Id];
        UpdateUserData();
        
        if(AutoLoadImage)
            LoadImage();

        UpdateButtonsPosition();
    }

    protected virtual void UpdateUserData()
    {
        if(Item == null)
            return;

        // The count falls back to 0 when the user has no entry for this item.
        var itemData = DataHelper.GetUserItem(Item.Id);
        Count = itemData != null ? itemData.Count : 0;
        CountValue = Helper.FormatNumberWithSeparator(Count);
        UpdateButtonsPosition();
    }

    protected virtual void UpdateButtonsPosition()
    {
        BuyButtonPosition = new Vector3(342, -71, 0);
        PricePosition = new Vector3(121, -74, 0);
    }

    /// <summary>
    /// The update type is ignored. Only user data such as the count or price is refreshed, never
    /// the title or the image, and only when the changed ids include this item.
    /// </summary>
    protected virtual void ItemsChangedHandler(UpdateTypes type, List<int> list)
    {
        if (Item == null || !list.Contains(Item.Id))
        {
            return;
        }
 
        UpdateUserData();
    }
    #endregion

    #region Controls
    protected override void RectChanged()
    {
        base.RectChanged();

        // The helper is resolved lazily; if resolution gives null, it is tried again on the next
        // rect change.
        if (_helper == null)
        {
            _helper = IoCSetup.Resolve<IBaseItemHelper>();
        }
        
        if (_helper != null)
        {
            _helper.RectChange(this);
        }
    }
    #endregion    

    #region Methods
    protected bool FireUseClick(bool money)
    {
        // With no subscribers this returns false, so callers such as BuyAndUseValided carry on
        // with their own handling.
        if (UseClick == null)
            return false;

        UseItemData data = new UseItemData(Item, money);
        UseClick(data);
        return data.Result;
    }

    public override void Pooled()
    {
        // The handlers are cleared before SetItem(null), which unsubscribes from ItemsChanged and
        // resets the view for reuse.
        base.Pooled();
        UseClick = null;
        SetItem(null);
    }
    #endregion
}
