/// <summary>
/// A full-screen panel with a caption strip (PanelCaptionControl) at the top; subclasses add their
/// content below it in CreateControls.
/// </summary>
public class CaptionPanel : DynamicPanel
{
    private PanelCaptionControl _captionControl;
    private string _caption;

    public CaptionPanel() : base("EmptyPanel")
    {
    }

    public string Caption
    {
        get { return _caption; }
        set
        {
            _caption = value;
            if (_captionControl != null)
            {
                _captionControl.Text = value;
            }
        }
    }

    /// <summary>
    /// When set, closing the panel only hides it; the next opening of its type shows it again.
    /// </summary>
    public bool DontCleanPanel { get; set; }

    protected PanelCaptionControl CaptionControl
    {
        get { return _captionControl; }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        _captionControl = new PanelCaptionControl { Text = _caption };
        AddChild(_captionControl);
    }

    public override void Clean()
    {
        base.Clean();
        _captionControl = null;
    }

    /// <summary>
    /// Called each time the panel becomes the active one, so it can refresh from its data.
    /// </summary>
    protected virtual void Reset()
    {
    }

    protected internal override void Activated()
    {
        Reset();
    }
}
