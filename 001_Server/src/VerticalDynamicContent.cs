/// <summary>
/// Panel content of a fixed width that stacks its children in a column and fills the height.
/// </summary>
public class VerticalDynamicContent : DynamicControl
{
    private readonly int _width;

    public VerticalDynamicContent(string prefabName, int width) : base(prefabName)
    {
        _width = width;
        _layoutType = LayoutType.Vertical;
        IsFlexibleHeight = true;
    }

    /// <summary>
    /// A size the content sets for itself (JewelryInformationContent): an axis above 0 replaces
    /// the width given to the constructor or the filled height.
    /// </summary>
    public Point Size { get; } = new Point();

    public override Point PreferableSize
    {
        get
        {
            Point size = base.PreferableSize;
            size.X = IsFlexibleWidth ? 0 : _width;
            if (Size.X > 0)
            {
                size.X = Size.X;
            }
            if (Size.Y > 0)
            {
                size.Y = Size.Y;
            }
            return size;
        }
    }
}

/// <summary>
/// Content of a fixed size.
/// </summary>
public class FixedSizeDynamicContent : DynamicControl
{
    private readonly Point _size;

    public FixedSizeDynamicContent(string prefabName, Point size) : base(prefabName)
    {
        _size = new Point(size);
    }

    public override Point PreferableSize
    {
        get { return new Point(_size); }
    }
}
