/*
 * Builds a scrollable list of the armour pieces that match one protection type and one armour
 * category, with one row per piece showing its gem slots. JewelryItemsPanel takes "type" and
 * "category" from its panel data. GetArmors puts the stored armour and the current town hero's
 * armour through the armour dictionary. FillList clears the scroll and adds one JewelryArmorItem
 * for each match. Each row takes its name, class and icon from Language and the dictionary, and
 * makes four ArmorJewelTile slots. CreateControls subscribes to two manager events, and Clean
 * unsubscribes from the same two, so any armour change rebuilds the list until the panel is
 * cleaned.
 */
using System.Collections.Generic;
using System.Linq;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using UnityEngine;

/// <summary>
/// The armour of one slot type and category (panel data "type" ProtectionType, "category"
/// ArmorCategory) that the player owns, in the forge's store or worn by the current town's hero,
/// each with its four gem slots. The list is built again when the armour changes.
/// </summary>
public class JewelryItemsPanel : CaptionPanel
{
    private Scroll _scroll;

    protected override void CreateControls()
    {
        base.CreateControls();
        // The caption passes the enum as an int to Helper.GetLocalizedProtectionType, so the panel
        // data's "type" must be set before the panel is created.
        Caption = Helper.GetLocalizedProtectionType((int)Data.Get<ProtectionType>("type"));
        DynamicControl background = new BackgroundControl();
        AddChild(background);
        background.AddChild(new VBorderSpacingControl(14));
        // FillList needs _scroll and does nothing while it is null, so the scroll is created
        // before the first fill and the event subscriptions.
        _scroll = background.AddChild<Scroll>();
        background.AddChild(new VBottomBorderSpacingControl(12));
        // Each subscription here has a matching removal in Clean; if one were left out, the
        // manager's event would keep calling FillList on a panel that has been cleaned.
        CoreBase.Game.CraftManager.ArmorChanged += ArmorChangedHandler;
        CoreBase.Game.HeroManager.HeroArmorChanged += HeroArmorChangedHandler;
        FillList();
    }

    public override void Clean()
    {
        // These are removed before _scroll is cleared, so no handler can run FillList against a
        // half-cleaned panel.
        CoreBase.Game.CraftManager.ArmorChanged -= ArmorChangedHandler;
        CoreBase.Game.HeroManager.HeroArmorChanged -= HeroArmorChangedHandler;
        _scroll = null;
        base.Clean();
    }

    /// <summary>
    /// The armour the panel lists: the forge's first, then the hero's.
    /// </summary>
    public List<ArmorData> GetArmors()
    {
        ProtectionType type = Data.Get<ProtectionType>("type");
        ArmorCategory category = Data.Get<ArmorCategory>("category");
        // Concat keeps the order: the User.Armor values first, in dictionary order, then the
        // hero's list.
        return CoreBase.Game.User.Armor.Values.Concat(CoreBase.Game.User.CurrentCity.Hero.Armors.List)
            .Where(armor =>
            {
                DictionaryInfo.Armor info;
                // A piece passes only if its Id is in the armour dictionary and both its
                // ProtectionType and its Category match the panel data; an Id missing from the
                // dictionary drops the piece.
                return CoreBase.Game.Dictionary.Armors.TryGetValue(armor.Id, out info) && info.ProtectionType == type && info.Category == category;
            })
            .ToList();
    }

    private void FillList()
    {
        if (_scroll == null)
        {
            return;
        }
        // Old rows are removed first, so a rebuild replaces the list and never appends to it.
        _scroll.CleanChilds();
        foreach (ArmorData armor in GetArmors())
        {
            _scroll.AddChild(new SpacingControl(0, 3));
            _scroll.AddChild(new JewelryArmorItem(armor));
        }
        // Called once, after every row is added.
        _scroll.Update();
    }

    /// <summary>
    /// The arguments are ignored: any armour change redraws the whole list.
    /// </summary>
    private void ArmorChangedHandler(UpdateTypes type, ArmorData armor)
    {
        FillList();
    }

    /// <summary>
    /// The cityId is not checked, so a change to any town's hero armour also triggers a full
    /// rebuild.
    /// </summary>
    private void HeroArmorChangedHandler(int cityId, List<ArmorData> armors)
    {
        FillList();
    }
}

/// <summary>
/// One armour piece of JewelryItemsPanel: its icon, name and class, and its four gem slots.
/// </summary>
public class JewelryArmorItem : DynamicControl
{
    /// <summary>
    /// Each public value property reads and writes one of these EZData properties, and each
    /// XProperty getter returns the same instance, so a binding to it sees later sets.
    /// </summary>
    private readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateQualityProperty = new EZData.Property<string>();
    private readonly EZData.Property<Texture2D> _privateImageProperty = new EZData.Property<Texture2D>();

    /// <summary>
    /// The constructor reads Language.Armors and Language.Forge_Dialog, so Language.initialize must
    /// have run first; otherwise those groups are null.
    /// </summary>
    public JewelryArmorItem(ArmorData armor) : base("BuildingsPanel/Jewelry/Inlay/ArmorItem")
    {
        Armor = armor;
        Name = (string)Language.Armors.Armors_Name[armor.Id];
        // The quality is a bracketed colour tag followed by the class name, e.g. "[" + colour +
        // "]" + the Material_Types entry at the index (int)ClassType.
        Quality = "[" + DataHelper.GetMaterialClassTypeColor(armor.ClassType) + "]" + Language.Forge_Dialog.Material_Types[(int)armor.ClassType];
    }

    public ArmorData Armor { get; private set; }

    public EZData.Property<string> NameProperty
    {
        get
        {
            return _privateNameProperty;
        }
    }

    public string Name
    {
        get
        {
            return NameProperty.GetValue();
        }
        set
        {
            NameProperty.SetValue(value);
        }
    }

    public EZData.Property<string> QualityProperty
    {
        get
        {
            return _privateQualityProperty;
        }
    }

    public string Quality
    {
        get
        {
            return QualityProperty.GetValue();
        }
        set
        {
            QualityProperty.SetValue(value);
        }
    }

    public EZData.Property<Texture2D> ImageProperty
    {
        get
        {
            return _privateImageProperty;
        }
    }

    public Texture2D Image
    {
        get
        {
            return ImageProperty.GetValue();
        }
        set
        {
            ImageProperty.SetValue(value);
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        DictionaryInfo.Armor info;
        // The icon is set only when the dictionary knows the armour Id; otherwise Image stays
        // unset.
        if (CoreBase.Game.Dictionary.Armors.TryGetValue(Armor.Id, out info))
        {
            SetImage(ImageProperty, info.IconURL);
        }
        HorizontalLayout slots = new HorizontalLayout(HorizontalAnchor.Left);
        AddChild(slots);
        // Slots are numbered 1 to 4, not 0 to 3, and each tile gets the slot number together with
        // the armour.
        for (int slot = 1; slot <= 4; slot++)
        {
            slots.AddChild(new ArmorJewelTile(slot, Armor));
        }
    }
}
