using EZData;

/// <summary>
/// Окно, которое всплывает когда мы применяем скин, а текущий скин - тоже скин        \n
///\n
/// Передача данных:                    \n
///\n
/// + DictionaryInfo.Item item  - [data]    \n
///\n
/// + Action()  - [data]                \n
///     действие, которое выполняется после YesClick        \n
/// </summary>
public class HasAlreadyActivatedCitySkinDialog : CompactDialog
{
  private System.Action _yesClicked = null;
  private HasAlreadyActivatedCitySkinControl _content = null;
  private DialogCaptionControl _caption = null;

  public HasAlreadyActivatedCitySkinDialog() : base("EmptyDialogWithShading") {}

  protected override void CreateControls()
  {
    base.CreateControls();

    // Both values come from the panel data; "yesClicked" may be null, in which case Yes runs only
    // the content's own handling.
    var item = Data.Get<DictionaryInfo.Item>("item");
    _yesClicked = Data.Get<System.Action>("yesClicked");

    _caption = new DialogCaptionControl(Language.Message.Attention, maxWidth: 570);

    AddCompactControl(AddChild(_caption));
    DynamicControl bg = AddChild(new ModalBackground());
    AddCompactControl(bg.AddChild(new VBorderSpacingControl(3)));
    _content = bg.AddChild<HasAlreadyActivatedCitySkinControl>();
    AddCompactControl(_content);
    // The content is registered as its own variable so close handling can reach it later.
    AddCompactControl(bg.AddChild(new VBottomBorderSpacingControl(15)));

    _caption.CloseClicked += CaptionCloseClickedHandler;
    if (_yesClicked != null)
      _content.YesClicked += _yesClicked;
  }

  /// <summary>
  /// Closing via the caption counts as "No". The Yes action is unsubscribed afterwards so it cannot
  /// fire after the dialog was dismissed.
  /// </summary>
  private void CaptionCloseClickedHandler()
  {
    // Detaches itself first so a repeated close does not run this twice.
    _caption.CloseClicked -= CaptionCloseClickedHandler;
    if(_content != null)
      _content.NoClick();
    if (_content != null && _yesClicked != null)
      _content.YesClicked -= _yesClicked;
  }
}
