using System;

/// <summary>
/// One caller's request to an asset loader: the callback that receives the asset, and who asked.
/// </summary>
public class LoadWaiter<T>
{
    /// <summary>
    /// Set by callers that load ahead of use; the loaders do not read it.
    /// </summary>
    public bool Preload;

    /// <summary>
    /// The object that asked. When it is an engine object destroyed before the asset arrives, the
    /// callback is skipped.
    /// </summary>
    public object sender;

    public Action<T> Callback;

    /// <summary>
    /// Hands the asset, which may be null after a failed load, to the callback.
    /// </summary>
    public void FireCallback(T asset)
    {
        if (Callback == null)
        {
            return;
        }

        var senderObject = sender as UnityEngine.Object;
        if (!ReferenceEquals(senderObject, null) && senderObject == null)
        {
            return;
        }

        Callback(asset);
    }
}
