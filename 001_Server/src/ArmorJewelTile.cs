/*
 * Drives one jewel-slot tile for a piece of armor, exposing EZData properties that the bound view
 * reads. CreateControls locates the class sprite and then calls UpdateView. UpdateView resets the
 * tile, opens or locks the slot from the slot count of the armor's class, and checks whether the
 * current city's hero wears the armor. It then fills the name, quality, colour and icon from any
 * jewel stored in this slot. Clicks route through RedButtonClick, InfoClick and InfoButtonClick,
 * which open the insert, extraction, information or error panels depending on the emptiness,
 * enabled state and hero state that UpdateView computed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ArmorJewelTile : DynamicControl
{
    /// <summary>
    /// Backs IsEnabled through ValueProperty; the other fields below follow the same pattern of one
    /// private property behind each public accessor.
    /// </summary>
    private readonly EZData.Property<bool> _privateValueProperty = new EZData.Property<bool>();  // IsEnabled
    private readonly EZData.Property<bool> _privateIsEmptyProperty = new EZData.Property<bool>();  // IsEmpty
    private readonly EZData.Property<bool> _privateIsInfoActiveProperty = new EZData.Property<bool>();  // IsInfoActive
    private readonly EZData.Property<bool> _privateEmptyProperty = new EZData.Property<bool>();  // Empty

    private readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();  // Name
    private readonly EZData.Property<string> _privateQualityProperty = new EZData.Property<string>();  // Quality
    private readonly EZData.Property<Texture2D> _privateImageProperty = new EZData.Property<Texture2D>();  // Image
    private readonly EZData.Property<Texture2D> _privateMaterialClassProperty = new EZData.Property<Texture2D>();  // MaterialClass
    private readonly EZData.Property<string> _privateRedButtonTextProperty = new EZData.Property<string>();  // RedButtonText
    private readonly EZData.Property<string> _privateEnabledTextProperty = new EZData.Property<string>();  // EnabledText

    /// <summary>
    /// Slot number of this tile, compared with StoneSlotCount and with each jewel's SlotId; slot 4
    /// also gets its own info handling and messages.
    /// </summary>
    private readonly int _id;
    private UIButton _button;
    private UISprite _classSprite;
    private DictionaryInfo.Jewel _currentJewel;
    private MaterialClassType _currentType;
    private Data.ArmorData _armorData;
    /// <summary>
    /// Set by UpdateView when a hero armor shares this armor's UniqueId, and later passed to panels
    /// as "heroArmor".
    /// </summary>
    private bool _inHero;

    public EZData.Property<bool> ValueProperty
    {
        get { return this._privateValueProperty; }
    }

    public bool IsEnabled
    {
        get { return this.ValueProperty.GetValue();}
        set { this.ValueProperty.SetValue(value);}
    }

    public EZData.Property<bool> IsEmptyProperty
    {
        get { return this._privateIsEmptyProperty; }
    }

    public bool IsEmpty
    {
        get { return this.IsEmptyProperty.GetValue();}
        set { this.IsEmptyProperty.SetValue(value);}
    }

    public EZData.Property<bool> IsInfoActiveProperty
    {
        get { return this._privateIsInfoActiveProperty; }
    }

    public bool IsInfoActive
    {
        get { return this.IsInfoActiveProperty.GetValue();}
        set { this.IsInfoActiveProperty.SetValue(value);}
    }

    public EZData.Property<bool> EmptyProperty
    {
        get { return this._privateEmptyProperty; }
    }

    public bool Empty
    {
        get { return this.EmptyProperty.GetValue();}
        set { this.EmptyProperty.SetValue(value);}
    }

    public EZData.Property<string> NameProperty
    {
        get { return this._privateNameProperty; }
    }

    public string Name
    {
        get { return this.NameProperty.GetValue();}
        set { this.NameProperty.SetValue(value);}
    }

    public EZData.Property<string> QualityProperty
    {
        get { return this._privateQualityProperty; }
    }

    public string Quality
    {
        get { return this.QualityProperty.GetValue();}
        set { this.QualityProperty.SetValue(value);}
    }

    public EZData.Property<Texture2D> ImageProperty
    {
        get { return this._privateImageProperty; }
    }

    public Texture2D Image
    {
        get { return this.ImageProperty.GetValue();}
        set { this.ImageProperty.SetValue(value);}
    }

    public EZData.Property<Texture2D> MaterialClassProperty
    {
        get { return this._privateMaterialClassProperty; }
    }

    public Texture2D MaterialClass
    {
        get { return this.MaterialClassProperty.GetValue();}
        set { this.MaterialClassProperty.SetValue(value);}
    }

    public EZData.Property<string> RedButtonTextProperty
    {
        get { return this._privateRedButtonTextProperty; }
    }

    public string RedButtonText
    {
        get { return this.RedButtonTextProperty.GetValue();}
        set { this.RedButtonTextProperty.SetValue(value);}
    }

    public EZData.Property<string> EnabledTextProperty
    {
        get { return this._privateEnabledTextProperty; }
    }

    public string EnabledText
    {
        get { return this.EnabledTextProperty.GetValue();}
        set { this.EnabledTextProperty.SetValue(value);}
    }

    /// <summary>
    /// Only stores the slot and armor; no view work runs until CreateControls builds the instance.
    /// </summary>
    public ArmorJewelTile(int id, Data.ArmorData armorData) : base("BuildingsPanel/Jewelry/Inlay/JewelTile")
    {
        _id = id;
        _armorData = armorData;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // The sprite must be found before UpdateView runs, because UpdateView writes its colour.
        _classSprite = this.Instance.transform.Find("MaterialClass").GetComponent<UISprite>();
        this.UpdateView(this._armorData);
    }

    public void UpdateView(Data.ArmorData armorData)
    {
        // Before the instance exists, the new armor is not stored either, so CreateControls later
        // renders the armor given to the constructor.
        if (Instance == null)
        {
            return;
        }
        this._armorData = armorData;

        // Clears the previous jewel first so a slot that has become empty shows no stale icon; the
        // zero-alpha colour hides the class sprite.
        this.CleanTextures();
        this.SetImage(this.ImageProperty, null);
        this.SetImageFromResource(this.MaterialClassProperty, null);
        this._currentJewel = null;
        this._classSprite.color = new Color(0, 0, 0, 0);
        this._button = Instance.transform.Find(" RedButton").GetComponent<UIButton>();

        // Nothing in this method resets IsInfoActive to false, so once it is set it stays set
        // across updates.
        if (this._id == 4)
        {
            this.IsInfoActive = true;
        }

        // Example: if the armor's class allows 3 stones, tiles 1 to 3 are enabled, while tile 4 is
        // disabled with its info shown.
        DictionaryInfo.JewelAmount amount = CoreBase.Game.Dictionary.JewelAmounts[this._armorData.ClassType];

        //open amount of slots
        if (amount.StoneSlotCount >= this._id)
        {
            this.IsEnabled = true;
            this._button.isEnabled = true;
        }
        else
        {
            this.IsEnabled = false;
            this._button.isEnabled = false;
            this.IsInfoActive = true;
        }

        Data.HeroData hero = CoreBase.Game.User.CurrentCity.Hero;

        // check is in hero
        this._inHero = false;
        // A busy hero disables the button even on an open slot, overriding the result above.
        foreach (var currentArmor in hero.Armors.List)
        {
            if (currentArmor.UniqueId == this._armorData.UniqueId)
            {
                this._inHero = true;
                if (hero.HeroBusy())
                {
                    this._button.isEnabled = false;
                }
            }
        }

        // The tile is assumed empty until a jewel with this SlotId is found; if several match, the
        // last one's values remain.
        this.IsEmpty = true;

        List<Data.ArmorJewelData> jewels = this._armorData.GetJewels();
        foreach (Data.ArmorJewelData jewel in jewels)
        {
            if (jewel.SlotId == this._id)
            {
                DictionaryInfo.Jewel dicJewel = this._currentJewel = CoreBase.Game.Dictionary.Jewels[jewel.JewelryType];
                this._currentType = jewel.ClassType;
                this.Name = (string)Language.Jewellery_Dialog.StoneName[jewel.JewelryType];
                // The jewel's ClassType, cast to int, indexes the material type names and is also
                // used as the icon level below.
                this.Quality = Language.Forge_Dialog.Material_Types[(int)jewel.ClassType].Value;
                Color c;
                // Converts the hex string for the class into a Color for the class sprite.
                NguiColorBinding.HexToColor(DataHelper.GetMaterialClassTypeColor(jewel.ClassType), out c);
                this._classSprite.color = c;
                this.SetImage(this.ImageProperty, dicJewel.GetIconByLevel((int)jewel.ClassType));
                this.IsEmpty = false;
            }
        }

        if (this.IsEmpty)
        {
            this.RedButtonText = Language.Jewellery_Dialog.BtnInsert;
            // EnabledText is only written for empty slots; a filled slot keeps whatever text it
            // had before.
            this.EnabledText = this.IsEnabled ? Language.Jewellery_Dialog.Empty : Language.Jewellery_Dialog.NotAvailable;
        }
        else
        {
            this.RedButtonText = Language.Jewellery_Dialog.BtnRemove;
        }
    }

    /// <summary>
    /// Does not check IsEnabled itself; callers rely on the button's disabled state or on
    /// InfoButtonClick's check.
    /// </summary>
    public void RedButtonClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");

        // Empty slots open the insert panel with the armor and slot; filled slots pass the jewel,
        // its class and the hero flag to the extraction panel.
        if (this.IsEmpty)
        {
            PanelData param = new PanelData { ArmorData = this._armorData };
            param.Set("slot", this._id);
            PanelManager.Instance.OpenPanel(typeof(InsertJewelPanel), param);
        }
        else
        {
            PanelData param = new PanelData();
            param.Set("armorData", this._armorData);
            param.Set("heroArmor", this._inHero);
            param.Set("jewel", this._currentJewel);
            param.Set("jewelSlot", this._id);
            param.Set("class", this._currentType);
            PanelManager.Instance.OpenPanel(typeof(BuyJewerlyExtractionItemPanel), param);
        }
    }

    public void InfoClick()
    {
        Data.HeroData hero = CoreBase.Game.User.CurrentCity.Hero;

        // For an empty slot that is enabled, the click is ignored while the armor sits on a busy
        // hero; a disabled slot always reaches InfoButtonClick so the reason is shown.
        if (this.IsEmpty)
        {
            if (this.IsEnabled)
            {
                if (!(this._inHero && hero.HeroBusy()))
                {
                    InfoButtonClick();
                }
            }
            else
            {
                InfoButtonClick();
            }
        }
        else
        {
            PanelData param = new PanelData();
            param.Set("armorData", this._armorData);
            param.Set("heroArmor", this._inHero);
            param.Set("jewel", this._currentJewel);
            param.Set("jewelSlot", this._id);
            param.Set("class", this._currentType);

            // Armor worn by a busy hero can only be viewed, so the dialog opens in Information
            // state rather than Extract.
            if (hero.HeroBusy() && this._inHero)
            {
                param.Set("state", JewelryInformationDialog.JewelryInformationState.Information);
            }
            else
            {
                param.Set("state", JewelryInformationDialog.JewelryInformationState.Extract);
            }
            SoundManager.Instance.PlaySoundByName("click_base");
            PanelManager.Instance.OpenPanel(typeof(JewelryInformationDialog), param);
        }
    }

    public void InfoButtonClick()
    {
        // Slot 4 shows one of two messages depending on whether the city's jewelry building is
        // exactly level 21; a missing building gets the second message.
        if (this._id == 4)
        {
            Data.BuildingData building = this.GetJewelryBuilding();
            if (building != null && building.Level == 21)
            {
                PanelManager.OpenJewelSlotErrorDialog(Language.Message.JarlsGodsWillSoonProveTheirKindnessAndRevealRunes);
            }
            else
            {
                PanelManager.OpenJewelSlotErrorDialog(Language.Message.ThisSlotWillAvailableAfterWorkshopMaxLevel);
            }
        }
        else
        {
            // An enabled slot falls through to RedButtonClick, so info on an open empty slot
            // behaves like pressing insert.
            if (this.IsEnabled == false)
            {
                // Picks the class of the first amount entry whose slot count reaches this slot;
                // with no match, FirstOrDefault yields the enum's default value.
                MaterialClassType type = CoreBase.Game.Dictionary.JewelAmounts.Where(item => item.Value.StoneSlotCount >= this._id).Select(item => item.Value.ClassType).FirstOrDefault();
                PanelManager.OpenJewelSlotErrorDialog(string.Format(Language.Message.ThisSlotOnlyAvailableForTypeEquipment, Language.Forge_Dialog.Material_Types[(int)type]));
            }
            else
            {
                this.RedButtonClick();
            }
        }
    }

    /// <summary>
    /// Returns the first building of type Jewelry found in the current city, or null when the city
    /// has none.
    /// </summary>
    private Data.BuildingData GetJewelryBuilding()
    {
        foreach (KeyValuePair<string, Data.BuildingData> building in CoreBase.Game.User.CurrentCity.Buildings)
        {
            if (building.Value.Building.Type == DictionaryInfo.BuildingType.Jewelry)
            {
                return building.Value;
            }
        }
        return null;
    }
}
