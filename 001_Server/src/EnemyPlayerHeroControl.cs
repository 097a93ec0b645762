/*
 * Builds the read-only hero tab shown for another player. The constructor reads the hero's level,
 * name, experience, skin and worn gear from the given UserStatistic and writes them into EZData
 * properties that the layout binds to. Experience is measured against the HeroLevels entry for the
 * next level. Each of six equipment slots fills an item icon, a class background and a flag for
 * the empty-slot background. The click handlers reuse the same slot lookup to open a details panel
 * for the worn item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class EnemyPlayerHeroControl : DynamicControl
{
    /// <summary>
    /// Source of every displayed value: GetWearedArmor scans this statistic's hero armor list, so
    /// it must be assigned before any slot lookup or click handler runs.
    /// </summary>
    public Data.UserStatistic UserStatistic;

    /// <summary>
    /// Each field below stores one bindable value and is exposed twice further down: as the raw
    /// EZData.Property for binding, and as a typed property that reads and writes through GetValue
    /// and SetValue.
    /// </summary>
    private readonly EZData.Property<UnityEngine.Sprite> _privateHeroModelProperty = new EZData.Property<UnityEngine.Sprite>();
    private readonly EZData.Property<int> _privateLevelProperty = new EZData.Property<int>();
    private readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();
    private readonly EZData.Property<float> _privateExpSliderValueProperty = new EZData.Property<float>();
    private readonly EZData.Property<string> _privateExpTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateCurrentExpTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateExpMaxTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateMaximumLevelTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateSlashProperty = new EZData.Property<string>();

    /// <summary>
    /// Every equipment slot uses three fields: the item icon, a bool that shows the empty-slot
    /// background when nothing is worn, and the texture for the item's class background.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedHeadImageProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<bool> _privateWearedHeadBackVisibleProperty = new EZData.Property<bool>();
    private readonly EZData.Property<Texture2D> _privateWearedHeadClassTypeProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<Texture2D> _privateWearedArmorImageProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<bool> _privateWearedArmorBackVisibleProperty = new EZData.Property<bool>();
    private readonly EZData.Property<Texture2D> _privateWearedArmorClassTypeProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<Texture2D> _privateWearedBootsImageProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<bool> _privateWearedBootsBackVisibleProperty = new EZData.Property<bool>();
    /// <summary>
    /// Exposed as WearedBootsClassTypeProperty.
    /// </summary>
    private readonly EZData.Property<Texture2D> _privateWearedBottsClassTypeProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<Texture2D> _privateWearedWeaponImageProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<bool> _privateWearedWeaponBackVisibleProperty = new EZData.Property<bool>();
    private readonly EZData.Property<Texture2D> _privateWearedWeaponClassTypeProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<Texture2D> _privateWearedAccessoriesLeftImageProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<bool> _privateWearedAccessoriesLeftBackVisibleProperty = new EZData.Property<bool>();
    private readonly EZData.Property<Texture2D> _privateWearedAccessoriesLeftClassTypeProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<Texture2D> _privateWearedAccessoriesRightImageProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<bool> _privateWearedAccessoriesRightBackVisibleProperty = new EZData.Property<bool>();
    private readonly EZData.Property<Texture2D> _privateWearedAccessoriesRightClassTypeProperty = new EZData.Property<Texture2D>();

    /// <summary>
    /// All values are filled once, in this constructor; nothing in this class refreshes them
    /// afterwards.
    /// </summary>
    public EnemyPlayerHeroControl(Data.UserStatistic userStatistic)
        : base("EnemyPlayerPanel/HeroTabController")
    {
        // Assigned first because the GetWearedArmor calls further down read UserStatistic.
        UserStatistic = userStatistic;

        Data.HeroData hero = UserStatistic.Hero;

        Level = userStatistic.Hero.Level;

        Name = userStatistic.Hero.Name;

        // The progress target is the XP listed for the next level. When HeroLevels has no entry
        // for Level + 1, the hero counts as maxed: the slider is full and both ExpText and
        // MaximumLevelText show the localized maximum string. CurrentExpText, ExpMaxText and Slash
        // are not assigned in that case.
        if (!CoreBase.Game.Dictionary.HeroLevels.ContainsKey(hero.Level + 1))
        {
            ExpSliderValue = 1;
            ExpText = Language.Common.Maximum;
            MaximumLevelText = Language.Common.Maximum;
        }
        else
        {
            // Example: a level-4 hero with Xp 250, where HeroLevels[5].Xp is 1000, gets
            // ExpSliderValue 250 / 1000 = 0.25. ExpText joins the two numbers around a slash, each
            // formatted by Helper.FormatNumberWithSeparator with a comma separator.
            DictionaryInfo.HeroLevel levelInfo = CoreBase.Game.Dictionary.HeroLevels[hero.Level + 1];
            ExpSliderValue = Convert.ToSingle(hero.Xp) / Convert.ToSingle(levelInfo.Xp);
            ExpText = string.Format("{0}/{1}", Helper.FormatNumberWithSeparator(hero.Xp, 0, ","), Helper.FormatNumberWithSeparator(levelInfo.Xp, 0, ","));
            // The same two numbers are also set as separate strings, with their own Slash value,
            // alongside the combined ExpText.
            CurrentExpText = Helper.FormatNumberWithSeparator(hero.Xp, 0, ",");
            ExpMaxText = Helper.FormatNumberWithSeparator(levelInfo.Xp, 0, ",");
            Slash = "/";

            // Cleared below the cap, so the maximum label shows nothing while there is a next
            // level.
            MaximumLevelText = string.Empty;
        }

        DictionaryInfo.HeroSkin skinInfo;

        // If the skin id is missing from HeroSkins, HeroModel stays unset and construction
        // continues.
        if (CoreBase.Game.Dictionary.HeroSkins.TryGetValue(hero.SkinId, out skinInfo))
        {
            SetImage(HeroModelProperty, skinInfo.Model);
        }

        // Slot 2 fills the Armor properties. Each slot block works the same way. When an item is
        // found, it hides the empty-slot background, loads the icon from the armor dictionary's
        // IconURL, and loads the class background from a resource path built from the numeric
        // ClassType. For example, a ClassType whose int value is 3 gives
        // "materialClassBackground/material_background3". When no item is found, only the
        // background flag is set to true. Armors[armor.Id] is indexed without a check, so each
        // worn item's id is expected to exist in that dictionary.
        Data.ArmorData armor = GetWearedArmor(2);

        if (armor != null)
        {
            WearedArmorBackVisible = false;

            SetImage(WearedArmorImageProperty, CoreBase.Game.Dictionary.Armors[armor.Id].IconURL);

            SetImageFromResource(WearedArmorClassTypeProperty, string.Format("materialClassBackground/material_background{0}", (int)armor.ClassType),
            false, false);
        }
        else
        {
            WearedArmorBackVisible = true;
        }

        // Slot 3 fills the Boots properties; the armor variable is reused for each slot in turn.
        armor = GetWearedArmor(3);

        if (armor != null)
        {
            WearedBootsBackVisible = false;

            SetImage(WearedBootsImageProperty, CoreBase.Game.Dictionary.Armors[armor.Id].IconURL);

            SetImageFromResource(WearedBootsClassTypeProperty, string.Format("materialClassBackground/material_background{0}", (int)armor.ClassType),
            false, false);
        }
        else
        {
            WearedBootsBackVisible = true;
        }

        // Slot 1 fills the Head properties, the same slot HelmClick opens.
        armor = GetWearedArmor(1);

        if (armor != null)
        {
            WearedHeadBackVisible = false;

            SetImage(WearedHeadImageProperty, CoreBase.Game.Dictionary.Armors[armor.Id].IconURL);

            SetImageFromResource(WearedHeadClassTypeProperty, string.Format("materialClassBackground/material_background{0}", (int)armor.ClassType),
            false, false);
        }
        else
        {
            WearedHeadBackVisible = true;
        }

        // Slot 4 fills the Weapon properties, the same slot WeaponClick opens.
        armor = GetWearedArmor(4);

        if (armor != null)
        {
            WearedWeaponBackVisible = false;

            SetImage(WearedWeaponImageProperty, CoreBase.Game.Dictionary.Armors[armor.Id].IconURL);

            SetImageFromResource(WearedWeaponClassTypeProperty, string.Format("materialClassBackground/material_background{0}", (int)armor.ClassType),
            false, false);
        }
        else
        {
            WearedWeaponBackVisible = true;
        }

        // Slot 5 fills the AccessoriesLeft properties; BeltClick looks up this same slot.
        armor = GetWearedArmor(5);

        if (armor != null)
        {
            WearedAccessoriesLeftBackVisible = false;

            SetImage(WearedAccessoriesLeftImageProperty, CoreBase.Game.Dictionary.Armors[armor.Id].IconURL);

            SetImageFromResource(WearedAccessoriesLeftClassTypeProperty, string.Format("materialClassBackground/material_background{0}", (int)armor.ClassType),
            false, false);
        }
        else
        {
            WearedAccessoriesLeftBackVisible = true;
        }

        // Slot 6 fills the AccessoriesRight properties; AmuletClick looks up this same slot.
        armor = GetWearedArmor(6);

        if (armor != null)
        {
            WearedAccessoriesRightBackVisible = false;

            SetImage(WearedAccessoriesRightImageProperty, CoreBase.Game.Dictionary.Armors[armor.Id].IconURL);

            SetImageFromResource(WearedAccessoriesRightClassTypeProperty, string.Format("materialClassBackground/material_background{0}", (int)armor.ClassType),
            false, false);
        }
        else
        {
            WearedAccessoriesRightBackVisible = true;
        }
    }

    public EZData.Property<UnityEngine.Sprite> HeroModelProperty
    {
        get { return this._privateHeroModelProperty; }
    }

    /// <summary>
    /// HeroModel is a Sprite while the equipment images are Texture2D; the constructor fills both
    /// kinds through SetImage, passing the Property object rather than going through this setter.
    /// </summary>
    public UnityEngine.Sprite HeroModel
    {
        get { return this.HeroModelProperty.GetValue(); }
        set { this.HeroModelProperty.SetValue(value); }
    }

    public EZData.Property<int> LevelProperty
    {
        get { return this._privateLevelProperty; }
    }

    public int Level
    {
        get { return this.LevelProperty.GetValue(); }
        set { this.LevelProperty.SetValue(value); }
    }

    public EZData.Property<string> NameProperty
    {
        get { return this._privateNameProperty; }
    }

    public string Name
    {
        get { return this.NameProperty.GetValue(); }
        set { this.NameProperty.SetValue(value); }
    }

    public EZData.Property<float> ExpSliderValueProperty
    {
        get { return this._privateExpSliderValueProperty; }
    }

    /// <summary>
    /// Stays between 0 and 1 as long as Xp does not exceed the next level's total, and is exactly 1
    /// at the maximum level.
    /// </summary>
    public float ExpSliderValue
    {
        get { return this.ExpSliderValueProperty.GetValue(); }
        set { this.ExpSliderValueProperty.SetValue(value); }
    }

    public EZData.Property<string> ExpTextProperty
    {
        get { return this._privateExpTextProperty; }
    }

    public string ExpText
    {
        get { return this.ExpTextProperty.GetValue(); }
        set { this.ExpTextProperty.SetValue(value); }
    }

    public EZData.Property<string> CurrentExpTextProperty
    {
        get { return this._privateCurrentExpTextProperty; }
    }

    public string CurrentExpText
    {
        get { return this.CurrentExpTextProperty.GetValue(); }
        set { this.CurrentExpTextProperty.SetValue(value); }
    }

    public EZData.Property<string> ExpMaxTextProperty
    {
        get { return this._privateExpMaxTextProperty; }
    }

    public string ExpMaxText
    {
        get { return this.ExpMaxTextProperty.GetValue(); }
        set { this.ExpMaxTextProperty.SetValue(value); }
    }

    public EZData.Property<string> MaximumLevelTextProperty
    {
        get { return this._privateMaximumLevelTextProperty; }
    }

    public string MaximumLevelText
    {
        get { return this.MaximumLevelTextProperty.GetValue(); }
        set { this.MaximumLevelTextProperty.SetValue(value); }
    }

    public EZData.Property<string> SlashProperty
    {
        get { return this._privateSlashProperty; }
    }

    public string Slash
    {
        get { return this.SlashProperty.GetValue(); }
        set { this.SlashProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedHeadImageProperty
    {
        get { return this._privateWearedHeadImageProperty; }
    }

    public UnityEngine.Texture2D WearedHeadImage
    {
        get { return this.WearedHeadImageProperty.GetValue(); }
        set { this.WearedHeadImageProperty.SetValue(value); }
    }

    public EZData.Property<bool> WearedHeadBackVisibleProperty
    {
        get { return this._privateWearedHeadBackVisibleProperty; }
    }

    /// <summary>
    /// True means no head item is worn, so the empty-slot background is shown; false once an item
    /// is found in slot 1.
    /// </summary>
    public bool WearedHeadBackVisible
    {
        get { return this.WearedHeadBackVisibleProperty.GetValue(); }
        set { this.WearedHeadBackVisibleProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedHeadClassTypeProperty
    {
        get { return this._privateWearedHeadClassTypeProperty; }
    }

    public UnityEngine.Texture2D WearedHeadClassType
    {
        get { return this.WearedHeadClassTypeProperty.GetValue(); }
        set { this.WearedHeadClassTypeProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedArmorImageProperty
    {
        get { return this._privateWearedArmorImageProperty; }
    }

    public UnityEngine.Texture2D WearedArmorImage
    {
        get { return this.WearedArmorImageProperty.GetValue(); }
        set { this.WearedArmorImageProperty.SetValue(value); }
    }

    public EZData.Property<bool> WearedArmorBackVisibleProperty
    {
        get { return this._privateWearedArmorBackVisibleProperty; }
    }

    /// <summary>
    /// Mirrors slot 2: false when an item is worn there, true otherwise.
    /// </summary>
    public bool WearedArmorBackVisible
    {
        get { return this.WearedArmorBackVisibleProperty.GetValue(); }
        set { this.WearedArmorBackVisibleProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedArmorClassTypeProperty
    {
        get { return this._privateWearedArmorClassTypeProperty; }
    }

    public UnityEngine.Texture2D WearedArmorClassType
    {
        get { return this.WearedArmorClassTypeProperty.GetValue(); }
        set { this.WearedArmorClassTypeProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedBootsImageProperty
    {
        get { return this._privateWearedBootsImageProperty; }
    }

    public UnityEngine.Texture2D WearedBootsImage
    {
        get { return this.WearedBootsImageProperty.GetValue(); }
        set { this.WearedBootsImageProperty.SetValue(value); }
    }

    public EZData.Property<bool> WearedBootsBackVisibleProperty
    {
        get { return this._privateWearedBootsBackVisibleProperty; }
    }

    public bool WearedBootsBackVisible
    {
        get { return this.WearedBootsBackVisibleProperty.GetValue(); }
        set { this.WearedBootsBackVisibleProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedBootsClassTypeProperty
    {
        get { return this._privateWearedBottsClassTypeProperty; }
    }

    public UnityEngine.Texture2D WearedBootsClassType
    {
        get { return this.WearedBootsClassTypeProperty.GetValue(); }
        set { this.WearedBootsClassTypeProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedWeaponImageProperty
    {
        get { return this._privateWearedWeaponImageProperty; }
    }

    public UnityEngine.Texture2D WearedWeaponImage
    {
        get { return this.WearedWeaponImageProperty.GetValue(); }
        set { this.WearedWeaponImageProperty.SetValue(value); }
    }

    public EZData.Property<bool> WearedWeaponBackVisibleProperty
    {
        get { return this._privateWearedWeaponBackVisibleProperty; }
    }

    public bool WearedWeaponBackVisible
    {
        get { return this.WearedWeaponBackVisibleProperty.GetValue(); }
        set { this.WearedWeaponBackVisibleProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedWeaponClassTypeProperty
    {
        get { return this._privateWearedWeaponClassTypeProperty; }
    }

    public UnityEngine.Texture2D WearedWeaponClassType
    {
        get { return this.WearedWeaponClassTypeProperty.GetValue(); }
        set { this.WearedWeaponClassTypeProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedAccessoriesLeftImageProperty
    {
        get { return this._privateWearedAccessoriesLeftImageProperty; }
    }

    public UnityEngine.Texture2D WearedAccessoriesLeftImage
    {
        get { return this.WearedAccessoriesLeftImageProperty.GetValue(); }
        set { this.WearedAccessoriesLeftImageProperty.SetValue(value); }
    }

    public EZData.Property<bool> WearedAccessoriesLeftBackVisibleProperty
    {
        get { return this._privateWearedAccessoriesLeftBackVisibleProperty; }
    }

    public bool WearedAccessoriesLeftBackVisible
    {
        get { return this.WearedAccessoriesLeftBackVisibleProperty.GetValue(); }
        set { this.WearedAccessoriesLeftBackVisibleProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedAccessoriesLeftClassTypeProperty
    {
        get { return this._privateWearedAccessoriesLeftClassTypeProperty; }
    }

    public UnityEngine.Texture2D WearedAccessoriesLeftClassType
    {
        get { return this.WearedAccessoriesLeftClassTypeProperty.GetValue(); }
        set { this.WearedAccessoriesLeftClassTypeProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedAccessoriesRightImageProperty
    {
        get { return this._privateWearedAccessoriesRightImageProperty; }
    }

    public UnityEngine.Texture2D WearedAccessoriesRightImage
    {
        get { return this.WearedAccessoriesRightImageProperty.GetValue(); }
        set { this.WearedAccessoriesRightImageProperty.SetValue(value); }
    }

    public EZData.Property<bool> WearedAccessoriesRightBackVisibleProperty
    {
        get { return this._privateWearedAccessoriesRightBackVisibleProperty; }
    }

    public bool WearedAccessoriesRightBackVisible
    {
        get { return this.WearedAccessoriesRightBackVisibleProperty.GetValue(); }
        set { this.WearedAccessoriesRightBackVisibleProperty.SetValue(value); }
    }

    public EZData.Property<UnityEngine.Texture2D> WearedAccessoriesRightClassTypeProperty
    {
        get { return this._privateWearedAccessoriesRightClassTypeProperty; }
    }

    public UnityEngine.Texture2D WearedAccessoriesRightClassType
    {
        get { return this.WearedAccessoriesRightClassTypeProperty.GetValue(); }
        set { this.WearedAccessoriesRightClassTypeProperty.SetValue(value); }
    }

    #region Clicked

    /// <summary>
    /// Linear scan of the hero's armor list for the first entry whose SlotId equals the argument;
    /// returns null when nothing matches. If several entries share a slot, only the first in list
    /// order is ever shown or opened. Slots used in this class: 1 head, 2 armor, 3 boots, 4 weapon,
    /// 5 left accessory, 6 right accessory.
    /// </summary>
    private Data.ArmorData GetWearedArmor(int SlotId)
    {
        foreach (Data.ArmorData armor in UserStatistic.Hero.Armors.List)
        {
            if (armor.SlotId != SlotId)
            {
                continue;
            }

            return armor;
        }

        return null;
    }

    /// <summary>
    /// The six click handlers share one pattern. Each looks up the worn item in a fixed slot and,
    /// if present, opens the enemy armor panel with both the player's item data and its dictionary
    /// entry. An empty slot makes the click do nothing. This one reads slot 1.
    /// </summary>
    public void HelmClick()
    {
        Data.ArmorData armor = GetWearedArmor(1);

        if (armor != null)
        {
            PanelManager.OpenEnemyArmorPanel
            (
                armor,
                CoreBase.Game.Dictionary.Armors[armor.Id]
            );
        }
    }

    /// <summary>
    /// Slot 2, the item shown in the Armor properties.
    /// </summary>
    public void ChestClick()
    {
        Data.ArmorData armor = GetWearedArmor(2);

        if (armor != null)
        {
            PanelManager.OpenEnemyArmorPanel
            (
                armor,
                CoreBase.Game.Dictionary.Armors[armor.Id]
            );
        }
    }

    /// <summary>
    /// Slot 5, the item shown in the AccessoriesLeft properties.
    /// </summary>
    public void BeltClick()
    {
        Data.ArmorData armor = GetWearedArmor(5);

        if (armor != null)
        {
            PanelManager.OpenEnemyArmorPanel
            (
                armor,
                CoreBase.Game.Dictionary.Armors[armor.Id]
            );
        }
    }

    /// <summary>
    /// Slot 4, the item shown in the Weapon properties.
    /// </summary>
    public void WeaponClick()
    {
        Data.ArmorData armor = GetWearedArmor(4);

        if (armor != null)
        {
            PanelManager.OpenEnemyArmorPanel
            (
                armor,
                CoreBase.Game.Dictionary.Armors[armor.Id]
            );
        }
    }

    /// <summary>
    /// Slot 3, the item shown in the Boots properties.
    /// </summary>
    public void BootsClick()
    {
        Data.ArmorData armor = GetWearedArmor(3);

        if (armor != null)
        {
            PanelManager.OpenEnemyArmorPanel
            (
                armor,
                CoreBase.Game.Dictionary.Armors[armor.Id]
            );
        }
    }

    /// <summary>
    /// Slot 6, the item shown in the AccessoriesRight properties.
    /// </summary>
    public void AmuletClick()
    {
        Data.ArmorData armor = GetWearedArmor(6);

        if (armor != null)
        {
            PanelManager.OpenEnemyArmorPanel
            (
                armor,
                CoreBase.Game.Dictionary.Armors[armor.Id]
            );
        }
    }

    /// <summary>
    /// Takes an untyped argument. Anything that is not a boxed int is ignored, and an int index is
    /// only logged verbosely, with no other effect.
    /// </summary>
    public void ItemClicked(object itemIndex)
    {
        if (!(itemIndex is int))
        {
            return;
        }

        CoreBase.LogVerbose(string.Format("Item icon with index {0} clicked", itemIndex));
    }

    #endregion Clicked

}
