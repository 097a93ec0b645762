// Stand-in for the bank's purchase analytics: the events are only recorded in memory (Events), nothing leaves the machine.
using System.Collections.Generic;
using SimpleJson;

/// <summary>
/// What led the player to the bank, and what the player did there. SetTriggerType remembers the
/// action that lacked gold (e.g. BuildingImprove of building 12); the next event carries it and
/// clears it.
/// </summary>
public static class BillingStatistics
{
    private static DepositTriggerType _triggerType = DepositTriggerType.None;

    private static string[] _triggerIds = new string[0];

    /// <summary>
    /// The recorded events, oldest first: "e" the event name, "tp" the trigger and "ids" its ids,
    /// plus the event's own fields.
    /// </summary>
    public static readonly List<JSONClass> Events = new List<JSONClass>();

    public static DepositTriggerType TriggerType
    {
        get
        {
            return _triggerType;
        }
    }

    public static void SetTriggerType(DepositTriggerType type, params string[] ids)
    {
        _triggerType = type;
        _triggerIds = ids ?? new string[0];
    }

    /// <summary>
    /// The bank (or one offer of it) was opened by type.
    /// </summary>
    public static void DepositTriggerEvent(DepositTriggerType type)
    {
        SetTriggerType(type, _triggerIds);
        Record("deposit_trigger");
    }

    /// <summary>
    /// The bank was left without buying: the refresh clicks and the offers as shown
    /// (BankManager.InitOffersArray).
    /// </summary>
    public static void BankWindowCloseEvent(int refreshClicksCount, JSONArray offers)
    {
        JSONClass e = Record("bank_close");
        e["rc"] = refreshClicksCount;
        e["offers"] = offers ?? new JSONArray();
        SetTriggerType(DepositTriggerType.None);
    }

    /// <summary>
    /// An offer was bought: its id and whether the store answered paid.
    /// </summary>
    public static void PurchaseEvent(int proposalId, string productId, bool paid)
    {
        JSONClass e = Record("purchase");
        e["id"] = proposalId;
        e["pid"] = productId;
        e["paid"] = paid;
        if (paid)
        {
            SetTriggerType(DepositTriggerType.None);
        }
    }

    private static JSONClass Record(string name)
    {
        JSONClass e = new JSONClass();
        e["e"] = name;
        e["tp"] = _triggerType.ToString();
        JSONArray ids = new JSONArray();
        foreach (string id in _triggerIds)
        {
            ids.Add(id);
        }
        e["ids"] = ids;
        Events.Add(e);
        CoreBase.Log("BillingStatistics: {0}", e);
        return e;
    }
}

/// <summary>
/// The action that sent the player to the bank.
/// </summary>
public enum DepositTriggerType
{
    None,
    AttemptToBuyItem,
    AttemptToBuyAndUseItem,
    BuildingImprove,
    ResearchImprove,
    BuyUnits,
    RecoverUnits,
    TriggerPopUp,
    TriggerPopUpAutomatic
}
