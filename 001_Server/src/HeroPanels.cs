using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using EZData;

/// <summary>
/// The gear that fits one hero slot: first the piece worn there (a click takes it off), then the
/// owned pieces of the slot's type (a click puts one on). Data: CityId, "protectionType", "slot".
/// </summary>
public class HeroInventoryPanel : CaptionPanel
{
    private Data.HeroData Hero
    {
        get { return CoreBase.Game.User.GetCity(Data.CityId).Hero; }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        ProtectionType type = Data.Get<ProtectionType>("protectionType");
        int slot = Data.Get<int>("slot");
        Caption = Helper.GetLocalizedProtectionType((int)type);
        Scroll scroll = AddChild<Scroll>();
        Data.ArmorData worn = HeroHelper.GetWornArmor(Hero, slot);
        if (worn != null)
        {
            AddRow(scroll, worn, Language.Common.TakeOffFromHero, Language.Message.ImpossibleRemoveItemOnWhileHeroOnMarch,
                () => CoreBase.Server.Hero.RemoveArmor(Data.CityId, slot));
        }
        foreach (Data.ArmorData armor in CoreBase.Game.User.Armor.Values)
        {
            DictionaryInfo.Armor info;
            if (armor.SlotId == 0 && CoreBase.Game.Dictionary.Armors.TryGetValue(armor.Id, out info) && info.ProtectionType == type)
            {
                int key = armor.Key;
                AddRow(scroll, armor, Language.Common.EquipHero, Language.Message.ImpossiblePutThingOnWhileHeroOnMarch,
                    () => CoreBase.Server.Hero.AddArmor(Data.CityId, key, slot));
            }
        }
    }

    private void AddRow(Scroll scroll, Data.ArmorData armor, string buttonText, string busyText, Action send)
    {
        HeroIconListItem item = HeroIconListItem.ForArmor(CoreBase.Game.Dictionary.Armors[armor.Id], armor, buttonText);
        item.Selected = armor.SlotId != 0;
        item.Clicked += () =>
        {
            if (Hero.HeroBusy())
            {
                PanelManager.OpenAlertDialog(Language.Message.Attention, busyText, PanelManager.Back, Language.Common.Close);
                return;
            }
            send();
            PanelManager.Back();
        };
        scroll.AddChild(item);
    }
}

/// <summary>
/// The hero's looks to choose from; a new one is paid with a skin item or with gold. Data: CityId.
/// </summary>
public class HeroChangeViewPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.PalaceWarrior_Dialog.ChangeHeroAppearance;
        Data.HeroData hero = CoreBase.Game.User.GetCity(Data.CityId).Hero;
        Scroll scroll = AddChild<Scroll>();
        foreach (DictionaryInfo.HeroSkin skin in CoreBase.Game.Dictionary.HeroSkins.Values)
        {
            int skinId = skin.Id;
            HeroIconListItem item = new HeroIconListItem(skin.Icon, string.Empty, string.Empty, Language.Common.Select);
            item.Selected = hero != null && hero.SkinId == skinId;
            item.Clicked += () => SkinClicked(skinId);
            scroll.AddChild(item);
        }
    }

    private void SkinClicked(int skinId)
    {
        if (CoreBase.Game.User.GetCity(Data.CityId).Hero.SkinId == skinId)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention, Language.Message.YouHaventMadeAnyChangesToHeroIcon, PanelManager.Back, Language.Common.Close);
            return;
        }
        HeroHelper.UseItemOrGold(ItemType.HeroSkin, forMoney =>
        {
            CoreBase.Server.Hero.UpdateSkin(Data.CityId, skinId, HeroSexType.Undefined, forMoney);
            PanelManager.Back();
        });
    }
}

/// <summary>
/// Renames the hero, paid with a renaming item or with gold. Data: CityId.
/// </summary>
public class HeroChangeNamePanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.PalaceWarrior_Dialog.ChangeHeroName;
        AddChild(new HeroChangeNameContent());
    }
}

/// <summary>
/// The name field of HeroChangeNamePanel: the typed name is trimmed, its repeated spaces
/// collapsed, and it must hold 1 to 20 characters and differ from the current name.
/// </summary>
public class HeroChangeNameContent : DynamicControl
{
    public const int MaxNameLength = 20;

    private readonly Property<string> _privateTitleProperty = new Property<string>();
    private readonly Property<string> _privateNameInputProperty = new Property<string>();
    private readonly Property<string> _privateMaxLabelProperty = new Property<string>();
    private readonly Property<string> _privatePriceProperty = new Property<string>();

