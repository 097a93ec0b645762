using System.Collections;
using Data;
using UnityEngine;

/// <summary>
/// Keeps the player's own fields (money, points, VIP status, alliance, ...), boosts and bookmarks
/// up to date from the "usr.upd", "bst.*" and "bkm.*" pushes, and checks the queues' timers once a
/// second.
/// </summary>
public class UserManager : BaseManager
{
    public UserManager()
    {
        CoreBase.Server.User.UserUpdated += UserUpdatedHandler;
        CoreBase.Server.User.BoostsChanged += BoostsChangedHandler;
        CoreBase.Server.User.BookmarksChanged += (type, data) => Apply(User.BookmarksByPoint, type, Items(data, n => new BookmarkData(n)), b => b.Point);
    }

    public event EmptyHandler UserChanged;

    /// <summary>
    /// Starts the coroutine that runs BaseManager.UpdateTime once a second, so a queue entry whose
    /// time is up without a push from the server makes the client ask for the changes.
    /// </summary>
    public void StartUpdatedQueueCoroutine()
    {
        CoreBase.Instance.StartCoroutine(UpdatedQueueCoroutine());
    }

    private IEnumerator UpdatedQueueCoroutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            UpdateTime();
        }
    }

    private void UserUpdatedHandler(Server.SocketEventData data)
    {
        User.Update(data.Data);
        if (UserChanged != null)
        {
            UserChanged();
        }
    }

    private void BoostsChangedHandler(UpdateTypes type, Server.SocketEventData data)
    {
        Apply(User.Boosts, type, Items(data, n => new BoostData(n)), b => b.Id);
        if (UserChanged != null)
        {
            UserChanged();
        }
    }
}
