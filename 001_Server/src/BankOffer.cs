/*
 * Builds one offer card from a ProposalData. Initialize runs from CreateControls: it turns the
 * offer's numbers into the bound text properties and adds a row of BankBonusItem icons, or a
 * notice when the offer has no presents. The images stay unloaded until SetContentVisible(true) or
 * a subclass's LoadImages call, which fetches the banner and walks the child tree to update every
 * present icon. When a shared HintControl is given, each icon is registered with it and kept by
 * target id, so a click can fill the hint with that present's name and amount. Clean unregisters
 * those targets and clears the loaded flag, so a reused card loads its images again.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using UnityEngine;

/// <summary>
/// Card of one bank offer: gold, bonus, coin icon, the time left of a timed offer, the banner and
/// the presents (small icons whose names show in the shared hint). Buy goes to the store; the
/// server then pushes the purchase ("bnk.pur"). The images load on the first SetContentVisible(true)
/// (the bank list shows only visible cards), or at once where a subclass calls LoadImages.
/// </summary>
public class BankOffer : DynamicControl
{
    protected readonly ProposalData _proposalData;

    /// <summary>
    /// Set to true by Buy and never reset here; this class does not read it.
    /// </summary>
    protected bool _buyIsPressed;

    private readonly HintControl _hint;

    /// <summary>
    /// Maps each hint target id handed out for a present icon to that icon. HintClickHandler looks
    /// up the active target here, and Clean unregisters every key.
    /// </summary>
    private readonly Dictionary<int, BankBonusItem> _hintItems = new Dictionary<int, BankBonusItem>();

    /// <summary>
    /// False until LoadImages runs, and false again after Clean; SetContentVisible loads images
    /// only while it is false.
    /// </summary>
    private bool _imagesLoaded;

    /// <summary>
    /// Each private EZData property below backs two public members: the Property accessor returns
    /// the observable object itself, and the plain accessor reads or writes its value.
    /// </summary>
    private readonly EZData.Property<string> _privateMoneyProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateAdditionalPercentageProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateCoinsQuantityIconProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateRemainingTimeProperty = new EZData.Property<string>();

    private readonly EZData.Property<bool> _privateIsTimedProperty = new EZData.Property<bool>();

    private readonly EZData.Property<int> _privateOfferTypeProperty = new EZData.Property<int>();

    private readonly EZData.Property<int> _privateIndexProperty = new EZData.Property<int>();

    private readonly EZData.Property<Texture2D> _privateBannerImageProperty = new EZData.Property<Texture2D>();

    public EZData.Property<string> MoneyProperty
    {
        get
        {
            return _privateMoneyProperty;
        }
    }

    public string Money
    {
        get
        {
            return MoneyProperty.GetValue();
        }
        set
        {
            MoneyProperty.SetValue(value);
        }
    }

    public EZData.Property<string> AdditionalPercentageProperty
    {
        get
        {
            return _privateAdditionalPercentageProperty;
        }
    }

    public string AdditionalPercentage
    {
        get
        {
            return AdditionalPercentageProperty.GetValue();
        }
        set
        {
            AdditionalPercentageProperty.SetValue(value);
        }
    }

    public EZData.Property<string> CoinsQuantityIconProperty
    {
        get
        {
            return _privateCoinsQuantityIconProperty;
        }
    }

    public string CoinsQuantityIcon
    {
        get
        {
            return CoinsQuantityIconProperty.GetValue();
        }
        set
        {
            CoinsQuantityIconProperty.SetValue(value);
        }
    }

    public EZData.Property<string> RemainingTimeProperty
    {
        get
        {
            return _privateRemainingTimeProperty;
        }
    }

    public string RemainingTime
    {
        get
        {
            return RemainingTimeProperty.GetValue();
        }
        set
        {
            RemainingTimeProperty.SetValue(value);
        }
    }

    public EZData.Property<bool> IsTimedProperty
    {
        get
        {
            return _privateIsTimedProperty;
        }
    }

    public bool IsTimed
    {
        get
        {
            return IsTimedProperty.GetValue();
        }
        set
        {
            IsTimedProperty.SetValue(value);
        }
    }

    public EZData.Property<int> OfferTypeProperty
    {
        get
        {
            return _privateOfferTypeProperty;
        }
    }

    public int OfferType
    {
        get
        {
            return OfferTypeProperty.GetValue();
        }
        set
        {
            OfferTypeProperty.SetValue(value);
        }
    }

    public EZData.Property<int> IndexProperty
    {
        get
        {
            return _privateIndexProperty;
        }
    }

    public int Index
    {
        get
        {
            return IndexProperty.GetValue();
        }
        set
        {
            IndexProperty.SetValue(value);
        }
    }

    public EZData.Property<Texture2D> BannerImageProperty
    {
        get
        {
            return _privateBannerImageProperty;
        }
    }

    public Texture2D BannerImage
    {
        get
        {
            return BannerImageProperty.GetValue();
        }
        set
        {
            BannerImageProperty.SetValue(value);
        }
    }

    /// <summary>
    /// Shorthand for a card at index 0.
    /// </summary>
    public BankOffer(ProposalData proposalData, string prefabName, HintControl hint = null)
        : this(proposalData, 0, prefabName, hint)
    {
    }

    /// <summary>
    /// index is the card's place in its group of offers (0 for the first).
    /// </summary>
    public BankOffer(ProposalData proposalData, int index, string prefab, HintControl hint)
        : base(prefab)
    {
        _proposalData = proposalData;
        _hint = hint;
        Index = index;
    }

    public int ProposalId
    {
        get
        {
            return _proposalData.ProposalId;
        }
    }

    public ProposalData ProposalData
    {
        get
        {
            return _proposalData;
        }
    }

    /// <summary>
    /// Fills the card; runs when the card is created.
    /// </summary>
    public virtual void Initialize()
    {
        OfferType = (int)_proposalData.Type;
        Money = Helper.FormatNumberWithSeparator(_proposalData.Money);
        // Only a positive percentage is shown, so 20 becomes "+20%" and 0 leaves the text empty.
        AdditionalPercentage = _proposalData.AdditionalPercentage > 0 ? "+" + _proposalData.AdditionalPercentage + "%" : string.Empty;
        // Icon id 0 falls back to icon 1, so IconId 3 gives "icon_3" and IconId 0 gives "icon_1".
        CoinsQuantityIcon = "icon_" + (_proposalData.IconId == 0 ? 1 : (int)_proposalData.IconId);
        // An offer with EndSeconds 0 or less is untimed, and UpdateRemainingTime then leaves
        // RemainingTime unset.
        IsTimed = _proposalData.EndSeconds > 0;
        UpdateRemainingTime();
        InitOfferPresents();
    }

    public virtual void SetContentVisible(bool visible)
    {
        // Hiding a card does nothing. Images load on the first visible call and are not loaded
        // again until Clean resets the flag.
        if (visible && !_imagesLoaded)
        {
            LoadImages();
        }
    }

    /// <summary>
    /// Buys the offer in the store and records the purchase for the statistics.
    /// </summary>
    public virtual void Buy()
    {
        _buyIsPressed = true;
        BankPanelContent.IsAnyOfferSelected = true;
        SoundManager.Instance.PlaySoundByName("bank_click", string.Empty);
        // The store's callback passes whether the purchase was paid; PurchaseEvent records it and,
        // when paid, clears the bank trigger.
        InAppBilling.instance.Purchase(_proposalData.ProductId, paid => BillingStatistics.PurchaseEvent(_proposalData.ProposalId, _proposalData.ProductId, paid));
    }

    /// <summary>
    /// Opens every present of the offer in the full list dialog, handing it the bank's statistics
    /// lists so the dialog reports the close in place of the bank.
    /// </summary>
    public void ShowAllItems()
    {
        BankPanelContent.IsAnyOfferSelected = true;
        PanelData data = new PanelData();
        data.Set("caption", Language.Bank_Dialog.Connected_Win_Name_Items);
        data.Set("proposal", _proposalData);
        // A card without panel data still opens the dialog, only without the statistics lists.
        if (Data != null)
        {
            // Marks on the card's own data that the full list was opened.
            Data.Set("fullListBtnClick", true);
            data.Set("sortedOffers", Data.Get<List<ProposalData>>("sortedOffers"));
            data.Set("visibleOffers", Data.Get<List<int>>("visibleOffers"));
            data.Set("refreshClicksCount", Data.Get<int>("refreshClicksCount"));
        }
        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<BankFullPresentsListDialog>(), data);
    }

    public override void Clean()
    {
        if (_hint != null)
        {
            // Only the targets this card registered are removed from the shared hint.
            foreach (int id in _hintItems.Keys)
            {
                _hint.UnregisterTarget(id);
            }
        }
        _hintItems.Clear();
        // A card reused after Clean loads its images again on the next visible call.
        _imagesLoaded = false;
        base.Clean();
    }

    /// <summary>
    /// The name of a present as the bank and the promo reward show it; materials and jewels carry
    /// their class in its colour, e.g. "Iron ore[-] [1860aa](Magic)".
    /// </summary>
    public static string GetPresentDescription(PresentData present)
    {
        switch (present.Type)
        {
            case PresentType.Xp:
                return Language.Common.Experience;
            case PresentType.Money:
                return Language.Common.Gold;
            case PresentType.VipPoints:
                return Language.Bank_Dialog.VipPoints;
            case PresentType.LoyaltyPoints:
                return Language.Common.PointsOfLoyalty;
            case PresentType.ValorPoints:
                return Language.Common.PointsOfValour;
            case PresentType.Item:
                return Language.Items.Name[present.ItemId];
            case PresentType.Unit:
                DictionaryInfo.Unit unit;
                // A unit missing from the dictionary shows its numeric id instead of a name.
                return CoreBase.Game.Dictionary.Units.TryGetValue(present.UnitId, out unit) ? unit.Name : present.UnitId.ToString();
            case PresentType.Material:
                // The "[-]" closes the colour the caller opened before the name, and ClassText
                // then opens the class colour; in the hint, the caller's own closing tag ends it.
                return Language.Materials.Name[present.MaterialId] + "[-] " + ClassText(present.MaterialClassType);
            case PresentType.Jewelry:
                return Language.Jewellery_Dialog.StoneName[present.JewelryId] + "[-] " + ClassText(present.MaterialClassType);
            case PresentType.Resource:
                switch (present.Resource)
                {
                    case ResourceType.Food:
                        return Language.Common.Food;
                    case ResourceType.Wood:
                        return Language.Common.Wood;
                    case ResourceType.Metal:
                        return Language.Common.Metal;
                    case ResourceType.Stone:
                        return Language.Common.Stone;
                    case ResourceType.Silver:
                        return Language.Common.Silver;
                }
                // A resource type not listed here gives an empty name.
                return string.Empty;
        }
        // Any other present type shows its enum name.
        return present.Type.ToString();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Initialize runs after the base controls exist, because it adds children to the card.
        Initialize();
    }

    protected override void FrameUpdate()
    {
        base.FrameUpdate();
        // Refreshes the countdown every frame; UpdateRemainingTime skips untimed cards.
        UpdateRemainingTime();
    }

    /// <summary>
    /// The presents as small icons; a click on one shows its name and amount in the hint.
    /// </summary>
    protected virtual void InitOfferPresents()
    {
        // An offer with no presents gets the gold-only notice in place of the icon row.
        if (_proposalData.Presents.Count <= 0)
        {
            InitWarningMessage();
            return;
        }
        HorizontalLayout row = (HorizontalLayout)AddChild(new HorizontalLayout(HorizontalAnchor.Center));
        foreach (PresentData present in _proposalData.Presents.List)
        {
            BankBonusItem item = (BankBonusItem)row.AddChild(new BankBonusItem(present, false));
            if (_hint != null)
            {
                _hint.RegisterTarget(item.Instance, item.Instance, this, HintClickHandler);
                // The new target's id is taken from the last entry of Targets, read right after
                // RegisterTarget.
                _hintItems[_hint.Targets[_hint.Targets.Count - 1].Id] = item;
            }
        }
    }

    /// <summary>
    /// Shown in place of the presents of an offer that has none.
    /// </summary>
    protected void InitWarningMessage()
    {
        AddChild(new MessageBlock(Language.Bank_Dialog.ThisOfferOnlyConsistsOfGold));
    }

    /// <summary>
    /// Loads the banner and the icons of every present of the card.
    /// </summary>
    protected void LoadImages()
    {
        _imagesLoaded = true;
        // The banner is fetched only when a URL exists and no texture is held yet, so a reload
        // after Clean keeps a banner that is already loaded.
        if (!string.IsNullOrEmpty(_proposalData.ImgUrl) && BannerImage == null)
        {
            Helper.LoadWebTexture(_proposalData.ImgUrl, BannerImageProperty, null, this);
        }
        // The presents sit inside the HorizontalLayout row, so the icons are found by walking the
        // whole tree rather than only the card's direct children.
        LoadImages(this);
    }

    private static void LoadImages(DynamicControl control)
    {
        for (int i = 0; i < control.ChildCount; i++)
        {
            DynamicControl child = control.GetChild(i);
            BankBonusItem item = child as BankBonusItem;
            if (item != null)
            {
                item.UpdateImage();
            }
            // Recurses into every child, BankBonusItem ones included.
            LoadImages(child);
        }
    }

    private void UpdateRemainingTime()
    {
        if (IsTimed)
        {
            // Uses the offer's own remaining seconds, formatted by Helper.SecondsToString.
            RemainingTime = Helper.SecondsToString(_proposalData.RemainingTime);
        }
    }

    private void HintClickHandler()
    {
        BankBonusItem item;
        // Ignores clicks when there is no hint, no active target, or a target this card did not
        // register.
        if (_hint == null || _hint.ActiveTarget == null || !_hintItems.TryGetValue(_hint.ActiveTarget.Id, out item))
        {
            return;
        }
        PanelData data = new PanelData();
        // For example, a Money present of value 500 gives "[FFE49C]Gold[-][FEDF03] x500[-]", with
        // the name in one colour and the amount in another.
        data.Set("text", "[FFE49C]" + GetPresentDescription(item.PresentData) + "[-][FEDF03] x" + item.PresentData.Value + "[-]");
        _hint.SetData(data);
    }

    private static string ClassText(MaterialClassType type)
    {
        int index = (int)type;
        // A class outside the table's range takes the first colour.
        string color = index >= 0 && index < ClassColors.Length ? ClassColors[index] : ClassColors[0];
        return color + "(" + Language.Forge_Dialog.Material_Types[index] + ")";
    }

    /// <summary>
    /// NGUI colour tags by material class (Simple grey ... Legendary gold); unknown classes are grey.
    /// </summary>
    private static readonly string[] ClassColors = { "[7d7d7d]", "[7d7d7d]", "[ffffff]", "[46870d]", "[1860aa]", "[84268f]", "[efba00]" };
}
