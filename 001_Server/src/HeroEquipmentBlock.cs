/*
 * Drives the hero equipment screen: it exposes bindable EZData properties for the hero's model,
 * level, name, experience and energy bars, free points, six equipment slots and the fantom timer,
 * and fills them from the current city's hero. CreateControls subscribes to six HeroManager
 * events, and each handler rebuilds every value through UpdateControls. Clean removes the same
 * subscriptions. FrameUpdate refreshes only the fantom countdown on every frame. The click
 * handlers play a sound and open panels through PanelManager; ShowInventory first maps the slot to
 * a protection type and offers the forge when the user has nothing to put in that slot.
 */
using System.Collections.Generic;
using UnityEngine;
using Dictionary = Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// Класс описывает экран героя.
/// </summary>
public class HeroEquipmentBlock : DynamicControl
{
    /// <summary>
    /// Модель героя.
    /// </summary>
	private readonly EZData.Property<Sprite> _privateHeroModelProperty = new EZData.Property<Sprite>();
    /// <summary>
    /// Returns the property object itself, while the plain property on the next line reads and
    /// writes the same value through GetValue and SetValue; every pair below follows this pattern.
    /// </summary>
    public EZData.Property<Sprite> HeroModelProperty { get { return _privateHeroModelProperty; } }
    public Sprite HeroModel { get { return HeroModelProperty.GetValue(); } set { HeroModelProperty.SetValue(value); } }

    /// <summary>
    /// Уровень героя.
    /// </summary>
	private readonly EZData.Property<int> _privateLevelProperty = new EZData.Property<int>();
    public EZData.Property<int> LevelProperty { get { return _privateLevelProperty; } }
    /// <summary>
    /// UpdateControls sets Level from the hero and then reads it back to look up the next level's
    /// experience, so Level must be assigned before that lookup.
    /// </summary>
    public int Level { get { return LevelProperty.GetValue(); } set { LevelProperty.SetValue(value); } }

    /// <summary>
    /// Имя героя.
    /// </summary>
	private readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();
    public EZData.Property<string> NameProperty { get { return _privateNameProperty; } }
    public string Name { get { return NameProperty.GetValue(); } set { NameProperty.SetValue(value); } }

    /// <summary>
    /// Значение ползунка опыта героя.
    /// </summary>
	private readonly EZData.Property<float> _privateExpSliderValueProperty = new EZData.Property<float>();
    public EZData.Property<float> ExpSliderValueProperty { get { return _privateExpSliderValueProperty; } }
    /// <summary>
    /// Holds current experience divided by the next level's requirement, or exactly 1 when no next
    /// level exists in HeroLevels.
    /// </summary>
    public float ExpSliderValue { get { return ExpSliderValueProperty.GetValue(); } set { ExpSliderValueProperty.SetValue(value); } }

    /// <summary>
    /// Видимость информации об опыте.
    /// </summary>
	private readonly EZData.Property<bool> _privateExpVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> ExpVisibleProperty { get { return _privateExpVisibleProperty; } }
    /// <summary>
    /// UpdateControls always sets this to true, so the experience block is shown whenever the
    /// controls are refreshed.
    /// </summary>
    public bool ExpVisible { get { return ExpVisibleProperty.GetValue(); } set { ExpVisibleProperty.SetValue(value); } }

    /// <summary>
    /// Состояние энергии героя.
    /// </summary>
    private readonly EZData.Property<float> _privateSpellPowerSliderValueProperty = new EZData.Property<float>();
    public EZData.Property<float> SpellPowerSliderValueProperty { get { return _privateSpellPowerSliderValueProperty; } }
    /// <summary>
    /// Holds SpellPower divided by SpellPowerMax; for example 30 of 120 energy gives 0.25.
    /// </summary>
    public float SpellPowerSliderValue { get { return SpellPowerSliderValueProperty.GetValue(); } set { SpellPowerSliderValueProperty.SetValue(value); } }

    /// <summary>
    /// Текущий опыт героя.
    /// </summary>
	private readonly EZData.Property<string> _privateExpTextProperty = new EZData.Property<string>();
    public EZData.Property<string> ExpTextProperty { get { return _privateExpTextProperty; } }
    /// <summary>
    /// Holds the formatted current experience, or Language.Common.Maximum when the hero has no next
    /// level.
    /// </summary>
    public string ExpText { get { return ExpTextProperty.GetValue(); } set { ExpTextProperty.SetValue(value); } }

