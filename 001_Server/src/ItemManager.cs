using System.Collections.Generic;
using Data;

/// <summary>
/// Keeps the player's items up to date from the "itm.*" pushes; an item whose count falls to 0
/// is dropped.
/// </summary>
public class ItemManager : BaseManager
{
    public ItemManager()
    {
        CoreBase.Server.Item.ItemsChanged += ItemsChangedHandler;
    }

    /// <summary>
    /// The kind of change and the item ids.
    /// </summary>
    public event UpdateHandler<List<int>> ItemsChanged;

    private void ItemsChangedHandler(UpdateTypes type, ItemEventData data)
    {
        List<int> ids = Apply(User.Items, type, data.List, i => i.Id);
        foreach (int id in ids)
        {
            ItemData item;
            if (User.Items.TryGetValue(id, out item) && item.Count <= 0)
            {
                User.Items.Remove(id);
            }
        }

        if (ItemsChanged != null)
        {
            ItemsChanged(type, ids);
        }
    }
}
