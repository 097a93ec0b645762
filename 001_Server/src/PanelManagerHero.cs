using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// The openers of the hero screens and of the other player's hero and armour.
/// </summary>
public partial class PanelManager
{
    public static void ShowHeroSkillsCategoryPanel(int cityId)
    {
        Instance.OpenPanel(IoCSetup.ResolveType<HeroSkillsCategoryPanel>(), new PanelData { CityId = cityId });
    }

    /// <summary>
    /// The skill trees of the saved set, read only.
    /// </summary>
    public static void ShowHeroSetSkills(int cityId, int setId)
    {
        PanelData data = new PanelData { CityId = cityId };
        data.Set("setId", setId);
        data.Set("notEditable", true);
        Instance.OpenPanel(IoCSetup.ResolveType<HeroSetSkillsPanel>(), data);
    }

    public static void ShowHeroXpItems()
    {
        Instance.OpenPanel(IoCSetup.ResolveType<HeroXpItemsPanel>(), new PanelData { CityId = CoreBase.Game.User.CurrentCityId });
    }

    public static void ShowHeroSpellPowerItems()
    {
        Instance.OpenPanel(IoCSetup.ResolveType<HeroSpellPowerItemsPanel>(), new PanelData { CityId = CoreBase.Game.User.CurrentCityId });
    }

    /// <summary>
    /// The items that give the points to open the hero set slot setId.
    /// </summary>
    public static void ShowHeroSetsAddPointsPanel(int setId)
    {
        PanelData data = new PanelData { CityId = CoreBase.Game.User.CurrentCityId };
        data.Set("setId", setId);
        Instance.OpenPanel(IoCSetup.ResolveType<HeroSetPointsItemsPanel>(), data);
    }

    public static void ShowHeroChangeName(int cityId)
    {
        Instance.OpenPanel(IoCSetup.ResolveType<HeroChangeNamePanel>(), new PanelData { CityId = cityId });
    }

    public static void ShowHeroChangeView(int cityId)
    {
        Instance.OpenPanel(IoCSetup.ResolveType<HeroChangeViewPanel>(), new PanelData { CityId = cityId });
    }

    public static void ShowHeroCharacteristics(int cityId)
    {
        Instance.OpenPanel(IoCSetup.ResolveType<HeroCharacteristicsPanel>(), new PanelData { CityId = cityId });
    }

    /// <summary>
    /// The saved set's bonuses against the hero's current ones.
    /// </summary>
    public static void ShowHeroSetCharacteristics(int cityId, int setId)
    {
        PanelData data = new PanelData { CityId = cityId, City = CoreBase.Game.User.GetCity(cityId) };
        data.Set("setId", setId);
        Instance.OpenPanel(IoCSetup.ResolveType<HeroSetCharacteristicsPanel>(), data);
    }

    /// <summary>
    /// The gear of type protectionType to wear in the hero's slot (the two accessory slots share a
    /// type).
    /// </summary>
    public static void ShowHeroInventory(int cityId, ProtectionType protectionType, int slot)
    {
        PanelData data = new PanelData { CityId = cityId };
        data.Set("protectionType", protectionType);
        data.Set("slot", slot);
        Instance.OpenPanel(IoCSetup.ResolveType<HeroInventoryPanel>(), data);
    }

    public static void OpenEnemyArmorPanel(Data.ArmorData armor, DictionaryInfo.Armor info)
    {
        PanelData data = new PanelData { ArmorData = armor };
        data.Set("armor", info);
        Instance.OpenPanel(IoCSetup.ResolveType<HeroArmorPanel>(), data);
    }

    /// <summary>
    /// A piece of armour of a saved set, with the way to the forge.
    /// </summary>
    public static void ShowHeroSetArmor(Data.ArmorData armor, DictionaryInfo.Armor info)
    {
        PanelData data = new PanelData { ArmorData = armor };
        data.Set("armor", info);
        Instance.OpenPanel(IoCSetup.ResolveType<HeroSetArmorPanel>(), data);
    }

    /// <summary>
    /// One saved hero set of the current town's hero.
    /// </summary>
    public static void ShowHeroSetPanel(int setId)
    {
        PanelData data = new PanelData { CityId = CoreBase.Game.User.CurrentCityId };
        data.Set("setId", setId);
        Instance.OpenPanel(IoCSetup.ResolveType<HeroSetPanel>(), data);
    }

    /// <summary>
    /// The current town's forge; nothing when the town has none.
    /// </summary>
    public static void OpenCraft()
    {
        var forges = DataHelper.GetBuildingsByType(DictionaryInfo.BuildingType.Forge, CoreBase.Game.User.CurrentCityId);
        if (forges != null && forges.Count > 0)
        {
            OpenBuildingPanel(forges[0]);
        }
    }

    /// <summary>
    /// The forge's armour tab at the armour's type. The flag is accepted for the caller's sake.
    /// </summary>
    public static void OpenCraftArmorPanel(DictionaryInfo.Armor armor, bool flag)
    {
        OpenCraft();
        BuildingPanel forge = Instance.ActivePanel as BuildingPanel;
        if (forge == null)
        {
            return;
        }
        forge.SetTab(2);
        CraftContent craft = forge.GetTabByIndex(2) as CraftContent;
        if (craft != null)
        {
            craft.SelectTabAndExpand(armor.ProtectionType);
        }
    }
}