    /// <summary>
    /// Максимальный опыт героя для текущего уровня.
    /// </summary>
	private readonly EZData.Property<string> _privateExpMaxTextProperty = new EZData.Property<string>();
    public EZData.Property<string> ExpMaxTextProperty { get { return _privateExpMaxTextProperty; } }
    /// <summary>
    /// Empty at the top level, otherwise the formatted experience needed for the next level.
    /// </summary>
    public string ExpMaxText { get { return ExpMaxTextProperty.GetValue(); } set { ExpMaxTextProperty.SetValue(value); } }

    /// <summary>
    /// Слеш.
    /// </summary>
	private readonly EZData.Property<string> _privateSlashProperty = new EZData.Property<string>();
    public EZData.Property<string> SlashProperty { get { return _privateSlashProperty; } }
    /// <summary>
    /// Set to "/" only when a next level exists and to an empty string otherwise, so at the top
    /// level the current and maximum texts collapse to the single maximum label.
    /// </summary>
    public string Slash { get { return SlashProperty.GetValue(); } set { SlashProperty.SetValue(value); } }

    /// <summary>
    /// Текст состояния энергии героя.
    /// </summary>
    private readonly EZData.Property<string> _privatePowerTextProperty = new EZData.Property<string>();
    public EZData.Property<string> PowerTextProperty { get { return _privatePowerTextProperty; } }
    public string PowerText { get { return PowerTextProperty.GetValue(); } set { PowerTextProperty.SetValue(value); } }

    /// <summary>
    /// Текст максимального количества энергии героя.
    /// </summary>
    private readonly EZData.Property<string> _privatePowerMaxTextProperty = new EZData.Property<string>();
    public EZData.Property<string> PowerMaxTextProperty { get { return _privatePowerMaxTextProperty; } }
    public string PowerMaxText { get { return PowerMaxTextProperty.GetValue(); } set { PowerMaxTextProperty.SetValue(value); } }

    /// <summary>
    /// Свободные очки.
    /// </summary>
    private readonly EZData.Property<int> _privateFreePointsProperty = new EZData.Property<int>();
    public EZData.Property<int> FreePointsProperty { get { return _privateFreePointsProperty; } }
    /// <summary>
    /// Copied from the hero's FreePoints on every UpdateControls call.
    /// </summary>
    public int FreePoints { get { return FreePointsProperty.GetValue(); } set { FreePointsProperty.SetValue(value); } }

    /// <summary>
    /// Бесплатные баллы монстра.
    /// </summary>
    private readonly EZData.Property<int> _privateFreePointsMonsterProperty = new EZData.Property<int>();
    public EZData.Property<int> FreePointsMonsterProperty { get { return _privateFreePointsMonsterProperty; } }
    /// <summary>
    /// Copied from the hero's FreePointsMonster on every UpdateControls call.
    /// </summary>
    public int FreePointsMonster { get { return FreePointsMonsterProperty.GetValue(); } set { FreePointsMonsterProperty.SetValue(value); } }

    /// <summary>
    /// Change name icon property.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateChangeNameIconProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> ChangeNameIconProperty { get { return _privateChangeNameIconProperty; } }
    /// <summary>
    /// Filled with the icon of dictionary item 11 when that item exists, and otherwise left
    /// unchanged.
    /// </summary>
    public Texture2D ChangeNameIcon { get { return ChangeNameIconProperty.GetValue(); } set { ChangeNameIconProperty.SetValue(value); } }

    /// <summary>
    /// Change skin icon property.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateChangeSkinIconProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> ChangeSkinIconProperty { get { return _privateChangeSkinIconProperty; } }
    /// <summary>
    /// Filled with the icon of dictionary item 13 when that item exists, and otherwise left
    /// unchanged.
    /// </summary>
    public Texture2D ChangeSkinIcon { get { return ChangeSkinIconProperty.GetValue(); } set { ChangeSkinIconProperty.SetValue(value); } }

    /// <summary>
    /// Иконка головы, на экипирование которой есть окошко.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedHeadImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedHeadImageProperty { get { return _privateWearedHeadImageProperty; } }
    /// <summary>
    /// Set only while a head item is worn; when the slot becomes empty only the backing visibility
    /// flips, and this texture keeps its last value.
    /// </summary>
    public Texture2D WearedHeadImage { get { return WearedHeadImageProperty.GetValue(); } set { WearedHeadImageProperty.SetValue(value); } }

    /// <summary>
    /// Видимость подложки на голову.
    /// </summary>
    private readonly EZData.Property<bool> _privateWearedHeadBackVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> WearedHeadBackVisibleProperty { get { return _privateWearedHeadBackVisibleProperty; } }
    /// <summary>
    /// True when the head slot is empty and false when something is worn there; the other slots'
    /// BackVisible flags follow the same rule.
    /// </summary>
    public bool WearedHeadBackVisible { get { return WearedHeadBackVisibleProperty.GetValue(); } set { WearedHeadBackVisibleProperty.SetValue(value); } }

