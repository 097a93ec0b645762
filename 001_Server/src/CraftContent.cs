using System;
using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// The forge's armour tab: one tab per gear type, each listing the dictionary's armour of that
/// type. SelectTabAndExpand opens the tab of a type.
/// </summary>
public class CraftContent : DynamicControl
{
    private static readonly ProtectionType[] Types =
    {
        ProtectionType.Head, ProtectionType.Armor, ProtectionType.Boots, ProtectionType.Weapon, ProtectionType.Accessories
    };

    private TabControl _tabs;

    public CraftContent() : base(DynamicPanelsConstants.EmptyControlWithBackgroundPrefab)
    {
        IsFlexibleWidth = IsFlexibleHeight = true;
    }

    public ProtectionType SelectedType
    {
        get { return Types[_tabs != null ? _tabs.SelectedIndex : 0]; }
    }

    public void SelectTabAndExpand(ProtectionType type)
    {
        int index = Array.IndexOf(Types, type);
        if (_tabs != null && index >= 0)
        {
            _tabs.SetSelectedIndex(index, false);
        }
    }

    public override void Clean()
    {
        base.Clean();
        _tabs = null;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        _tabs = new TabControl();
        foreach (ProtectionType type in Types)
        {
            Scroll list = new Scroll();
            foreach (DictionaryInfo.Armor armor in CoreBase.Game.Dictionary.Armors.Values)
            {
                if (armor.ProtectionType == type)
                {
                    list.AddChild(HeroIconListItem.ForArmor(armor, null, null));
                }
            }
            _tabs.AddTab(list, null).Text = Helper.GetLocalizedProtectionType((int)type);
        }
        AddChild(_tabs);
    }
}
