using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps created controls that were taken out of a list, so the next list can reuse them instead
/// of building new ones. Their objects wait, inactive, under the pool's own object.
/// </summary>
public class PoolManager
{
    private static PoolManager _instance;

    private readonly List<DynamicControl> _controls = new List<DynamicControl>();
    private GameObject _root;

    public static PoolManager Instance
    {
        get { return _instance ?? (_instance = new PoolManager()); }
    }

    public int Count
    {
        get { return _controls.Count; }
    }

    public void Add(DynamicControl control)
    {
        if (control == null || _controls.Contains(control))
        {
            return;
        }
        control.Pooled();
        if (control.Instance != null)
        {
            if (_root == null)
            {
                _root = new GameObject("Pool");
                _root.SetActive(false);
            }
            control.Instance.transform.parent = _root.transform;
        }
        _controls.Add(control);
    }

    /// <summary>
    /// A pooled control of type T (taken out of the pool), or null when there is none.
    /// </summary>
    public T GetControl<T>() where T : DynamicControl
    {
        int index = _controls.FindIndex(control => control.GetType() == typeof(T));
        if (index < 0)
        {
            index = _controls.FindIndex(control => control is T);
        }
        if (index < 0)
        {
            return null;
        }
        T found = (T)_controls[index];
        _controls.RemoveAt(index);
        return found;
    }

    /// <summary>
    /// Cleans every pooled control.
    /// </summary>
    public void Clear()
    {
        foreach (DynamicControl control in _controls)
        {
            control.Clean();
        }
        _controls.Clear();
    }
}
