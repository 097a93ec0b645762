/*
 * Turns one PresentData into the values the prefab binds to. The constructor sets the amount and
 * title text at once, but the icon waits for UpdateImage. UpdateImage picks the icon source from
 * the present type: either a dictionary entry found by the present's id, or a fixed resource path.
 * The amount prefix depends on IsCountable, and the resource icon path depends on the
 * ResourceIcons table, so those two must match the PresentType and resource numbering.
 */
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using UnityEngine;

/// <summary>
/// One present of a bank offer or a promo reward: its icon, its amount ("x5" for countable presents,
/// "+500" for the others) and, when withTitle is set, its name beside the icon (the rows of an
/// offer's detail). Without the title (the promo reward grid) the name is shown by a hint.
/// The icon loads only on UpdateImage, so a list can load the images of its visible rows only.
/// </summary>
public class BankBonusItem : DynamicControl
{
    /// <summary>
    /// The bound icon stays unset until UpdateImage is called, so a row that is never made visible
    /// never loads its image.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateIconProperty = new EZData.Property<Texture2D>();

    private readonly EZData.Property<string> _privateValueProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();

    private readonly EZData.Property<bool> _privateTitleVisibleProperty = new EZData.Property<bool>();

    public EZData.Property<Texture2D> IconProperty
    {
        get
        {
            return _privateIconProperty;
        }
    }

    public Texture2D Icon
    {
        get
        {
            return IconProperty.GetValue();
        }
        set
        {
            IconProperty.SetValue(value);
        }
    }

    public EZData.Property<string> ValueProperty
    {
        get
        {
            return _privateValueProperty;
        }
    }

    public string Value
    {
        get
        {
            return ValueProperty.GetValue();
        }
        set
        {
            ValueProperty.SetValue(value);
        }
    }

    public EZData.Property<string> TitleProperty
    {
        get
        {
            return _privateTitleProperty;
        }
    }

    public string Title
    {
        get
        {
            return TitleProperty.GetValue();
        }
        set
        {
            TitleProperty.SetValue(value);
        }
    }

    public EZData.Property<bool> TitleVisibleProperty
    {
        get
        {
            return _privateTitleVisibleProperty;
        }
    }

    public bool TitleVisible
    {
        get
        {
            return TitleVisibleProperty.GetValue();
        }
        set
        {
            TitleVisibleProperty.SetValue(value);
        }
    }

    public BankBonusItem(PresentData presentData, bool withTitle)
        : base("BankPanel/BankBonusItem")
    {
        PresentData = presentData;
        TitleVisible = withTitle;
        // presentData must not be null, since its Type and Value are read here. Example: a unit
        // present of 1500 reads "x" followed by 1500 as Helper.FormatNumberWithSeparator formats
        // it, while a gold present of the same value reads "+" instead.
        Value = (IsCountable(presentData.Type) ? "x" : "+") + Helper.FormatNumberWithSeparator(presentData.Value);
        // Without a title the description is not built at all, and the label gets an empty string.
        Title = withTitle ? BankOffer.GetPresentDescription(presentData) : string.Empty;
    }

    public PresentData PresentData { get; private set; }

    /// <summary>
    /// Loads the icon of the present: the dictionary's icon for items, units, materials and jewels,
    /// a local picture for the other kinds.
    /// </summary>
    public void UpdateImage()
    {
        DictionaryInfo.Dictionary dictionary = CoreBase.Game.Dictionary;
        // A type with no case below, such as any kind not listed, leaves Icon as it was.
        switch (PresentData.Type)
        {
            case PresentType.Item:
                DictionaryInfo.Item item;
                // An id missing from the dictionary passes null as the image path. The same
                // pattern holds for units, materials and jewels.
                SetImage(IconProperty, dictionary.Items.TryGetValue(PresentData.ItemId, out item) ? item.IconURL : null);
                break;
            case PresentType.Unit:
                DictionaryInfo.Unit unit;
                SetImage(IconProperty, dictionary.Units.TryGetValue(PresentData.UnitId, out unit) ? unit.Icon : null);
                break;
            case PresentType.Material:
                DictionaryInfo.Material material;
                SetImage(IconProperty, dictionary.Materials.TryGetValue(PresentData.MaterialId, out material) ? material.Icon : null);
                break;
            case PresentType.Jewelry:
                DictionaryInfo.Jewel jewel;
                // The jewel's icon level is the present's MaterialClassType cast to int.
                SetImage(IconProperty, dictionary.Jewels.TryGetValue(PresentData.JewelryId, out jewel) ? jewel.GetIconByLevel((int)PresentData.MaterialClassType) : null);
                break;
            case PresentType.Resource:
                int resource = (int)PresentData.Resource;
                // The resource's numeric value indexes ResourceIcons. For example, 2 gives
                // "market/market_wood", while 0, a negative value, or 6 and above give a null
                // path.
                SetImageFromResource(IconProperty, resource > 0 && resource < ResourceIcons.Length ? "market/market_" + ResourceIcons[resource] : null, false, false);
                break;
            case PresentType.Money:
                SetImageFromResource(IconProperty, "bonuses/gold", false, false);
                break;
            case PresentType.Xp:
                SetImageFromResource(IconProperty, "bonuses/xp", false, false);
                break;
            case PresentType.VipPoints:
                SetImageFromResource(IconProperty, "bonuses/vip", false, false);
                break;
            case PresentType.LoyaltyPoints:
                SetImageFromResource(IconProperty, "bonuses/loyalnost", false, false);
                break;
            case PresentType.ValorPoints:
                SetImageFromResource(IconProperty, "bonuses/doblest", false, false);
                break;
        }
    }

    /// <summary>
    /// Index 0 is null and is excluded by the range check in UpdateImage, so entries 1 to 5 line up
    /// with the resource's numeric values.
    /// </summary>
    private static readonly string[] ResourceIcons = { null, "food", "wood", "metal", "stone", "silver" };

    private static bool IsCountable(PresentType type)
    {
        // This decides only the amount prefix: these four kinds get "x", and every other kind gets
        // "+".
        return type == PresentType.Item || type == PresentType.Unit || type == PresentType.Material || type == PresentType.Jewelry;
    }
}
