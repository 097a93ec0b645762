using UnityEngine;

/// <summary>
/// A control that PanelManager opens on its own: it holds the data it was opened with, fills the
/// panel rect unless it asks for a size, and lives under PanelManager.PanelsRoot.
/// </summary>
public class DynamicPanel : DynamicControl
{
    protected PanelData _data;

    private UIPanel _uiPanel;

    public DynamicPanel(string prefabName) : base(prefabName)
    {
        AllowUpdate = true;
    }

    public override PanelData Data
    {
        get { return _data; }
    }

    /// <summary>
    /// The NGUI panel on the prefab's root.
    /// </summary>
    public UIPanel UIPanel
    {
        get
        {
            if (_uiPanel == null && Instance != null)
            {
                _uiPanel = Instance.GetComponent<UIPanel>() ?? Instance.AddComponent<UIPanel>();
            }
            return _uiPanel;
        }
    }

    /// <summary>
    /// A topmost panel stays above panels opened later and cannot be left with Back.
    /// </summary>
    public bool Topmost { get; set; }

    /// <summary>
    /// While false, no control of the panel lays itself out.
    /// </summary>
    public bool AllowUpdate { get; set; }

    /// <summary>
    /// A panel fills the panel rect (0 = fill) unless a subclass asks for a size.
    /// </summary>
    public override Point PreferableSize
    {
        get { return new Point(); }
    }

    /// <summary>
    /// Places the panel again by its preferred size within the panel rect.
    /// </summary>
    public void UpdatePosition()
    {
        Point size = PanelSize();
        SetPositionAndRect(0, 0, size.X, size.Y, false);
    }

    public override void SetPositionAndRect(int x, int y, int w = -1, int h = -1, bool update = true)
    {
        if (Instance == null)
        {
            return;
        }
        Instance.transform.parent = PanelManager.Instance.PanelsRoot;
        base.SetPositionAndRect(x, y, w, h, update);
    }

    public override void Clean()
    {
        base.Clean();
        _uiPanel = null;
    }

    /// <summary>
    /// Called by PanelManager each time the panel becomes the active one.
    /// </summary>
    protected internal virtual void Activated()
    {
    }

    /// <summary>
    /// The root widget takes the panel's size before the children are laid out in it.
    /// </summary>
    protected override void UpdateControls()
    {
        Point size = PanelSize();
        if (UIWidget != null && (UIWidget.width != size.X || UIWidget.height != size.Y))
        {
            UIWidget.width = size.X;
            UIWidget.height = size.Y;
            RectChanged();
        }
        base.UpdateControls();
    }

    /// <summary>
    /// Builds (or shows again) the panel with the given data and places it.
    /// </summary>
    internal void Open(PanelData data)
    {
        _data = data ?? new PanelData();
        if (IsCreated)
        {
            Visible = true;
            Update();
        }
        else
        {
            Attach(PanelManager.Instance.PanelsRoot);
        }
        UpdatePosition();
    }

    private Point PanelSize()
    {
        Point size = PreferableSize;
        Rect rect = PanelManager.Instance.PanelRect;
        return new Point(size.X > 0 ? size.X : (int)rect.width, size.Y > 0 ? size.Y : (int)rect.height);
    }
}
