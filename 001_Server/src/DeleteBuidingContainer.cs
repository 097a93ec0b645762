/*
 * Lets the user destroy a building at once with a torch item. CreateControls fills the bound texts
 * and image from the panel data "building" and the user's stock of torches. DestroyClick reads the
 * same two objects again and refuses the last barracks of a city or a purchase the user cannot
 * afford. Otherwise it asks the server to destroy the building and goes back. Both methods take
 * "no torch owned" to mean paying with money, so the price shown is the one the click spends.
 */
using Braredex.Vikings.Server.API.Dictionary;
using EZData;
using UnityEngine;

/// <summary>
/// Body of DeleteBuildingDialog for the panel's "building" (BuildingData): the building, and the
/// torch that destroys it at once, used if owned or bought for its price. The last barracks
/// cannot be removed.
/// </summary>
public class DeleteBuidingContainer : DynamicControl
{
    /// <summary>
    /// These backing Properties are what the prefab binds to; the plain properties below only read
    /// and write them.
    /// </summary>
    private readonly Property<string> _privateTitleProperty = new Property<string>();
    private readonly Property<string> _privateTextProperty = new Property<string>();
    private readonly Property<string> _privateCountProperty = new Property<string>();
    private readonly Property<string> _privatePriceProperty = new Property<string>();
    private readonly Property<bool> _privatePriceVisibleProperty = new Property<bool>();
    private readonly Property<string> _privateDestroyButtonTextProperty = new Property<string>();
    private readonly Property<Texture2D> _privateImageProperty = new Property<Texture2D>();

    /// <summary>
    /// Only the fixed help text and button text are set here; Title, Count, Price and Image are
    /// filled in CreateControls.
    /// </summary>
    public DeleteBuidingContainer() : base("BuildingsPanel/DeleteBuildingContainer")
    {
        Text = Language.BuildingInfo.UseTorchToDestroyBuildingImmediately;
        DestroyButtonText = Language.BuildingInfo.Destroy;
        IsFlexibleWidth = true;
        IsFlexibleHeight = true;
    }

    public Property<string> TitleProperty
    {
        get { return _privateTitleProperty; }
    }

    public string Title
    {
        get { return TitleProperty.GetValue(); }
        set { TitleProperty.SetValue(value); }
    }

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }

    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }

    public Property<string> CountProperty
    {
        get { return _privateCountProperty; }
    }

    public string Count
    {
        get { return CountProperty.GetValue(); }
        set { CountProperty.SetValue(value); }
    }

    public Property<string> PriceProperty
    {
        get { return _privatePriceProperty; }
    }

    public string Price
    {
        get { return PriceProperty.GetValue(); }
        set { PriceProperty.SetValue(value); }
    }

    public Property<bool> PriceVisibleProperty
    {
        get { return _privatePriceVisibleProperty; }
    }

    public bool PriceVisible
    {
        get { return PriceVisibleProperty.GetValue(); }
        set { PriceVisibleProperty.SetValue(value); }
    }

    public Property<string> DestroyButtonTextProperty
    {
        get { return _privateDestroyButtonTextProperty; }
    }

    public string DestroyButtonText
    {
        get { return DestroyButtonTextProperty.GetValue(); }
        set { DestroyButtonTextProperty.SetValue(value); }
    }

    public Property<Texture2D> ImageProperty
    {
        get { return _privateImageProperty; }
    }

    public Texture2D Image
    {
        get { return ImageProperty.GetValue(); }
        set { ImageProperty.SetValue(value); }
    }

    /// <summary>
    /// It is read again on each use and is null when the panel data has no "building" entry, which
    /// both methods check.
    /// </summary>
    private Data.BuildingData Building
    {
        get { return GetData<Data.BuildingData>("building"); }
    }

    private static DictionaryInfo.Item Torch
    {
        get { return DataHelper.GetItemInfo(ItemType.BuildingDestroy); }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Data.BuildingData building = Building;
        if (building != null)
        {
            // The name is looked up by building id, followed by the level label and the level;
            // level 3 gives "<name> (<label> 3)".
            Title = string.Format("{0} ({1} {2})", (string)Language.Buildings.Name[building.Id], Language.BuildingInfo.BuildingLevel, building.Level);
        }
        DictionaryInfo.Item torch = Torch;
        if (torch != null)
        {
            Data.ItemData owned = DataHelper.GetUserItem(torch.Id);
            Count = Helper.FormatNumberWithSeparator(owned != null ? owned.Count : 0);
            // The price shows only when no torch is owned, the same case in which DestroyClick
            // pays with money.
            PriceVisible = owned == null || owned.Count == 0;
            Price = Helper.FormatNumberWithSeparator(torch.RealMoney);
            SetImage(ImageProperty, torch.IconURL);
        }
    }

    public void DestroyClick()
    {
        Data.BuildingData building = Building;
        DictionaryInfo.Item torch = Torch;
        // It returns silently on missing data or while IsWaitCommand is set, so no request is sent
        // then.
        if (building == null || torch == null || Server.BasePlugin.IsWaitCommand)
        {
            return;
        }
        // Only barracks of the building's city are counted; a count of one or less blocks the
        // removal and opens an alert whose button goes back.
        if (building.Building.Type == DictionaryInfo.BuildingType.Barracks &&
            DataHelper.GetBuildingsByType(DictionaryInfo.BuildingType.Barracks, building.CityId).Count <= 1)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention, Language.BuildingInfo.YouCantRemoveLastBarrack, PanelManager.Back, Language.Common.Close);
            return;
        }
        Data.ItemData owned = DataHelper.GetUserItem(torch.Id);
        // An owned torch is spent first; otherwise Money must cover RealMoney, so Money 40 against
        // a price of 50 opens the not-enough-money dialog.
        bool forMoney = owned == null || owned.Count == 0;
        if (forMoney && CoreBase.Game.User.Money < torch.RealMoney)
        {
            PanelManager.OpenNotEnoughtMoneyDialog(null, null, torch.RealMoney);
            return;
        }
        SoundManager.Instance.PlaySoundByName("click_base");
        // forMoney tells the server how to pay; the panel goes back right after the request is
        // sent.
        CoreBase.Server.Building.DestroySpeedUp(building.CityId, building.Key, torch.Id, forMoney);
        PanelManager.Back();
    }
}
