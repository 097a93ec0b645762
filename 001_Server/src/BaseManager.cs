using System;
using System.Collections.Generic;
using System.Reflection;
using Data;
using SimpleJson;

/// <summary>
/// Base of the game managers (Game.InitStage1 makes one of each). From its constructor on, a
/// manager listens to its plugin's pushes, keeps its part of CoreBase.Game.User up to date and
/// raises the events the screens listen to. A push that adds, changes or removes objects carries
/// them in "lst", with "cid" naming the town where they belong.
/// </summary>
public abstract class BaseManager
{
    private static readonly List<BaseManager> _managers = new List<BaseManager>();
    private static readonly HashSet<string> _reportedKeys = new HashSet<string>();

    protected BaseManager()
    {
        _managers.Add(this);
    }

    protected static User User
    {
        get
        {
            return CoreBase.Game.User;
        }
    }

    /// <summary>
    /// Looks for queue entries whose time is up but which the server has not removed yet (after a
    /// pause, or when its push is late). When one not reported before is found, it asks the server
    /// for the changes ("act.gch") and returns true; otherwise it returns false, and the caller
    /// pings the server instead.
    /// </summary>
    public static bool UpdateTime()
    {
        if (CoreBase.Game == null || !CoreBase.Game.IsStarted || User == null)
        {
            return false;
        }

        bool found = false;
        foreach (BaseManager manager in _managers)
        {
            foreach (string key in manager.ExpiredKeys())
            {
                found |= _reportedKeys.Add(key);
            }
        }

        if (found)
        {
            CoreBase.Server.Game.RequestChanges();
        }
        return found;
    }

    /// <summary>
    /// The keys of the manager's queue entries whose time is up.
    /// </summary>
    protected virtual IEnumerable<string> ExpiredKeys()
    {
        yield break;
    }

    protected static IEnumerable<string> Expired<T>(Dictionary<string, T> queue) where T : BaseData
    {
        foreach (KeyValuePair<string, T> entry in queue)
        {
            if (entry.Value.EndSeconds > 0 && entry.Value.RemainingTime <= 0)
            {
                yield return entry.Key;
            }
        }
    }

    /// <summary>
    /// The town a push names by "cid"; 0 means the current town.
    /// </summary>
    protected static CityData City(int cityId)
    {
        return User.GetCity(cityId != 0 ? cityId : User.CurrentCityId);
    }

    /// <summary>
    /// Puts each item under its key, or removes it for a removal; returns the keys. An item already
    /// held under its key takes the new values in place, so screens holding it see the change.
    /// </summary>
    protected static List<TKey> Apply<TKey, TValue>(IDictionary<TKey, TValue> target, UpdateTypes type, IEnumerable<TValue> items, Func<TValue, TKey> key)
    {
        List<TKey> keys = new List<TKey>();
        foreach (TValue item in items)
        {
            TKey k = key(item);
            keys.Add(k);
            if (type == UpdateTypes.Remove)
            {
                target.Remove(k);
            }
            else if (target.ContainsKey(k) && target[k] != null && !typeof(TValue).IsValueType && target[k].GetType() == item.GetType())
            {
                CopyFields(item, target[k]);
            }
            else
            {
                target[k] = item;
            }
        }
        return keys;
    }

    private static void CopyFields(object from, object to)
    {
        for (Type type = from.GetType(); type != null && type != typeof(object); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                field.SetValue(to, field.GetValue(from));
            }
        }
    }

    /// <summary>
    /// The objects of a push's "lst", made by the model's constructor.
    /// </summary>
    protected static List<T> Items<T>(Server.SocketEventData data, Func<JSONNode, T> make)
    {
        return Json.ToList(data.Data["lst"], make);
    }
}
