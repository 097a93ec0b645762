/// <summary>
/// Where a row of children sits across its width.
/// </summary>
public enum HorizontalAnchor
{
    Left,
    Center,
    Right,
}

/// <summary>
/// Where a column of children sits across its height.
/// </summary>
public enum VerticalAnchor
{
    Top,
    Center,
    Bottom,
}

/// <summary>
/// A row of children, placed from the anchored side; as wide as the row fills and as high as
/// its highest child.
/// </summary>
public class HorizontalLayout : DynamicControl
{
    private readonly HorizontalAnchor _anchor;

    public HorizontalLayout(HorizontalAnchor anchor) : base(DynamicPanelsConstants.EmptyControlPrefab)
    {
        _anchor = anchor;
        _layoutType = LayoutType.Horizontal;
        IsFlexibleWidth = true;
    }

    protected override float LayoutAlignment
    {
        get { return _anchor == HorizontalAnchor.Left ? 0f : _anchor == HorizontalAnchor.Center ? 0.5f : 1f; }
    }
}

/// <summary>
/// A column of children, placed from the anchored side; as high as the column fills and as wide
/// as its widest child.
/// </summary>
public class VerticalLayout : DynamicControl
{
    private readonly VerticalAnchor _anchor;

    public VerticalLayout(VerticalAnchor anchor) : base(DynamicPanelsConstants.EmptyControlPrefab)
    {
        _anchor = anchor;
        IsFlexibleHeight = true;
    }

    protected override float LayoutAlignment
    {
        get { return _anchor == VerticalAnchor.Top ? 0f : _anchor == VerticalAnchor.Center ? 0.5f : 1f; }
    }
}