    /// <summary>
    /// Тип мечей на подложке (5 групп различных типов).
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedHeadClassTypeProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedHeadClassTypeProperty { get { return _privateWearedHeadClassTypeProperty; } }
    /// <summary>
    /// Loaded from the resource path built from the worn item's class, for example ClassType 3
    /// gives "materialClassBackground/material_background3".
    /// </summary>
    public Texture2D WearedHeadClassType { get { return WearedHeadClassTypeProperty.GetValue(); } set { WearedHeadClassTypeProperty.SetValue(value); } }

    /// <summary>
    /// Иконка экипировки.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedArmorImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedArmorImageProperty { get { return _privateWearedArmorImageProperty; } }
    public Texture2D WearedArmorImage { get { return WearedArmorImageProperty.GetValue(); } set { WearedArmorImageProperty.SetValue(value); } }

    /// <summary>
    /// Видимость подложки под иконку.
    /// </summary>
    private readonly EZData.Property<bool> _privateWearedArmorBackVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> WearedArmorBackVisibleProperty { get { return _privateWearedArmorBackVisibleProperty; } }
    public bool WearedArmorBackVisible { get { return WearedArmorBackVisibleProperty.GetValue(); } set { WearedArmorBackVisibleProperty.SetValue(value); } }

    /// <summary>
    /// Тип иконки (5 вариантов).
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedArmorClassTypeProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedArmorClassTypeProperty { get { return _privateWearedArmorClassTypeProperty; } }
    public Texture2D WearedArmorClassType { get { return WearedArmorClassTypeProperty.GetValue(); } set { WearedArmorClassTypeProperty.SetValue(value); } }

    /// <summary>
    /// Иконка ботинок.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedBootsImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedBootsImageProperty { get { return _privateWearedBootsImageProperty; } }
    public Texture2D WearedBootsImage { get { return WearedBootsImageProperty.GetValue(); } set { WearedBootsImageProperty.SetValue(value); } }

    /// <summary>
    /// Видимость подложки под иконку.
    /// </summary>
    private readonly EZData.Property<bool> _privateWearedBootsBackVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> WearedBootsBackVisibleProperty { get { return _privateWearedBootsBackVisibleProperty; } }
    public bool WearedBootsBackVisible { get { return WearedBootsBackVisibleProperty.GetValue(); } set { WearedBootsBackVisibleProperty.SetValue(value); } }

    /// <summary>
    /// Тип иконки (5 вариантов).
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedBottsClassTypeProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedBootsClassTypeProperty { get { return _privateWearedBottsClassTypeProperty; } }
    public Texture2D WearedBootsClassType { get { return WearedBootsClassTypeProperty.GetValue(); } set { WearedBootsClassTypeProperty.SetValue(value); } }

    /// <summary>
    /// Иконка оружия.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedWeaponImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedWeaponImageProperty { get { return _privateWearedWeaponImageProperty; } }
    public Texture2D WearedWeaponImage { get { return WearedWeaponImageProperty.GetValue(); } set { WearedWeaponImageProperty.SetValue(value); } }

    /// <summary>
    /// Видимость подложки под иконку.
    /// </summary>
    private readonly EZData.Property<bool> _privateWearedWeaponBackVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> WearedWeaponBackVisibleProperty { get { return _privateWearedWeaponBackVisibleProperty; } }
    public bool WearedWeaponBackVisible { get { return WearedWeaponBackVisibleProperty.GetValue(); } set { WearedWeaponBackVisibleProperty.SetValue(value); } }

    /// <summary>
    /// Тип иконки (5 вариантов).
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedWeaponClassTypeProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedWeaponClassTypeProperty { get { return _privateWearedWeaponClassTypeProperty; } }
    public Texture2D WearedWeaponClassType { get { return WearedWeaponClassTypeProperty.GetValue(); } set { WearedWeaponClassTypeProperty.SetValue(value); } }

    /// <summary>
    /// Иконка аксессуара слева.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedAccessoriesLeftImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedAccessoriesLeftImageProperty { get { return _privateWearedAccessoriesLeftImageProperty; } }
    public Texture2D WearedAccessoriesLeftImage { get { return WearedAccessoriesLeftImageProperty.GetValue(); } set { WearedAccessoriesLeftImageProperty.SetValue(value); } }

