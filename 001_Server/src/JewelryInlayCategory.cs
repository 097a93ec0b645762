/*
 * Shows one expandable row per protection type in the inlay list, with the type's icon, its name
 * and a count of matching armor. The count adds the user's stored armor to the current city's hero
 * armor. A click only raises ChangeCategoryEvent, and the owning list decides whether to call
 * OpenSubCategories or RemoveSubCategories, which add or drop a JewelryInlaySubCategory child and
 * flip CategoryEnabled. Counts refresh on craft-manager and hero armor changes; these handlers are
 * subscribed in CreateControls and unsubscribed in Clean, and each refresh is passed on to an open
 * subcategory.
 */
using System;
using System.Linq;
using EZData;
using DictionaryInfo;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class JewelryInlayCategory : DynamicControl
{
    private JewelryInlaySubCategory _subCategoies;
    private readonly Property<string> _privateInStockCountProperty = new Property<string>();

    public Property<string> InStockCountProperty
    {
        get {
            return this._privateInStockCountProperty;
        }
    }

    public string InStockCount
    {
        get {
            return this.InStockCountProperty.GetValue();
        }
        set {
            this.InStockCountProperty.SetValue(value);
        }
    }

    private readonly Property<string> _privateNameProperty = new Property<string>();

    public Property<string> NameProperty
    {
        get {
            return this._privateNameProperty;
        }
    }

    public string Name
    {
        get {
            return this.NameProperty.GetValue();
        }
        set {
            this.NameProperty.SetValue(value);
        }
    }

    private readonly Property<bool> _privateClickEffectEnableProperty = new Property<bool>();

    public Property<bool> ClickEffectEnableProperty
    {
        get {
            return this._privateClickEffectEnableProperty;
        }
    }

    public bool ClickEffectEnable
    {
        get {
            return this.ClickEffectEnableProperty.GetValue();
        }
        set {
            this.ClickEffectEnableProperty.SetValue(value);
        }
    }

    private readonly Property<bool> _privateCategoryEnabledProperty = new Property<bool>();

    public Property<bool> CategoryEnabledProperty
    {
        get {
            return this._privateCategoryEnabledProperty;
        }
    }

    public bool CategoryEnabled
    {
        get {
            return this.CategoryEnabledProperty.GetValue();
        }
        set {
            this.CategoryEnabledProperty.SetValue(value);
        }
    }

    private readonly Property<Texture2D> _privateImageProperty = new Property<Texture2D>();

    public Property<Texture2D> ImageProperty
    {
        get {
            return this._privateImageProperty;
        }
    }

    public Texture2D Image
    {
        get {
            return this.ImageProperty.GetValue();
        }
        set {
            this.ImageProperty.SetValue(value);
        }
    }

    public event ParameterHandler<JewelryInlayCategory> ChangeCategoryEvent;

    public ProtectionType CategoryType { get; private set; }

    /// <summary>
    /// The type and display name are fixed at construction. CategoryType drives the icon lookup and
    /// both armor counts.
    /// </summary>
    public JewelryInlayCategory(ProtectionType categoryType, string categoryName)
        : base("BuildingsPanel/Jewelry/Inlay/JewelryItemsCategory")
    {
        CategoryType = categoryType;
        Name = categoryName;
    }

    public override void Clean()
    {
        base.Clean();

        CoreBase.Game.CraftManager.ArmorChanged -= CraftManagerOnArmorChanged;
        CoreBase.Game.HeroManager.HeroArmorChanged -= HeroManagerOnHeroArmorChanged;
    }

    /// <summary>
    /// The new subcategory is built from this row's type. It is kept in _subCategoies so that
    /// UpdateItemsCount and RemoveSubCategories can reach it later.
    /// </summary>
    public void OpenSubCategories()
    {
        _subCategoies = new JewelryInlaySubCategory(CategoryType);
        AddChild(_subCategoies);

        Update();
        CategoryEnabled = true;
    }

    public void RemoveSubCategories()
    {
        // Does nothing when no subcategory is open, so it can be called on any row.
        if (_subCategoies == null) return;

        RemoveChild(_subCategoies);
        _subCategoies.Clean();
        _subCategoies = null;
        // Restores the collapsed size of 768 by 154 once the child is gone. Update then lays the
        // row out again.
        SetRect(768, 154);

        Update();
        CategoryEnabled = false;
    }

    /// <summary>
    /// The row does not expand itself here. Whether it opens or closes is left to the
    /// ChangeCategoryEvent listener.
    /// </summary>
    public void Click()
    {
        SoundManager.Instance.PlaySoundByName("click_base");

        if (ChangeCategoryEvent != null)
            ChangeCategoryEvent(this);
    }

    /// <summary>
    /// OnPressStart and OnPressEnd turn the bound click effect on and off for as long as the row is
    /// held down.
    /// </summary>
    public void OnPressStart()
    {
        ClickEffectEnable = true;
    }

    public void OnPressEnd()
    {
        ClickEffectEnable = false;
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // The icon URL is looked up by CategoryType in the dictionary's protection icons and
        // loaded into the bound image through SetImage.
        string iconUrl = CoreBase.Game.Dictionary.ProtectionsIcons[CategoryType];
        SetImage(ImageProperty, iconUrl);
        UpdateItemsCount();

        // Spacer of 140 placed under the row's content.
        AddChild(new VBorderSpacingControl(150 - 10));

        CoreBase.Game.CraftManager.ArmorChanged += CraftManagerOnArmorChanged;
        CoreBase.Game.HeroManager.HeroArmorChanged += HeroManagerOnHeroArmorChanged;
    }

    private void HeroManagerOnHeroArmorChanged(int i, System.Collections.Generic.List<Data.ArmorData> armors)
    {
        UpdateItemsCount();
    }

    private void CraftManagerOnArmorChanged(UpdateTypes v1, Data.ArmorData v2)
    {
        UpdateItemsCount();
    }

    /// <summary>
    /// Adds up two sources for this row's type. For example, 2 stored helmets plus 1 helmet on the
    /// hero gives the PlayerHas text followed by " 3" on the Helmet row.
    /// </summary>
    private void UpdateItemsCount()
    {
        int itemsCount = 0;

        {
            // Each entry of User.Armor is looked up by its Value.Id in the dictionary's Armors and
            // counted when its protection type matches.
            var forgeArmorCount = CoreBase.Game.User.Armor.Count(item => CoreBase.Game.Dictionary.Armors[item.Value.Id].ProtectionType == CategoryType);
            itemsCount += forgeArmorCount;
        }

        {
            // Hero armor entries carry the Id directly, which is mapped to dictionary armor before
            // the type test.
            var heroArmorCount = CoreBase.Game.User.CurrentCity.Hero.Armors.List.Select(item => CoreBase.Game.Dictionary.Armors[item.Id]).Count(armor => armor.ProtectionType == CategoryType);
            itemsCount += heroArmorCount;
        }

        InStockCount = Language.Jewellery_Dialog.PlayerHas + " " + itemsCount;
        // Keeps an open subcategory's monster and standard counts in step with the total.
        if (_subCategoies != null)
            _subCategoies.UpdateCount();
    }
}
