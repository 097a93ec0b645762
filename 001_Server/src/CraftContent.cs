using System;
using System.Collections.Generic;
using System.Linq;
using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// The forge's armour tab: the running craft, then one tab per gear type, each listing the
/// dictionary's armour of that type and the player's own pieces of it, which can be disassembled.
/// SelectTabAndExpand opens the tab of a type.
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
        AddChild(new CraftProgressBlock());
        // The tabs and each list are attached before their rows are added, which a list needs.
        _tabs = AddChild(new TabControl());
        Data.HeroData hero = CoreBase.Game.User.CurrentCity.Hero;
        var owned = CoreBase.Game.User.Armor.Values.Where(a => a.SlotId == 0).Concat(hero != null ? hero.Armors.List : new List<Data.ArmorData>());
        foreach (ProtectionType type in Types)
        {
            Scroll list = new Scroll();
            _tabs.AddTab(list, null).Text = Helper.GetLocalizedProtectionType((int)type);
            foreach (DictionaryInfo.Armor armor in CoreBase.Game.Dictionary.Armors.Values)
            {
                if (armor.ProtectionType == type)
                {
                    list.AddChild(HeroIconListItem.ForArmor(armor, null, null));
                }
            }
            foreach (Data.ArmorData piece in owned)
            {
                DictionaryInfo.Armor info;
                if (CoreBase.Game.Dictionary.Armors.TryGetValue(piece.Id, out info) && info.ProtectionType == type)
                {
                    Data.ArmorData each = piece;
                    HeroIconListItem item = HeroIconListItem.ForArmor(info, each, Language.BuildingInfo.Destroy);
                    item.Clicked += () => Disassemble(each);
                    list.AddChild(item);
                }
            }
        }
    }

    private static void Disassemble(Data.ArmorData armor)
    {
        PanelData data = new PanelData();
        data.Set("armorData", armor);
        data.Set("mainText", Language.ArmorsMoreDetailed_Dialog.AfterDestructionItemYouWillBeRefundedPartiallyOfMaterials);
        data.Set("isEquiped", armor.SlotId != 0);
        PanelManager.Instance.OpenPanel(typeof(DisassembleItemDialog), data);
    }
}