    /// <summary>
    /// Видимость подложки под иконку.
    /// </summary>
    private readonly EZData.Property<bool> _privateWearedAccessoriesLeftBackVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> WearedAccessoriesLeftBackVisibleProperty { get { return _privateWearedAccessoriesLeftBackVisibleProperty; } }
    public bool WearedAccessoriesLeftBackVisible { get { return WearedAccessoriesLeftBackVisibleProperty.GetValue(); } set { WearedAccessoriesLeftBackVisibleProperty.SetValue(value); } }

    /// <summary>
    /// Тип иконки (5 вариантов).
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedAccessoriesLeftClassTypeProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedAccessoriesLeftClassTypeProperty { get { return _privateWearedAccessoriesLeftClassTypeProperty; } }
    public Texture2D WearedAccessoriesLeftClassType { get { return WearedAccessoriesLeftClassTypeProperty.GetValue(); } set { WearedAccessoriesLeftClassTypeProperty.SetValue(value); } }

    /// <summary>
    /// Иконка аксессуара справа.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedAccessoriesRightImageProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedAccessoriesRightImageProperty { get { return _privateWearedAccessoriesRightImageProperty; } }
    public Texture2D WearedAccessoriesRightImage { get { return WearedAccessoriesRightImageProperty.GetValue(); } set { WearedAccessoriesRightImageProperty.SetValue(value); } }

    /// <summary>
    /// Видимость подложки под иконку.
    /// </summary>
    private readonly EZData.Property<bool> _privateWearedAccessoriesRightBackVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> WearedAccessoriesRightBackVisibleProperty { get { return _privateWearedAccessoriesRightBackVisibleProperty; } }
    public bool WearedAccessoriesRightBackVisible { get { return WearedAccessoriesRightBackVisibleProperty.GetValue(); } set { WearedAccessoriesRightBackVisibleProperty.SetValue(value); } }

    /// <summary>
    /// Тип иконки (5 вариантов).
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedAccessoriesRightClassTypeProperty = new EZData.Property<Texture2D>();
    public EZData.Property<Texture2D> WearedAccessoriesRightClassTypeProperty { get { return _privateWearedAccessoriesRightClassTypeProperty; } }
    public Texture2D WearedAccessoriesRightClassType { get { return WearedAccessoriesRightClassTypeProperty.GetValue(); } set { WearedAccessoriesRightClassTypeProperty.SetValue(value); } }

    /// <summary>
    /// Hero fantom visible property.
    /// </summary>
    private readonly EZData.Property<bool> _privateHeroFantomVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> HeroFantomVisibleProperty { get { return _privateHeroFantomVisibleProperty; } }
    /// <summary>
    /// True only when the hero's FantomId is greater than zero.
    /// </summary>
    public bool HeroFantomVisible { get { return HeroFantomVisibleProperty.GetValue(); } set { HeroFantomVisibleProperty.SetValue(value); } }

    /// <summary>
    /// Fantom time label property.
    /// </summary>
    private readonly EZData.Property<string> _privateFantomTimeLabelProperty = new EZData.Property<string>();
    public EZData.Property<string> FantomTimeLabelProperty { get { return _privateFantomTimeLabelProperty; } }
    /// <summary>
    /// Rewritten on every frame by FrameUpdate while a Fantom boost exists; otherwise it keeps its
    /// last text.
    /// </summary>
    public string FantomTimeLabel { get { return FantomTimeLabelProperty.GetValue(); } set { FantomTimeLabelProperty.SetValue(value); } }

    public HeroEquipmentBlock()
        : base("Hero/EquipmentBlock2")
    {
    }

    #region Functions

    /// <summary>
    /// Открывает окно ввода нового имени героя.
    /// </summary>
    public void ChangeNameClick()
    {
        // While PanelManager reports a panel opening, the click is dropped without a sound or a
        // new panel.
        if (PanelManager.Instance.IsPanelOpening)
            return;

        SoundManager.Instance.PlaySoundByName("click_base");
        // Passes the current city id so the rename dialog works on that city's hero.
        PanelManager.ShowHeroChangeName(CoreBase.Game.User.CurrentCityId);
    }

    /// <summary>
    /// Открывает окно изменения облика героя.
    /// </summary>
    public void ChangeViewClick()
    {
        // Uses the same guard as ChangeNameClick, so clicks during a panel transition are ignored.
        if (PanelManager.Instance.IsPanelOpening)
            return;

        SoundManager.Instance.PlaySoundByName("click_base");
        PanelManager.ShowHeroChangeView(CoreBase.Game.User.CurrentCityId);
    }

