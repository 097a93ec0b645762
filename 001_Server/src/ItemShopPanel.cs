using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// The item shop: "Store" / "My items" tabs, the group tabs of ItemTabsContainer and one
/// ItemShopContent that lists the chosen group of the store or of the inventory. PanelData:
/// "itemType" (ItemType, None = every type), optional "inventory" (bool) and "group" (tab index).
/// </summary>
public class ItemShopPanel : CaptionPanel
{
    /// <summary>
    /// The item group of each tab of ItemTabsContainer, in its order.
    /// </summary>
    private static readonly ItemGroup[] Groups = { ItemGroup.Treasure, ItemGroup.Resource, ItemGroup.SpeedUp, ItemGroup.Bonus, ItemGroup.Battle };

    private TabControl _storeTabs;
    private ItemTabsContainer _groupTabs;
    private ItemShopContent _content;

    public bool IsInventory
    {
        get { return _storeTabs != null && _storeTabs.SelectedIndex == 1; }
    }

    public ItemGroup Group
    {
        get { return _groupTabs != null ? Groups[_groupTabs.GroupTabs.SelectedIndex] : ItemGroup.Undefined; }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Items_Store_Dialog.WindowName;
        _storeTabs = new TabControl { IsFlexibleHeight = false };
        _storeTabs.AddTab(null, TabButtonIcons.Treasure).Text = Language.Items_Store_Dialog.Tab_ItemsStore;
        _storeTabs.AddTab(null, TabButtonIcons.Player).Text = Language.Items_Store_Dialog.Tab_MyItems;
        _storeTabs.SetSelectedIndex(Data.Get<bool>("inventory") ? 1 : 0, false);
        _groupTabs = new ItemTabsContainer();
        _groupTabs.GroupTabs.SetSelectedIndex(Data.Get<int>("group"), false);
        AddChild(_storeTabs);
        AddChild(_groupTabs);
        _content = IoCSetup.Resolve<ItemShopContent>();
        AddChild(_content);
        _storeTabs.SelectedIndexChanged += index => Rebuild();
        _groupTabs.GroupTabs.SelectedIndexChanged += index => Rebuild();
    }

    public override void Clean()
    {
        base.Clean();
        _storeTabs = null;
        _groupTabs = null;
        _content = null;
    }

    protected override void Reset()
    {
        base.Reset();
        Rebuild();
    }

    private void Rebuild()
    {
        if (_content != null && _content.IsCreated)
        {
            _content.RebuildItems(IsInventory, Group);
        }
    }
}
