using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// A captioned panel over the item shop's list of the items of one type (in that type's group of
/// the dictionary), for the hero screens that buy and use hero items.
/// </summary>
public abstract class HeroItemsPanel : CaptionPanel
{
    protected abstract ItemType ItemType { get; }

    protected abstract string PanelCaption { get; }

    public ItemShopContent Content { get; private set; }

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = PanelCaption;
        Data.Set("itemType", ItemType);
        Content = IoCSetup.Resolve<ItemShopContent>();
        AddChild(Content);
        ItemGroup group = ItemGroup.NONE;
        foreach (DictionaryInfo.Item item in CoreBase.Game.Dictionary.Items.Values)
        {
            if (item.Type == ItemType)
            {
                group = item.ItemGroup;
                break;
            }
        }
        Content.RebuildItems(false, group);
    }

    public override void Clean()
    {
        base.Clean();
        Content = null;
    }
}

/// <summary>
/// The hero's energy items (spell power restoring), opened by PanelManager.ShowHeroSpellPowerItems.
/// </summary>
public class HeroSpellPowerItemsPanel : HeroItemsPanel
{
    protected override ItemType ItemType
    {
        get { return ItemType.RestoreSpellPower; }
    }

    protected override string PanelCaption
    {
        get { return Language.PalaceWarrior_Dialog.EnergyOfHero; }
    }

    /// <summary>
    /// The hero's energy bar over the items.
    /// </summary>
    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new HeroSpellPowerBarControl(), Content);
    }
}

/// <summary>
/// The items that give the points to open hero set slots; its data holds the "setId" to open.
/// Opened by PanelManager.ShowHeroSetsAddPointsPanel.
/// </summary>
public class HeroSetPointsItemsPanel : HeroItemsPanel
{
    protected override ItemType ItemType
    {
        get { return ItemType.PointsForSet; }
    }

    protected override string PanelCaption
    {
        get { return Language.SetHero.OpeningSlotCaption; }
    }
}
