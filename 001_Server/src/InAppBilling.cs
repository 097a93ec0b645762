// Stand-in for the client's in-app billing over the app store: no store is reachable here, so
// every purchase answers "unpaid", unless a test has marked that product paid.
using System;
using System.Collections.Generic;

/// <summary>
/// The one billing object. Init loads the store's prices, which the stand-in store has at once.
/// </summary>
public class InAppBilling
{
    private readonly HashSet<string> _paid = new HashSet<string>();

    public static InAppBilling instance { get; } = new InAppBilling();

    public bool PriceLoaded { get; private set; }

    public void Init()
    {
        PriceLoaded = true;
    }

    /// <summary>
    /// Ends a purchase that the player left open in the store's screen; the stand-in store opens
    /// none, since it answers every purchase at once.
    /// </summary>
    public static void CancelProcessing()
    {
    }

    public void Purchase(string productId, Action<bool> completed)
    {
        bool paid = _paid.Remove(productId);
        CoreBase.Log("InAppBilling: {0} is {1}", productId, paid ? "paid" : "unpaid");
        if (completed != null)
        {
            completed(paid);
        }
    }

    /// <summary>
    /// For tests only: the next purchase of productId answers "paid".
    /// </summary>
    public void SetPaid(string productId)
    {
        _paid.Add(productId);
    }
}