    /// <summary>
    /// Открыть окно инвентаря для выбора экипировки.
    /// </summary>
    public void ShowInventory(object data)
    {
        // Unboxes the slot id; any boxed value that is not an int throws InvalidCastException
        // here.
        var slotType = (int)data;
        // Armour is the fallback for any slot id that matches no case below.
        var protectionType = Dictionary.ProtectionType.Armour;
        switch (slotType)
        {
            case HeroHelper.HeadSlot: protectionType = Dictionary.ProtectionType.Helmet; break;
            case HeroHelper.ArmorSlot: protectionType = Dictionary.ProtectionType.Armour; break;
            case HeroHelper.BootsSlot: protectionType = Dictionary.ProtectionType.Boots; break;
            case HeroHelper.WeaponSlot: protectionType = Dictionary.ProtectionType.Weapon; break;
            case HeroHelper.AccessoriesLeftSlot: protectionType = Dictionary.ProtectionType.Accessories; break;
            // Both accessory slots map to the same Accessories type, so either one offers the same
            // items.
            case HeroHelper.AccessoriesRightSlot: protectionType = Dictionary.ProtectionType.Accessories; break;
        }

        // проверяет, есть ли канаединичка экпириовки нужного типа
        var hasArmor = true;
        // The flag starts true and becomes false as soon as the user owns an item whose dictionary
        // entry has the needed protection type; true therefore means nothing suitable was found.
        foreach (var pair in CoreBase.Game.User.Armor)
        {
            // Owned items whose id is missing from the Armors dictionary are logged and skipped,
            // so they never count as suitable.
            if (!CoreBase.Game.Dictionary.Armors.ContainsKey(pair.Value.Id)) { Debug.LogWarning(" -- HeroEquipmentBlock: Dictionary armor not found: armor.Value.Id=" + pair.Value.Id); continue; }
            var armor = CoreBase.Game.Dictionary.Armors[pair.Value.Id];
            if (armor.ProtectionType == protectionType) { hasArmor = false; break; }
        }
        // An item already worn in this slot also clears the flag, so an occupied slot always goes
        // to the inventory even when nothing else fits.
        hasArmor = hasArmor && (GetWearedArmor(slotType) == null);

        // The click sound plays on both branches, before either the dialog or the inventory opens.
        SoundManager.Instance.PlaySoundByName("click_base");

        // Runs when there is nothing to equip and the slot is empty: ask whether to go to the
        // forge.
        if (hasArmor)
        {
            // Uses an empty title and a message formatted with the localized name of the
            // protection type; PanelManager.Back is passed for the No answer.
            PanelManager.OpenAlertDialog(string.Empty,
                string.Format(Language.Message.YouHaventItemsSuitableForSlotNWouldYouLikeToGoToItemCreationInForge, Helper.GetLocalizedProtectionType((int)protectionType)),
                () =>
                {
                    // The Yes answer closes the alerts before opening the craft panel.
                    PanelManager.CloseAlerts();
                    PanelManager.OpenCraft();
                    // After OpenCraft the crafting screen is expected to be the active panel; it
                    // is cast to BuildingPanel to switch its tab.
                    var activeTabObject = PanelManager.Instance.ActivePanel as BuildingPanel;
                    // If the active panel is not a BuildingPanel, the forge stays open on its
                    // default tab.
                    if (activeTabObject == null)
                        return;

                    // Selects tab index 2 and then asks that tab, as CraftContent, to select and
                    // expand the section for the slot's protection type.
                    activeTabObject.SetTab(2);
                    var craftTab = activeTabObject.GetTabByIndex(2) as CraftContent;
                    craftTab.SelectTabAndExpand(protectionType);
                },
                Language.Common.Yes, PanelManager.Back, Language.Common.Noo, false);
            
            // Returns so the inventory is not opened behind the forge offer.
            return;
        }

        // Opens the inventory filtered by the protection type and told which slot to fill.
        PanelManager.ShowHeroInventory(CoreBase.Game.User.CurrentCityId, protectionType, slotType);
    }

    /// <summary>
    /// Открыть окно для выбора наборы опыта для дальнейшего повышения уровня.
    /// </summary>
    public void PlusClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");

