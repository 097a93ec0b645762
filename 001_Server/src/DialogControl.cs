/// <summary>
/// Base for dialog parts that is flexible in width by default; setting Visible to a new value asks
/// the parent panel, if there is one, to update its layout.
/// </summary>
public class DialogControl : DynamicControl
{
    protected DialogControl(string prefabName = null) : base(prefabName)
    {
        IsFlexibleWidth = true;
    }

    public override bool Visible
    {
        set
        {
            if (base.Visible == value)
            {
                return;
            }

            base.Visible = value;
            DynamicPanel panel = ParentPanel;
            if (panel != null)
            {
                panel.Update();
            }
        }
    }
}
