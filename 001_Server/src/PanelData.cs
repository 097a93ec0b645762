using System;
using System.Collections.Generic;

/// <summary>
/// The values a panel is opened with, by key; its controls read them through Data. The typed
/// members are the common keys.
/// </summary>
public partial class PanelData
{
    private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

    /// <summary>
    /// The city the panel works on; 0 (unset) means the current city.
    /// </summary>
    public int CityId
    {
        get { return Get<int>("cityId"); }
        set { Set("cityId", value); }
    }

    public string QueueKey
    {
        get { return Get<string>("queueKey"); }
        set { Set("queueKey", value); }
    }

    /// <summary>
    /// The place in the town where a new building goes.
    /// </summary>
    public int PlacementId
    {
        get { return Get<int>("placementId"); }
        set { Set("placementId", value); }
    }

    public int SkillId
    {
        get { return Get<int>("skillId"); }
        set { Set("skillId", value); }
    }

    /// <summary>
    /// The value under key as T; an enum is also read from a number. Default when missing or of
    /// another type.
    /// </summary>
    public T Get<T>(string key)
    {
        object value;
        if (key == null || !_values.TryGetValue(key, out value) || value == null)
        {
            return default(T);
        }
        if (value is T)
        {
            return (T)value;
        }
        Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (type.IsEnum && (value is int || value is long || value is short || value is byte))
        {
            return (T)Enum.ToObject(type, value);
        }
        return default(T);
    }

    public void Set(string key, object value)
    {
        _values[key] = value;
    }

    public void Set<T>(string key, T value)
    {
        _values[key] = value;
    }

    public bool Contain(string key)
    {
        return key != null && _values.ContainsKey(key);
    }

    public void Remove(string key)
    {
        _values.Remove(key);
    }
}
