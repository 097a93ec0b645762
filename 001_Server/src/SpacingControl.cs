/// <summary>
/// An empty control of a set size (0 = fill on that axis); its size can be changed through
/// PreferableSize, and it can hold children in a column.
/// </summary>
public class SpacingControl : DynamicControl
{
    private readonly Point _size;

    public SpacingControl(int width = 0, int height = 0, string prefabName = DynamicPanelsConstants.EmptyControlPrefab) : base(prefabName)
    {
        _size = new Point(width, height);
    }

    /// <summary>
    /// The stored size itself, so setting its X or Y resizes the control.
    /// </summary>
    public override Point PreferableSize
    {
        get { return _size; }
    }
}

/// <summary>
/// A full-width strip of the given height with the side borders of the background it sits in.
/// </summary>
public class VBorderSpacingControl : SpacingControl
{
    public VBorderSpacingControl(int height) : base(0, height, "Common/VBorderSpacing")
    {
    }
}

/// <summary>
/// A full-width strip of the given height that closes a background with its bottom border.
/// </summary>
public class VBottomBorderSpacingControl : SpacingControl
{
    public VBottomBorderSpacingControl(int height) : base(0, height, "Common/VBottomBorderSpacing")
    {
    }
}
