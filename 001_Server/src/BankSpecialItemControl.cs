/*
 * Shows one special offer bonus from a present. The constructor fills the name, description and
 * amount texts from the present's item id and value, and CreateControls then adds the icon from
 * the item's icon URL in the game dictionary. Each shown value lives in an EZData property, and
 * its plain accessor reads and writes it through GetValue and SetValue.
 */
using Data;
using UnityEngine;

/// <summary>
/// A special offer bonus (an item of type SpecialOfferBonus) in an offer's details: its picture,
/// name and description, and the amount.
/// </summary>
public class BankSpecialItemControl : DynamicControl
{
    /// <summary>
    /// Kept because the icon is only looked up in CreateControls, after the constructor has
    /// returned.
    /// </summary>
    private readonly PresentData _present;

    private readonly EZData.Property<Texture2D> _privateIconProperty = new EZData.Property<Texture2D>();

    private readonly EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateDescriptionProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateValueProperty = new EZData.Property<string>();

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

    public EZData.Property<string> DescriptionProperty
    {
        get
        {
            return _privateDescriptionProperty;
        }
    }

    public string Description
    {
        get
        {
            return DescriptionProperty.GetValue();
        }
        set
        {
            DescriptionProperty.SetValue(value);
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

    public BankSpecialItemControl(PresentData present)
        : base("BankPanel/SpecialOffer/BankSpecialItemControl")
    {
        _present = present;
        // The name and description come from the language tables by the same item id that later
        // picks the icon.
        Title = Language.Items.Name[present.ItemId];
        Description = Language.Items.Description_tech[present.ItemId];
        // The amount gets an "x" in front, so a value of 3 reads "x3".
        Value = "x" + Helper.FormatNumberWithSeparator(present.Value);
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // TryGetValue stops an item that is missing from the dictionary from throwing; SetImage
        // then gets a null URL instead of the item's icon.
        DictionaryInfo.Item item;
        SetImage(IconProperty, CoreBase.Game.Dictionary.Items.TryGetValue(_present.ItemId, out item) ? item.IconURL : null);
    }
}