        var city = CoreBase.Game.User.CurrentCity;
        DictionaryInfo.HeroLevel heroLevel;
        // A missing entry for Level + 1 means the hero is at the top level; for example, with the
        // hero at level 10 and no key 11, the alert panel opens instead of the experience items.
        if (!CoreBase.Game.Dictionary.HeroLevels.TryGetValue(city.Hero.Level + 1, out heroLevel))
        {
            PanelManager.Instance.OpenPanel(typeof(HeroAddExpAlertDialog));
        }
        else
        {
            // A next level exists, so the panel for choosing experience items opens.
            PanelManager.ShowHeroXpItems();
        }
    }

    /// <summary>
    /// Открывает окно покупки энергии для героя.
    /// </summary>
    public void PlusSpellPowerClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");

        // Uses the hero of the user's current city, the same hero that UpdateControls displays.
        var hero = CoreBase.Game.User.CurrentCity.Hero;
        // если энергия заполнена
        if (hero.SpellPower >= hero.SpellPowerMax)
        {
            // Energy is at or above its maximum, so an alert is shown instead of the purchase
            // list.
            PanelManager.Instance.OpenPanel(typeof(HeroFillEnergyAlertDialog));
        }
        // иначе предложить купить энергию
        else
        {
            // Energy is below its maximum, so the panel of energy items opens.
            PanelManager.ShowHeroSpellPowerItems();
        }
    }

    /// <summary>
    /// Открывает окно характеристик.
    /// </summary>
    public void CharacteristicsClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        // Opens the characteristics panel for the current city's hero.
        PanelManager.ShowHeroCharacteristics(CoreBase.Game.User.CurrentCityId);
    }

    /// <summary>
    /// Открывает окно навыков.
    /// </summary>
    public void SkillsClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        // Opens the skills category panel for the current city's hero.
        PanelManager.ShowHeroSkillsCategoryPanel(CoreBase.Game.User.CurrentCityId);
    }

    /// <summary>
    /// Opens the fantom description panel with its own sound instead of the common click.
    /// </summary>
    public void HeroFantomDetailBtnClick()
    {
        SoundManager.Instance.PlaySoundByName("open_fantom_window");
        PanelManager.Instance.OpenPanel(typeof(FantomDescriptionPanel));
    }

    #endregion

    /// <summary>
    /// Calls the base first and then subscribes to the six HeroManager events; Clean must remove
    /// exactly the same handlers, or the manager keeps a reference to this control and keeps
    /// refreshing it after cleanup.
    /// </summary>
    protected override void CreateControls()
    {
        base.CreateControls();

        // HeroChanged and the other events below all lead to a full UpdateControls, so any hero
        // change redraws the whole block.
        CoreBase.Game.HeroManager.HeroChanged += HeroManagerOnHeroChanged;
        CoreBase.Game.HeroManager.HeroArmorChanged += HeroManagerOnHeroArmorChanged;
        CoreBase.Game.HeroManager.HeroLevelChanged += HeroManagerOnHeroLevelChanged;
        CoreBase.Game.HeroManager.HeroXpChanged += HeroManagerOnHeroXpChanged;
        CoreBase.Game.HeroManager.HeroSpellPowerChanged += HeroManagerOnHeroSpellPowerChanged;
        CoreBase.Game.HeroManager.FantomChanged += HeroManagerOnFantomChanged;
    }

    /// <summary>
    /// Mirrors CreateControls by removing every handler it added, after the base cleanup.
    /// </summary>
    public override void Clean()
    {
        base.Clean();

        CoreBase.Game.HeroManager.HeroChanged -= HeroManagerOnHeroChanged;
        CoreBase.Game.HeroManager.HeroArmorChanged -= HeroManagerOnHeroArmorChanged;
        CoreBase.Game.HeroManager.HeroLevelChanged -= HeroManagerOnHeroLevelChanged;
        CoreBase.Game.HeroManager.HeroXpChanged -= HeroManagerOnHeroXpChanged;
        CoreBase.Game.HeroManager.HeroSpellPowerChanged -= HeroManagerOnHeroSpellPowerChanged;
        CoreBase.Game.HeroManager.FantomChanged -= HeroManagerOnFantomChanged;
    }

    /// <summary>
    /// Fantom changes rebuild everything, which recomputes HeroFantomVisible from FantomId.
    /// </summary>
    private void HeroManagerOnFantomChanged()
    {
        UpdateControls();
    }

    /// <summary>
    /// Energy changes rebuild everything, including the energy slider and texts.
    /// </summary>
    private void HeroManagerOnHeroSpellPowerChanged()
    {
        UpdateControls();
    }

    /// <summary>
    /// Experience changes rebuild everything, including the slider ratio and texts.
    /// </summary>
    private void HeroManagerOnHeroXpChanged()
    {
        UpdateControls();
    }

    /// <summary>
    /// The int argument is ignored; the current city's hero is read again inside UpdateControls.
    /// </summary>
    private void HeroManagerOnHeroChanged(int data)
    {
        UpdateControls();
    }

    /// <summary>
    /// The new level argument is ignored; UpdateControls reads the level from the hero and looks up
    /// the next level again.
    /// </summary>
    private void HeroManagerOnHeroLevelChanged(int v)
    {
        UpdateControls();
    }

    /// <summary>
    /// The slot and armor list arguments are ignored; every slot is rescanned from the hero's armor
    /// list.
    /// </summary>
    private void HeroManagerOnHeroArmorChanged(int v1, List<Data.ArmorData> v2)
    {
        UpdateControls();
    }

    /// <summary>
    /// Runs every frame after the base update and keeps only the fantom countdown current; the
    /// other values change only through the event handlers.
    /// </summary>
    protected override void FrameUpdate()
    {
        base.FrameUpdate();

        Data.BoostData boostData;
        // With no Fantom boost in the user's boosts, the method returns early and the label is not
        // cleared.
        if (!CoreBase.Game.User.Boosts.TryGetValue(Dictionary.BoostType.Fantom, out boostData))
            return;

        // Formats the boost's remaining seconds with Helper.SecondsToString, using a space as the
        // separator argument.
        FantomTimeLabel = Helper.SecondsToString(boostData.RemainingTime, " ");
    }

    /// <summary>
    /// Rebuilds every bound value from the user's current city after the base update; it is called
    /// for each HeroManager event.
    /// </summary>
    protected override void UpdateControls()
    {
        base.UpdateControls();

        // The current city is read again on each call, so after a city switch the next refresh
        // shows that city's hero.
        var city = CoreBase.Game.User.CurrentCity;

        Level = city.Hero.Level;
        Name = city.Hero.Name;

        //Опыт
        ExpVisible = true;

        DictionaryInfo.HeroLevel heroLevel;
        // Looks up the requirement of the next level; for example, at level 5 with 250 experience
        // and 800 needed for level 6, the slider gets 0.3125 and the texts show the formatted 250
        // and 800.
        if (!CoreBase.Game.Dictionary.HeroLevels.TryGetValue(Level + 1, out heroLevel))
        {
            // At the top level the bar is shown full and only the maximum label remains.
            ExpSliderValue = 1;
            ExpText = Language.Common.Maximum;
            ExpMaxText = string.Empty;
            Slash = string.Empty;
        }
        else
        {
            // The float cast makes the division fractional; if both operands were integers, 250 of
            // 800 would truncate to 0.
            ExpSliderValue = city.Hero.Xp / (float)heroLevel.Xp;
            ExpText = Helper.FormatNumberWithSeparator(city.Hero.Xp);
            ExpMaxText = Helper.FormatNumberWithSeparator(heroLevel.Xp);
            Slash = @"/";
        }

        //Энергия
        SpellPowerSliderValue = city.Hero.SpellPower / (float)city.Hero.SpellPowerMax;
        // The energy texts sit beside the ratio set above and are formatted with the same
        // separator helper as experience.
        PowerText = Helper.FormatNumberWithSeparator(city.Hero.SpellPower);
        PowerMaxText = Helper.FormatNumberWithSeparator(city.Hero.SpellPowerMax);

        //Изображение героя
        var hero = city.Hero;

        DictionaryInfo.HeroSkin heroSkin;
        // If the hero's SkinId has no dictionary entry, the model sprite keeps its previous value.
        if (CoreBase.Game.Dictionary.HeroSkins.TryGetValue(hero.SkinId, out heroSkin))
            SetImage(HeroModelProperty, heroSkin.Model);

        //свободных очки
        FreePoints = city.Hero.FreePoints;
        // Both kinds of free points are copied as they are, with no formatting.
        FreePointsMonster = city.Hero.FreePointsMonster;

        //Экипировка. Отображаем только то, что надето в игре
        Data.ArmorData armorData;
        //одежда
        armorData = GetWearedArmor(HeroHelper.ArmorSlot);
        // A worn item hides the empty-slot backing, shows the item's icon from the Armors
        // dictionary, and picks a background by its class; the five slots below repeat this with
        // their own properties.
        if (armorData != null)
        {
            WearedArmorBackVisible = false;
            SetImage(WearedArmorImageProperty, CoreBase.Game.Dictionary.Armors[armorData.Id].IconURL);
            //заменяем бэкграунд в зависимости от уровня
            SetImageFromResource(WearedArmorClassTypeProperty, @"materialClassBackground/material_background" + (int)armorData.ClassType);
        }
        else
        {
            // When nothing is worn, only the backing becomes visible; the icon and class textures
            // are not cleared.
            WearedArmorBackVisible = true;
        }
        //обувь
        armorData = GetWearedArmor(HeroHelper.BootsSlot);
        // Boots slot, with the same show and hide rule as the armor slot.
        if (armorData != null)
        {
            WearedBootsBackVisible = false;
            SetImage(WearedBootsImageProperty, CoreBase.Game.Dictionary.Armors[armorData.Id].IconURL);
            //заменяем бэкграунд в зависимости от уровня
            SetImageFromResource(WearedBootsClassTypeProperty, @"materialClassBackground/material_background" + (int)armorData.ClassType);
        }
        else
        {
            WearedBootsBackVisible = true;
        }
        //шапка
        armorData = GetWearedArmor(HeroHelper.HeadSlot);
        // Head slot, with the same show and hide rule as the armor slot.
        if (armorData != null)
        {
            WearedHeadBackVisible = false;
            SetImage(WearedHeadImageProperty, CoreBase.Game.Dictionary.Armors[armorData.Id].IconURL);
            //заменяем бэкграунд в зависимости от уровня
            SetImageFromResource(WearedHeadClassTypeProperty, @"materialClassBackground/material_background" + (int)armorData.ClassType);
        }
        else
        {
            WearedHeadBackVisible = true;
        }
        //оружие
        armorData = GetWearedArmor(HeroHelper.WeaponSlot);
        // Weapon slot, with the same show and hide rule as the armor slot.
        if (armorData != null)
        {
            WearedWeaponBackVisible = false;
            SetImage(WearedWeaponImageProperty, CoreBase.Game.Dictionary.Armors[armorData.Id].IconURL);
            //заменяем бэкграунд в зависимости от уровня
            SetImageFromResource(WearedWeaponClassTypeProperty, @"materialClassBackground/material_background" + (int)armorData.ClassType);
        }
        else
        {
            WearedWeaponBackVisible = true;
        }
        //аксессуар
        armorData = GetWearedArmor(HeroHelper.AccessoriesLeftSlot);
        // Left accessory slot, read by its own slot id although it shares the Accessories type
        // with the right slot.
        if (armorData != null)
        {
            WearedAccessoriesLeftBackVisible = false;
            SetImage(WearedAccessoriesLeftImageProperty, CoreBase.Game.Dictionary.Armors[armorData.Id].IconURL);
            //заменяем бэкграунд в зависимости от уровня
            SetImageFromResource(WearedAccessoriesLeftClassTypeProperty, @"materialClassBackground/material_background" + (int)armorData.ClassType);
        }
        else
        {
            WearedAccessoriesLeftBackVisible = true;
        }
        //аксессуар
        armorData = GetWearedArmor(HeroHelper.AccessoriesRightSlot);
        // Right accessory slot; each accessory slot shows only the item whose SlotId matches it.
        if (armorData != null)
        {
            WearedAccessoriesRightBackVisible = false;
            SetImage(WearedAccessoriesRightImageProperty, CoreBase.Game.Dictionary.Armors[armorData.Id].IconURL);
            //заменяем бэкграунд в зависимости от уровня
            SetImageFromResource(WearedAccessoriesRightClassTypeProperty, @"materialClassBackground/material_background" + (int)armorData.ClassType);
        }
        else
        {
            WearedAccessoriesRightBackVisible = true;
        }

        DictionaryInfo.Item item;
        // The fixed item ids 11 and 13 supply the icons for the rename and change-skin buttons; a
        // missing id leaves that icon unchanged.
        if (CoreBase.Game.Dictionary.Items.TryGetValue(11, out item))
            SetImage(ChangeNameIconProperty, item.IconURL);

        if (CoreBase.Game.Dictionary.Items.TryGetValue(13, out item))
            SetImage(ChangeSkinIconProperty, item.IconURL);

        // A FantomId of zero or less hides the fantom block.
        HeroFantomVisible = (hero.FantomId > 0);
    }

    /// <summary>
    /// Возвращает экипировку, надетую героем в заданный слот.
    /// </summary>
    /// <param name="slotId">Идентификатор слота.</param>
    private Data.ArmorData GetWearedArmor(int slotId)
    {
        // Scans the current city's hero armor list in order and returns the first entry whose
        // SlotId matches; both UpdateControls and ShowInventory rely on this lookup.
        var heroArmorList = CoreBase.Game.User.CurrentCity.Hero.Armors.List;
        for (int i = 0; i < heroArmorList.Count; i++)
        {
            var armorData = heroArmorList[i];
            if (armorData.SlotId != slotId) continue;
            return armorData;
        }
        // Null means nothing is worn in that slot, which shows the empty backing in UpdateControls
        // and counts as an empty slot in ShowInventory.
        return null;
    }
}