    public HeroChangeNameContent() : base("Hero/HeroChangeNameContent")
    {
        IsFlexibleWidth = IsFlexibleHeight = true;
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

    public Property<string> NameInputProperty
    {
        get { return _privateNameInputProperty; }
    }

    public string NameInput
    {
        get { return NameInputProperty.GetValue(); }
        set { NameInputProperty.SetValue(value); }
    }

    public Property<string> MaxLabelProperty
    {
        get { return _privateMaxLabelProperty; }
    }

    public string MaxLabel
    {
        get { return MaxLabelProperty.GetValue(); }
        set { MaxLabelProperty.SetValue(value); }
    }

    /// <summary>
    /// "Player has xN" of the renaming item, or its gold price when none is owned.
    /// </summary>
    public Property<string> PriceProperty
    {
        get { return _privatePriceProperty; }
    }

    public string Price
    {
        get { return PriceProperty.GetValue(); }
        set { PriceProperty.SetValue(value); }
    }

    public void ApplyClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        string name = Helper.stripMultipleSpaces((NameInput ?? string.Empty).Trim());
        if (name.Length == 0 || name.Length > MaxNameLength)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention, Language.Message.SuchHeroNameIsUnacceptable, PanelManager.Back, Language.Common.Close);
            return;
        }
        if (name == CoreBase.Game.User.GetCity(Data.CityId).Hero.Name)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention, Language.Message.YouHaventMadeAnyChangesToHeroName, PanelManager.Back, Language.Common.Close);
            return;
        }
        HeroHelper.UseItemOrGold(ItemType.HeroRename, forMoney =>
        {
            CoreBase.Server.Hero.RenameHero(Data.CityId, name, forMoney);
            PanelManager.Back();
        });
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Title = Language.PalaceWarrior_Dialog.EnterHeroNameOrUseExist;
        MaxLabel = Language.PalaceWarrior_Dialog.NameOfHeroUpTo20Symbols;
        NameInput = CoreBase.Game.User.GetCity(Data.CityId).Hero.Name;
        Data.ItemData owned = DataHelper.GetUserItem(ItemType.HeroRename);
        DictionaryInfo.Item info = DataHelper.GetItemInfo(ItemType.HeroRename);
        Price = owned != null && owned.Count > 0
            ? Language.BuildingInfo.PlayerHas + " x" + Helper.FormatNumberWithSeparator(owned.Count, 0)
            : Helper.FormatNumberWithSeparator(info != null ? info.RealMoney : 0, 0);
    }
}

/// <summary>
/// The hero's bonuses from its skills and worn armour, by category. Data: CityId.
/// </summary>
public class HeroCharacteristicsPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.PalaceWarrior_HeroBonuses_Screen.Win_Name;
        Data.HeroData hero = CoreBase.Game.User.GetCity(Data.CityId).Hero;
        AddChild(new HeroCharacteristicsContent(HeroHelper.GetBonuses(hero.Skills, hero.Armors.List)));
    }
}

/// <summary>
/// A piece of armour: its row and its bonuses. Data: ArmorData, "armor" (DictionaryInfo.Armor).
/// </summary>
public class HeroArmorPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        DictionaryInfo.Armor info = Data.Get<DictionaryInfo.Armor>("armor");
        Caption = Language.Armors.Armors_Name[info.Id].Value;
        AddChild(HeroIconListItem.ForArmor(info, Data.ArmorData, null));
        AddChild(new HeroCharacteristicsContent(HeroHelper.GetBonuses(null, new List<Data.ArmorData> { Data.ArmorData })));
    }
}

/// <summary>
/// A piece of armour of a saved set, with the way to the forge to make it again.
/// </summary>
public class HeroSetArmorPanel : HeroArmorPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new HeroSetArmorBottomControl());
    }
}

/// <summary>
/// What the hero's phantom does.
/// </summary>
public class FantomDescriptionPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Common.Information;
        AddChild(new TextInfoContent(Language.Message.FantomItemDescriptionPart1 + "\n" + Language.Message.FantomItemDescriptionPart2));
    }
}

/// <summary>
/// A one-button notice about the hero; subclasses give its text.
/// </summary>
public abstract class HeroNoticeDialog : AlertDialog
{
    protected abstract string Text { get; }

    protected override void CreateControls()
    {
        Data.Set("caption", Language.Message.Attention);
        Data.Set("text", Text);
        Data.Set("button1Text", Language.Common.Close);
        Data.Set<EmptyHandler>("button1Action", PanelManager.Back);
        Data.Set("closeButtonVisible", true);
        base.CreateControls();
    }
}

/// <summary>
/// The hero is at the highest level, so no experience can be added.
/// </summary>
public class HeroAddExpAlertDialog : HeroNoticeDialog
{
    protected override string Text
    {
        get { return Language.PalaceWarrior_Dialog.HeroReachMaxLevel; }
    }
}

/// <summary>
/// The hero's energy is full, so none can be bought.
/// </summary>
public class HeroFillEnergyAlertDialog : HeroNoticeDialog
{
    protected override string Text
    {
        get { return Language.Message.HeroHaveMaxEnergy; }
    }
}
