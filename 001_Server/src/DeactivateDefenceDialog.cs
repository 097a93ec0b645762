/// <summary>
/// Shows a defence deactivation alert with a caption, an optional warning and
/// DeactivateDefenceElements content. Closing from the caption runs the content's default action.
/// When a "parentControl" is supplied, the dialog goes back as soon as that parent is cleaned.
/// </summary>
public class DeactivateDefenceDialog : DynamicDialog
{
  protected DeactivateDefenceDialog(string prefab, Point p) : base(prefab, p)
  {}

	public DeactivateDefenceDialog () : this("EmptyDialogWithShading", new Point(565, 660))
	{}

  DeactivateDefenceElements _content = null;

	/// <summary>
	/// Data:<br/>
	/// string caption	(Объязательно) Надпись в заголовке<br/>
	/// string	warning	(Не обязательно) Предупреждение о том что действие уменьшит значения защиты<br/>
	/// </summary>
	protected override void CreateControls()
	{
		base.CreateControls();

		var chCaption = new DialogCaptionControl(maxWidth: 570);
		chCaption.Text = Data.Get<string>("caption");
		chCaption.CloseButtonVisible = false;
		chCaption.CloseClicked += CaptionCloseClickedHandler;
		AddChild(chCaption);

		DynamicControl bg = AddChild(new AlertBackgroundControl());

		bg.AddChild(new VBorderSpacingControl(11));

    string warning = Data.Get<string>("warning");
		if(!string.IsNullOrEmpty(warning))
			bg.AddChild(new WarningControl() {WarningCaption = warning});

    _content = bg.AddChild<DeactivateDefenceElements>();

    bg.AddChild(new VBottomBorderSpacingControl(12));

    var parentControl = Data.Get<DynamicControl>("parentControl");
    if (parentControl != null)
    {
      parentControl.Cleaned += ParentControlCleanedHandler;
    }
	}

  public override void Clean()
  {
    // The parent is read again from the data so the handler attached in CreateControls is detached
    // before base cleanup.
    var parentControl = Data.Get<DynamicControl>("parentControl");
    if (parentControl != null)
    {
      parentControl.Cleaned -= ParentControlCleanedHandler;
    }

    base.Clean();
  }

	private void CaptionCloseClickedHandler()
	{
    // The close handler is attached before _content is created, so the null check covers a close
    // that arrives earlier.
    if (_content != null) 
      _content.DefaultClick();

	}

  private void ParentControlCleanedHandler()
  {
    PanelManager.Back();
  }

}
