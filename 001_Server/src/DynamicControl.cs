using System;
using System.Collections.Generic;
using EZData;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// How a control places its children: not at all (each only gets its size), in a column from the
/// top, or in a row from the left.
/// </summary>
public enum LayoutType
{
    None,
    Vertical,
    Horizontal,
}

/// <summary>
/// A widget of a control's prefab and the depth it had in the prefab, so depths can be restacked
/// above the control's own.
/// </summary>
public class UIWParameter
{
    public UIWidget Widget;
    public int Depth;
}

/// <summary>
/// Named values that a control's preferred size depends on (heights of texts, counts of rows). The
/// control reads them back when it works out its size.
/// </summary>
public class PreferableSizeController
{
    private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

    public void SetParameter(string name, object value)
    {
        _parameters[name] = value;
    }

    public T GetParameter<T>(string name)
    {
        object value;
        return _parameters.TryGetValue(name, out value) && value is T ? (T)value : default(T);
    }
}

/// <summary>
/// Base of every UI control. The prefab named in the constructor is loaded through Bundles.Prefabs
/// when the control is attached to a created parent (or opened as a panel); then CreateControls
/// builds the children and Update lays them out. A preferred size of 0 on an axis means "fill".
/// </summary>
public class DynamicControl
{
    protected List<DynamicControl> _childs = new List<DynamicControl>();
    protected LayoutType _layoutType = LayoutType.Vertical;
    protected bool _isUpdating;
    protected int _depth;
    protected readonly List<UIWParameter> _nativeWidgets = new List<UIWParameter>();
    protected readonly PreferableSizeController _preferableSizeController = new PreferableSizeController();

    private readonly Dictionary<Property<Texture2D>, string> _loadedTextures = new Dictionary<Property<Texture2D>, string>();
    private bool _visible = true;
    private bool _isCreating;
    private bool _updateLocked;

    public DynamicControl(string prefabName)
    {
        PrefabName = prefabName;
    }

    public event EmptyHandler Cleaned;

    public string PrefabName { get; set; }

    public GameObject Instance { get; private set; }

    public UIWidget UIWidget { get; private set; }

    public DynamicControl Parent { get; private set; }

    public bool IsCreated { get; private set; }

    public bool IsCleaning { get; private set; }

    public bool IsFlexibleWidth { get; set; }

    public bool IsFlexibleHeight { get; set; }

    public bool ExcludeFromLayout { get; set; }

    public bool Fullscreen { get; protected set; }

    public int ChildCount
    {
        get { return _childs.Count; }
    }

    /// <summary>
    /// Where the children's objects go; a subclass names a node of its prefab.
    /// </summary>
    public virtual Transform ContentTransform
    {
        get { return Instance != null ? Instance.transform : null; }
    }

