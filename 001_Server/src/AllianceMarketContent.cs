using System.Collections.Generic;
using System.Linq;
using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// The alliance store, in two tabs. The store (MARKET_SUBSTATE) lists the items the alliance has
/// in stock, bought with loyalty points; the catalog (CATALOG_SUBSTATE) lists every item the
/// leaders can order into the stock with valour points. Each tab has the balance bar, then the
/// items by item group under a heading. The store is rebuilt when the stock changes.
/// </summary>
public class AllianceMarketContent : DynamicControl
{
    private readonly Scroll[] _scrolls = new Scroll[2];

    private readonly List<int>[] _listed = { new List<int>(), new List<int>() };

    public AllianceMarketContent()
        : base(DynamicPanelsConstants.EmptyControlPrefab)
    {
    }

    public override void Clean()
    {
        CoreBase.Game.AllianceManager.AllianceItemsChanged -= AllianceItemsChangedHandler;
        base.Clean();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        IsFlexibleWidth = IsFlexibleHeight = true;
        TabControl tabs = (TabControl)AddChild(new TabControl());
        tabs.AddTab(CreatePage(AllianceMarketItem.MARKET_SUBSTATE), "tab_icon_alliance_store");
        tabs.AddTab(CreatePage(AllianceMarketItem.CATALOG_SUBSTATE), "tab_icon_alliance_catalog");
        tabs.SetSelectedIndex(0, false);
        // A scroll takes items only once it is created, that is once its tab is added.
        FillItems(AllianceMarketItem.MARKET_SUBSTATE);
        FillItems(AllianceMarketItem.CATALOG_SUBSTATE);
        CoreBase.Game.AllianceManager.AllianceItemsChanged += AllianceItemsChangedHandler;
    }

    /// <summary>
    /// The items of a tab, ordered by group and then by their order in the store.
    /// </summary>
    public static List<DictionaryInfo.Item> GetItems(int substate)
    {
        List<DictionaryInfo.Item> items = new List<DictionaryInfo.Item>();
        foreach (DictionaryInfo.Item item in CoreBase.Game.Dictionary.Items.Values)
        {
            Data.ItemData stock;
            bool listed = substate == AllianceMarketItem.MARKET_SUBSTATE
                ? item.LoyaltyPoints > 0 && CoreBase.Game.User.AllianceMarketItems.TryGetValue(item.Id, out stock) && stock.Count != 0
                : item.ValourPoints > 0;
            if (listed)
            {
                items.Add(item);
            }
        }
        items.Sort((x, y) => x.ItemGroup != y.ItemGroup ? x.ItemGroup.CompareTo(y.ItemGroup) : x.SortId != y.SortId ? x.SortId.CompareTo(y.SortId) : x.Id.CompareTo(y.Id));
        return items;
    }

    private DynamicControl CreatePage(int substate)
    {
        DynamicControl page = new DynamicControl(DynamicPanelsConstants.EmptyControlPrefab);
        page.IsFlexibleWidth = page.IsFlexibleHeight = true;
        page.AddChild(new AllianceMarketTopBarBlock(substate));
        Scroll scroll = (Scroll)page.AddChild(new Scroll());
        scroll.IsFlexibleWidth = scroll.IsFlexibleHeight = true;
        _scrolls[substate] = scroll;
        _listed[substate] = new List<int>();
        return page;
    }

    /// <summary>
    /// The cards are made again only when the listed items change; a card follows its own stock.
    /// </summary>
    private void FillItems(int substate)
    {
        List<DictionaryInfo.Item> items = GetItems(substate);
        List<int> ids = items.ConvertAll(item => item.Id);
        if (_listed[substate].Count > 0 && ids.SequenceEqual(_listed[substate]))
        {
            return;
        }
        _listed[substate] = ids;
        Scroll scroll = _scrolls[substate];
        scroll.LockUpdate();
        scroll.CleanChilds();
        ItemGroup? group = null;
        foreach (DictionaryInfo.Item item in items)
        {
            if (group != item.ItemGroup)
            {
                group = item.ItemGroup;
                scroll.AddChild(new AllianceMarketSeparatorBlock(item.ItemGroup));
            }
            AllianceMarketItem card = new AllianceMarketItem(substate);
            card.SetItem(item);
            scroll.AddChild(card);
        }
        scroll.LockUpdate(false);
    }

    private void AllianceItemsChangedHandler(List<int> itemIds)
    {
        FillItems(AllianceMarketItem.MARKET_SUBSTATE);
    }
}
