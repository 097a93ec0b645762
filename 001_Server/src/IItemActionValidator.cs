using System;

/// <summary>
/// Gate that item cards ask before a use, a purchase or a buy-and-use; the answer comes back
/// through the callback (true = go on).
/// </summary>
public interface IItemActionValidator
{
    void ValidateUse(DictionaryInfo.Item item, Action<bool> callback);

    void ValidateBuy(DictionaryInfo.Item item, Action<bool> callback);

    void ValidateBuyAndUse(DictionaryInfo.Item item, Action<bool> callback);
}

/// <summary>
/// The default gate: a use needs at least one owned item, a purchase an item that is sold for gold.
/// The cards check the player's gold themselves.
/// </summary>
public class ItemActionValidator : IItemActionValidator
{
    public void ValidateUse(DictionaryInfo.Item item, Action<bool> callback)
    {
        Data.ItemData owned = item != null ? DataHelper.GetUserItem(item.Id) : null;
        callback(owned != null && owned.Count > 0);
    }

    public void ValidateBuy(DictionaryInfo.Item item, Action<bool> callback)
    {
        callback(item != null && item.RealMoney > 0);
    }

    public void ValidateBuyAndUse(DictionaryInfo.Item item, Action<bool> callback)
    {
        callback(item != null && item.RealMoney > 0);
    }
}