    /// <summary>
    /// The panel this control belongs to (itself for a panel).
    /// </summary>
    public DynamicPanel ParentPanel
    {
        get
        {
            for (DynamicControl control = this; control != null; control = control.Parent)
            {
                DynamicPanel panel = control as DynamicPanel;
                if (panel != null)
                {
                    return panel;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The data the owning panel was opened with, or null outside a panel.
    /// </summary>
    public virtual PanelData Data
    {
        get
        {
            DynamicPanel panel = ParentPanel;
            return panel != null ? panel.Data : null;
        }
    }

    public bool IsPanelCleaning
    {
        get
        {
            DynamicPanel panel = ParentPanel;
            return panel != null && panel.IsCleaning;
        }
    }

    /// <summary>
    /// A name built from the types and places of the control and its parents, the same each time
    /// a panel is built again from the same data.
    /// </summary>
    public string UniqueName
    {
        get
        {
            string own = GetType().Name + (Parent != null ? Parent._childs.IndexOf(this) : 0);
            return Parent != null ? Parent.UniqueName + "/" + own : own;
        }
    }

    public virtual bool Visible
    {
        get { return _visible; }
        set
        {
            if (_visible == value)
            {
                return;
            }
            _visible = value;
            if (Instance != null)
            {
                Instance.SetActive(value);
            }
            VisibleChanged();
            if (Parent != null)
            {
                Parent.Update();
            }
        }
    }

    /// <summary>
    /// True while the control and all its parents are visible.
    /// </summary>
    public bool WeakVisible
    {
        get { return _visible && (Parent == null || Parent.WeakVisible); }
    }

    /// <summary>
    /// The size the control asks its parent for: a laid-out container sums its children along its
    /// axis; otherwise the root widget's size. Flexible axes give 0, which means "fill".
    /// </summary>
    public virtual Point PreferableSize
    {
        get
        {
            Point size = UIWidget != null ? new Point(UIWidget.width, UIWidget.height) : new Point();
            if (_layoutType != LayoutType.None)
            {
                bool vertical = _layoutType == LayoutType.Vertical;
                int along = 0;
                int across = 0;
                bool any = false;
                foreach (DynamicControl child in LayoutChilds())
                {
                    Point childSize = child.PreferableSize;
                    along += vertical ? childSize.Y : childSize.X;
                    across = Math.Max(across, vertical ? childSize.X : childSize.Y);
                    any = true;
                }
                if (any)
                {
                    size = vertical ? new Point(across > 0 ? across : size.X, along) : new Point(along, across > 0 ? across : size.Y);
                }
            }
            if (IsFlexibleWidth)
            {
                size.X = 0;
            }
            if (IsFlexibleHeight)
            {
                size.Y = 0;
            }
            return size;
        }
    }

    public T GetData<T>(string key)
    {
        PanelData data = Data;
        return data != null ? data.Get<T>(key) : default(T);
    }

    public T AddChild<T>() where T : DynamicControl, new()
    {
        return (T)AddChild(new T());
    }

    /// <summary>
    /// Adds the control at the end and returns it as its own type.
    /// </summary>
    public T AddChild<T>(T control) where T : DynamicControl
    {
        return (T)AddChild(control, -1);
    }

    /// <summary>
    /// Adds the control just before anchor (at the end when anchor is not a child) and returns it
    /// as its own type.
    /// </summary>
    public T AddChild<T>(T control, DynamicControl anchor) where T : DynamicControl
    {
        int index = anchor != null ? _childs.IndexOf(anchor) : -1;
        int current = _childs.IndexOf(control);
        if (current >= 0 && current < index)
        {
            index--;
        }
        return (T)AddChild(control, index);
    }

    /// <summary>
    /// Adds the control before the given position (at the end for -1). When this control is
    /// created, the child is created (or, coming from the pool, moved) at once and the layout runs.
    /// </summary>
    public virtual DynamicControl AddChild(DynamicControl control, int beforePosition = -1)
    {
        if (control == null)
        {
            return null;
        }
        if (control.Parent != null)
        {
            control.Parent._childs.Remove(control);
        }
        control.Parent = this;
        if (beforePosition < 0 || beforePosition >= _childs.Count)
        {
            _childs.Add(control);
        }
        else
        {
            _childs.Insert(beforePosition, control);
        }
        if (IsCreated)
        {
            control.Attach(ContentTransform);
            Update();
        }
        return control;
    }

    /// <summary>
    /// Takes the control out of the children without cleaning it.
    /// </summary>
    public virtual void RemoveChild(DynamicControl control)
    {
        if (control == null || !_childs.Remove(control))
        {
            return;
        }
        control.Parent = null;
        Update();
    }

    public DynamicControl GetChild(int index)
    {
        return _childs[index];
    }

    public List<T> GetChilds<T>() where T : DynamicControl
    {
        List<T> found = new List<T>();
        foreach (DynamicControl child in _childs)
        {
            T typed = child as T;
            if (typed != null)
            {
                found.Add(typed);
            }
        }
        return found;
    }

    public virtual void SortChilds(Comparison<DynamicControl> comparison)
    {
        _childs.Sort(comparison);
        Update();
    }

    public virtual void SetChildPosition(DynamicControl child, int index)
    {
        _childs.Remove(child);
        _childs.Insert(Math.Min(index, _childs.Count), child);
        Update();
    }

    public void CleanChilds()
    {
        List<DynamicControl> childs = new List<DynamicControl>(_childs);
        _childs.Clear();
        foreach (DynamicControl child in childs)
        {
            child.Parent = null;
            child.Clean();
        }
        Update();
    }

    /// <summary>
    /// Moves the children of type T into the PoolManager for reuse instead of cleaning them.
    /// </summary>
    public void AddChildsToPool<T>() where T : DynamicControl
    {
        foreach (T child in GetChilds<T>())
        {
            RemoveChild(child);
            PoolManager.Instance.Add(child);
        }
    }

    public T FindParent<T>() where T : DynamicControl
    {
        for (DynamicControl control = Parent; control != null; control = control.Parent)
        {
            T typed = control as T;
            if (typed != null)
            {
                return typed;
            }
        }
        return null;
    }

    /// <summary>
    /// Lays out the children again, unless locked, still being created or the panel forbids it.
    /// </summary>
    public void Update()
    {
        if (!IsCreated || IsCleaning || _isCreating || _updateLocked || _isUpdating)
        {
            return;
        }
        DynamicPanel panel = ParentPanel;
        if (panel != null && !panel.AllowUpdate)
        {
            return;
        }
        _isUpdating = true;
        try
        {
            UpdateControls();
        }
        finally
        {
            _isUpdating = false;
        }
    }

    /// <summary>
    /// While locked, Update does nothing; unlocking lays out once.
    /// </summary>
    public void LockUpdate(bool locked = true)
    {
        _updateLocked = locked;
        if (!locked)
        {
            Update();
        }
    }

    public void UpdateAnchors()
    {
        Update();
    }

    /// <summary>
    /// Sizes the root widget; a change calls RectChanged, and the children are laid out again.
    /// </summary>
    public void SetRect(int width, int height)
    {
        if (UIWidget == null)
        {
            return;
        }
        if (UIWidget.width != width || UIWidget.height != height)
        {
            UIWidget.width = width;
            UIWidget.height = height;
            RectChanged();
        }
        Update();
    }

    /// <summary>
    /// Places the control in its parent; a size below 0 keeps the current one.
    /// </summary>
    public virtual void SetPositionAndRect(int x, int y, int w = -1, int h = -1, bool update = true)
    {
        if (Instance == null)
        {
            return;
        }
        Instance.transform.localPosition = new Vector3(x, y);
        if (w >= 0 && h >= 0 && UIWidget != null && (UIWidget.width != w || UIWidget.height != h))
        {
            UIWidget.width = w;
            UIWidget.height = h;
            RectChanged();
        }
        if (update)
        {
            Update();
        }
    }

    /// <summary>
    /// Called after the control is taken from its parent into the pool.
    /// </summary>
    public virtual void Pooled()
    {
    }

    /// <summary>
    /// Destroys the children and the prefab instance, frees the images and raises Cleaned. The
    /// control leaves its parent and can be attached (and so created) again.
    /// </summary>
    public virtual void Clean()
    {
        if (IsCleaning)
        {
            return;
        }
        IsCleaning = true;
        List<DynamicControl> childs = new List<DynamicControl>(_childs);
        _childs.Clear();
        foreach (DynamicControl child in childs)
        {
            // The child cleans while still linked, so its Clean can read the panel's data.
            child.Clean();
            child.Parent = null;
        }
        CleanTextures();
        if (Parent != null && !Parent.IsCleaning)
        {
            Parent.RemoveChild(this);
        }
        Parent = null;
        if (Instance != null)
        {
            Object.Destroy(Instance);
        }
        Instance = null;
        UIWidget = null;
        _nativeWidgets.Clear();
        IsCreated = false;
        IsCleaning = false;
        if (Cleaned != null)
        {
            Cleaned();
        }
    }

    /// <summary>
    /// Shows the texture at a bundle path in target; the previous one of target is released.
    /// </summary>
    public void SetImage(Property<Texture2D> target, string url)
    {
        LoadTexture(target, url, false);
    }

    /// <summary>
    /// Shows the sprite at a bundle path in target (an empty path clears it).
    /// </summary>
    public void SetImage(Property<Sprite> target, string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            target.SetValue(null);
            return;
        }
        Bundles.Sprites.Load(new LoadWaiter<Sprite> { Callback = target.SetValue }, url);
    }

    /// <summary>
    /// Shows the texture at a path of the local resources in target (null clears it).
    /// </summary>
    public void SetImageFromResource(Property<Texture2D> target, string path, bool unloadPrevious = true, bool pixelPerfect = true)
    {
        LoadTexture(target, path, true);
    }

    public void CleanTextures()
    {
        foreach (KeyValuePair<Property<Texture2D>, string> loaded in _loadedTextures)
        {
            Bundles.Textures.UnloadAsset(loaded.Value);
        }
        _loadedTextures.Clear();
    }

    protected virtual void CreateControls()
    {
        foreach (DynamicControl child in new List<DynamicControl>(_childs))
        {
            child.Attach(ContentTransform);
        }
    }

    /// <summary>
    /// Lays the children out by the layout type; then PostUpdateLayout.
    /// </summary>
    protected virtual void UpdateControls()
    {
        if (_layoutType == LayoutType.None)
        {
            UpdateNoneLayout();
        }
        else
        {
            UpdateLinearLayout(_layoutType == LayoutType.Vertical);
        }
        PostUpdateLayout();
    }

    /// <summary>
    /// Gives each child its preferred size (0 = this control's size) and leaves it in place.
    /// </summary>
    protected virtual void UpdateNoneLayout()
    {
        foreach (DynamicControl child in LayoutChilds())
        {
            Point size = child.PreferableSize;
            child.SetRect(size.X == 0 ? UIWidget.width : size.X, size.Y == 0 ? UIWidget.height : size.Y);
        }
    }

    protected virtual void PostUpdateLayout()
    {
    }

    protected virtual void RectChanged()
    {
    }

    protected virtual void VisibleChanged()
    {
    }

    protected virtual void FrameUpdate()
    {
    }

    /// <summary>
    /// Where a column or row that does not fill this control sits along its axis: 0 at the start
    /// (top or left), 0.5 centred, 1 at the end.
    /// </summary>
    protected virtual float LayoutAlignment
    {
        get { return 0f; }
    }

    /// <summary>
    /// Stacks the prefab's widgets above the control's root widget, by their prefab depths.
    /// </summary>
    protected virtual void UpdateControlsDepth()
    {
        int rootDepth = UIWidget != null ? UIWidget.depth : 0;
        foreach (UIWParameter parameter in _nativeWidgets)
        {
            if (parameter.Widget != UIWidget)
            {
                parameter.Widget.depth = rootDepth + parameter.Depth + _depth;
            }
        }
    }

    /// <summary>
    /// Runs FrameUpdate on the control and its children; PanelManager calls it every frame.
    /// </summary>
    internal void RunFrameUpdate()
    {
        if (!IsCreated)
        {
            return;
        }
        FrameUpdate();
        foreach (DynamicControl child in _childs.ToArray())
        {
            if (child.Parent == this)
            {
                child.RunFrameUpdate();
            }
        }
    }

    /// <summary>
    /// Creates the control under the given node, or moves it there when it already exists.
    /// </summary>
    internal void Attach(Transform parentNode)
    {
        if (IsCreated)
        {
            Instance.transform.parent = parentNode;
            Instance.SetActive(_visible);
            return;
        }
        GameObject prefab = null;
        if (!string.IsNullOrEmpty(PrefabName))
        {
            Bundles.Prefabs.Load(new LoadWaiter<GameObject> { Callback = loaded => prefab = loaded }, PrefabName, true);
        }
        if (prefab == null && !string.IsNullOrEmpty(PrefabName))
        {
            CoreBase.LogWarning("Prefab not found: {0}", PrefabName);
        }
        Instance = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
        Instance.name = GetType().Name;
        Instance.transform.parent = parentNode;
        Instance.transform.localScale = Vector3.one;
        Instance.SetActive(_visible);
        UIWidget = Instance.GetComponent<UIWidget>() ?? Instance.AddComponent<UIWidget>();
        foreach (UIWidget widget in Instance.GetComponentsInChildren<UIWidget>(true))
        {
            _nativeWidgets.Add(new UIWParameter { Widget = widget, Depth = widget.depth });
        }
        _depth = Parent != null ? Parent._depth + 1 : 0;

        IsCreated = true;
        _isCreating = true;
        try
        {
            CreateControls();
            UpdateControlsDepth();
        }
        finally
        {
            _isCreating = false;
        }
        Update();
    }

    private IEnumerable<DynamicControl> LayoutChilds()
    {
        foreach (DynamicControl child in _childs)
        {
            if (child.IsCreated && child.Visible && !child.ExcludeFromLayout)
            {
                yield return child;
            }
        }
    }

    /// <summary>
    /// A column (or row) from the top (or left) edge: fixed sizes first, the space left is shared
    /// by the children that fill; the other axis is the child's size or, for 0, this control's.
    /// </summary>
    private void UpdateLinearLayout(bool vertical)
    {
        if (UIWidget == null)
        {
            return;
        }
        int width = UIWidget.width;
        int height = UIWidget.height;
        List<DynamicControl> childs = new List<DynamicControl>(LayoutChilds());
        List<Point> sizes = new List<Point>();
        int used = 0;
        int filling = 0;
        foreach (DynamicControl child in childs)
        {
            Point size = new Point(child.PreferableSize);
            sizes.Add(size);
            int along = vertical ? size.Y : size.X;
            used += along;
            filling += along == 0 ? 1 : 0;
        }
        int free = Math.Max(0, (vertical ? height : width) - used);
        int share = filling > 0 ? free / filling : 0;
        int offset = filling > 0 ? 0 : (int)(free * LayoutAlignment);
        for (int i = 0; i < childs.Count; i++)
        {
            int w = sizes[i].X == 0 ? (vertical ? width : share) : sizes[i].X;
            int h = sizes[i].Y == 0 ? (vertical ? share : height) : sizes[i].Y;
            childs[i].SetRect(w, h);
            if (childs[i].Instance != null)
            {
                childs[i].Instance.transform.localPosition = vertical
                    ? new Vector3(0f, height / 2f - offset - h / 2f)
                    : new Vector3(-width / 2f + offset + w / 2f, 0f);
            }
            offset += vertical ? h : w;
        }
    }

    private void LoadTexture(Property<Texture2D> target, string path, bool local)
    {
        if (target == null)
        {
            return;
        }
        string previous;
        if (_loadedTextures.TryGetValue(target, out previous))
        {
            _loadedTextures.Remove(target);
            Bundles.Textures.UnloadAsset(previous);
        }
        if (string.IsNullOrEmpty(path))
        {
            target.SetValue(null);
            return;
        }
        if (!local)
        {
            _loadedTextures[target] = path;
        }
        Bundles.Textures.Load(new LoadWaiter<Texture2D> { Callback = target.SetValue }, path, local);
    }
}
