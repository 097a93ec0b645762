/*
 * Expanded panel under one protection-type row. It counts monster and standard armor of that type
 * separately and opens JewelryItemsPanel filtered to either group. Counts come from the user's
 * stored armor and the current city's hero armor; UpdateCount runs on creation and whenever the
 * parent row refreshes. Press start and end methods drive two separate click-effect flags, one for
 * each button.
 */
using EZData;
using System.Globalization;
using DictionaryInfo;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class JewelryInlaySubCategory : DynamicControl
{
    private readonly ProtectionType _categoryType;

    private readonly Property<string> _privateCountMonsterProperty = new Property<string>();
    public Property<string> CountMonsterProperty
    {
        get {
            return this._privateCountMonsterProperty;
        }
    }

    public string CountMonster
    {
        get {
            return this.CountMonsterProperty.GetValue();
        }
        set {
            this.CountMonsterProperty.SetValue(value);
        }
    }

    private readonly Property<string> _privateCountSimpleProperty = new Property<string>();
    public Property<string> CountSimpleProperty
    {
        get {
            return this._privateCountSimpleProperty;
        }
    }

    public string CountSimple
    {
        get {
            return this.CountSimpleProperty.GetValue();
        }
        set {
            this.CountSimpleProperty.SetValue(value);
        }
    }

    private readonly Property<bool> _privateStandartClickEffectEnableProperty = new Property<bool>();
    public Property<bool> StandartClickEffectEnableProperty
    {
        get {
            return this._privateStandartClickEffectEnableProperty;
        }
    }

    public bool StandartClickEffectEnable
    {
        get {
            return this.StandartClickEffectEnableProperty.GetValue();
        }
        set {
            this.StandartClickEffectEnableProperty.SetValue(value);
        }
    }

    private readonly Property<bool> _privateMonsterClickEffectEnableProperty = new Property<bool>();
    public Property<bool> MonsterClickEffectEnableProperty
    {
        get {
            return this._privateMonsterClickEffectEnableProperty;
        }
    }

    public bool MonsterClickEffectEnable
    {
        get {
            return this.MonsterClickEffectEnableProperty.GetValue();
        }
        set {
            this.MonsterClickEffectEnableProperty.SetValue(value);
        }
    }

    /// <summary>
    /// The layout is set to vertical before the base creates any children.
    /// </summary>
    public JewelryInlaySubCategory(ProtectionType categoryType)
        : base("BuildingsPanel/Jewelry/Inlay/JewelryItemsSubCategory")
    {
        _layoutType = LayoutType.Vertical;
        _categoryType = categoryType;
    }

    /// <summary>
    /// For example, 2 stored monster helmets and 1 standard one, plus 1 standard helmet on the
    /// hero, give Monster "2" and Simple "2". Armor whose category is neither Monster nor Standart
    /// is counted in neither.
    /// </summary>
    public void UpdateCount()
    {
        int countSimple = 0;
        int countMonster = 0;
        // User.Armor entries are key-value pairs; the dictionary key is taken from Value.Id.
        foreach (var data in CoreBase.Game.User.Armor)
        {
            DictionaryInfo.Armor info = CoreBase.Game.Dictionary.Armors[data.Value.Id];
            if (info.ProtectionType == _categoryType)
            {
                if (info.Category == ArmorCategory.Monster)
                    countMonster += 1;
                else if (info.Category == ArmorCategory.Standart)
                    countSimple += 1;
            }

        }

        foreach (var armorData in CoreBase.Game.User.CurrentCity.Hero.Armors.List)
        {
            var info = CoreBase.Game.Dictionary.Armors[armorData.Id];
            if (info.ProtectionType == _categoryType)
            {
                if (info.Category == ArmorCategory.Monster)
                    countMonster += 1;
                else if (info.Category == ArmorCategory.Standart)
                    countSimple += 1;
            }
        }

        // The invariant culture keeps digit formatting independent of the device locale.
        CountMonster =  countMonster.ToString(CultureInfo.InvariantCulture);
        CountSimple =  countSimple.ToString(CultureInfo.InvariantCulture);
    }
    
    
    /// <summary>
    /// Passes this row's type and the Monster category as the "type" and "category" entries of the
    /// PanelData.
    /// </summary>
    public void OpenMonsterItems()
    {
        SoundManager.Instance.PlaySoundByName("items");

        var data = new PanelData();
        data.Set("type", _categoryType);
        data.Set("category", ArmorCategory.Monster);
        PanelManager.Instance.OpenPanel(typeof (JewelryItemsPanel), data, -1f);
    }

    /// <summary>
    /// Same as OpenMonsterItems, but with the Standart category.
    /// </summary>
    public void OpenStandartItems()
    {
        SoundManager.Instance.PlaySoundByName("items");

        var data = new PanelData();
        data.Set("type", _categoryType);
        data.Set("category", ArmorCategory.Standart);
        PanelManager.Instance.OpenPanel(typeof (JewelryItemsPanel), data, -1f);
    }

    public void StandartPressEnd()
    {
        StandartClickEffectEnable = false;
    }

    public void StandartPressStart()
    {
        StandartClickEffectEnable = true;
    }

    public void MonsterPressEnd()
    {
        MonsterClickEffectEnable = false;
    }

    public void MonsterPressStart()
    {
        MonsterClickEffectEnable = true;
    }

    /// <summary>
    /// Fills both counts as soon as the panel's controls exist.
    /// </summary>
    protected override void CreateControls()
    {
        base.CreateControls();

        UpdateCount();
    }
}
