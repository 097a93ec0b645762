/// <summary>
/// A full-width background that stacks its children in a column and is as high as they are, plus
/// the height of its bottom border.
/// </summary>
public class BackgroundControl : DynamicControl
{
    private readonly int _bottomBorder;

    public BackgroundControl(int bottomBorder = 0) : this("Common/Background", bottomBorder)
    {
    }

    protected BackgroundControl(string prefabName, int bottomBorder = 0) : base(prefabName)
    {
        _bottomBorder = bottomBorder;
        IsFlexibleWidth = true;
    }

    public override Point PreferableSize
    {
        get
        {
            Point size = base.PreferableSize;
            if (size.Y > 0)
            {
                size.Y += _bottomBorder;
            }
            return size;
        }
    }
}

/// <summary>
/// The background of a dialog's body.
/// </summary>
public class ModalBackground : BackgroundControl
{
    public ModalBackground() : base("Common/ModalBackground")
    {
    }
}

/// <summary>
/// The background of an alert's body.
/// </summary>
public class AlertBackgroundControl : BackgroundControl
{
    public AlertBackgroundControl() : base("Common/AlertBackground")
    {
    }
}
