/*
 * Shows a connection error dialog that stays topmost and cannot be closed from its caption. The
 * dialog reads the "caption" and "buttonAction" data keys. Its ConnectionErrorContent reads
 * "text", "errorCode", "additionalMessage" and "buttonText" in UpdateControls to fill its bound
 * labels. Restart runs the supplied action or starts the game again through
 * CoreBase.Instance.BeginGame, and Support opens a help page chosen by the current language. The
 * static IsExist flag is set once controls are built and cleared in Clean, so other code can tell
 * whether this dialog is up.
 */
using EZData;

using UnityEngine;

public class ConnectionErrorDialog : DynamicDialog
{
  /// <summary>
  /// Static, so it is shared by all instances: it turns true at the end of CreateControls and false
  /// in Clean.
  /// </summary>
  public static bool IsExist { get; private set; }

  static EmptyHandler _onSupportClick;
  static EmptyHandler _onRestartClick;

  public ConnectionErrorDialog() : base("EmptyDialogWithShading", new Point(570, 560))
  {
    Topmost = true;
  }

  protected override void CreateControls()
  {
    base.CreateControls();
    Topmost = true;

    var caption = new DialogCaptionControl(Data.Get<string>("caption"), maxWidth: 570);
    caption.CloseClicked += () => { }; // blocking close caption button
    AddChild(caption);
    // The close button is hidden as well as given an empty handler, so the caption offers no way
    // out of the dialog.
    caption.CloseButtonVisible = false;
    DynamicControl bg = AddChild(new AlertBackgroundControl());
    ConnectionErrorContent content = bg.AddChild<ConnectionErrorContent>();
    bg.AddChild(new VBottomBorderSpacingControl(12));

    // A "buttonAction" in the dialog data replaces the default restart. Only when it is absent
    // does the game begin again through CoreBase.Instance.
    content.RestartClicked += () =>
    {
      var action = Data.Get<System.Action>("buttonAction");
      if (action != null) action();
      else CoreBase.Instance.BeginGame();
    };
    content.SupportClicked += () =>
    {
      // Only the "ru" language gets the Russian help page; every other language gets the English
      // one.
      if (LanguageInitializer.currentLang == "ru")
      {
        Application.OpenURL(HelpBlock.QuestionUrlRu);
      }
      else
      {
        Application.OpenURL(HelpBlock.QuestionUrlEn);
      }
    };

    IsExist = true;
  }

  public override void Clean()
  {
    base.Clean();
    IsExist = false;
  }
}

/// <summary>
/// Bound content of the error dialog. The prefab's buttons call SupportClick and RestartClick,
/// which re-raise them as events for the owning dialog.
/// </summary>
public class ConnectionErrorContent : DynamicControl
{
  private readonly Property<string> _privateSupportCaptionProperty = new Property<string>();
  private readonly Property<string> _privateRestartCaptionProperty = new Property<string>();
  private readonly Property<string> _privateErrorCodeTextProperty = new Property<string>();
  private readonly Property<string> _privateErrorMessageTextProperty = new Property<string>();
  private readonly Property<string> _privateErrorDescriptionTextProperty = new Property<string>();
  private readonly Property<bool> _privateErrorCodeVisibleProperty = new Property<bool>();
  private readonly Property<bool> _privateErrorMessageVisibleProperty = new Property<bool>();
  private readonly Property<Vector3> _privatePositionCodeProperty = new Property<Vector3>();

  public ConnectionErrorContent()
    : base("ErrorDialog/ConnectionErrorControl") {}

  public event EmptyHandler SupportClicked;
  public event EmptyHandler RestartClicked;

  public Property<string> SupportCaptionProperty
  {
    get { return _privateSupportCaptionProperty; }
  }

  public string SupportCaption
  {
    get { return SupportCaptionProperty.GetValue(); }
    set { SupportCaptionProperty.SetValue(value); }
  }

  public Property<string> RestartCaptionProperty
  {
    get { return _privateRestartCaptionProperty; }
  }

  public string RestartCaption
  {
    get { return RestartCaptionProperty.GetValue(); }
    set { RestartCaptionProperty.SetValue(value); }
  }

  public Property<string> ErrorCodeTextProperty
  {
    get { return _privateErrorCodeTextProperty; }
  }

  public string ErrorCodeText
  {
    get { return ErrorCodeTextProperty.GetValue(); }
    set { ErrorCodeTextProperty.SetValue(value); }
  }

  public Property<string> ErrorCodeMessageProperty
  {
    get { return _privateErrorMessageTextProperty; }
  }

  public string ErrorMessageText
  {
    get { return ErrorCodeMessageProperty.GetValue(); }
    set { ErrorCodeMessageProperty.SetValue(value); }
  }

  public Property<string> ErrorDescriptionTextProperty
  {
    get { return _privateErrorDescriptionTextProperty; }
  }

  public string ErrorDescriptionText
  {
    get { return ErrorDescriptionTextProperty.GetValue(); }
    set { ErrorDescriptionTextProperty.SetValue(value); }
  }

  public Property<bool> ErrorCodeVisibleProperty
  {
    get { return _privateErrorCodeVisibleProperty; }
  }

  public bool ErrorCodeVisible
  {
    get { return ErrorCodeVisibleProperty.GetValue(); }
    set { ErrorCodeVisibleProperty.SetValue(value); }
  }

  public Property<bool> ErrorMessageVisibleProperty
  {
    get { return _privateErrorMessageVisibleProperty; }
  }

  public bool ErrorMessageVisible
  {
    get { return ErrorMessageVisibleProperty.GetValue(); }
    set { ErrorMessageVisibleProperty.SetValue(value); }
  }

  public Property<Vector3> PositionCodeProperty
  {
    get { return _privatePositionCodeProperty; }
  }

  public Vector3 PositionCode
  {
    get { return PositionCodeProperty.GetValue(); }
    set { PositionCodeProperty.SetValue(value); }
  }

  public virtual void SupportClick()
  {
    // The null check means a click with no subscriber does nothing.
    if (SupportClicked != null) SupportClicked();
  }

  public virtual void RestartClick()
  {
    if (RestartClicked != null) RestartClicked();
  }

  /// <summary>
  /// Rebuilds every label from the dialog data on each update, so changed data is reflected on the
  /// next refresh.
  /// </summary>
  protected override void UpdateControls()
  {
    base.UpdateControls();

    ErrorDescriptionText = Data.Get<string>("text");

    string additionalCode = Data.Get<string>("errorCode");
    // The error code line is shown only when an "errorCode" is given.
    ErrorCodeVisible = !string.IsNullOrEmpty(additionalCode);

    string additionalText = Data.Get<string>("additionalMessage");
    // Newlines in the extra message become spaces.
    additionalText = additionalText.Replace('\n', ' ');
    ErrorMessageVisible = !string.IsNullOrEmpty(additionalText);
    // The code label sits at y -47 below a shown message, or moves up to -75 when there is no
    // message.
    PositionCode = ErrorMessageVisible ? new Vector3(0f, -47f, 0f) : new Vector3(0f, -75f, 0f);

    // When Language.Message is null, the texts come from LanguageDefaults and the code is shown
    // raw rather than through the CodeOfError format.
    if (Language.Message != null)
    {
      if (!string.IsNullOrEmpty(additionalCode))
      {
        // With no code, ErrorCodeText keeps its previous value, but ErrorCodeVisible has already
        // hidden it.
        ErrorCodeText = string.Format(Language.Message.CodeOfError, additionalCode);
      }
      SupportCaption = Language.Common.Support;
      ErrorMessageText = additionalText;
      string buttonText = Data.Get<string>("buttonText");
      // A non-empty "buttonText" in the data replaces the default Restart caption.
      RestartCaption = !string.IsNullOrEmpty(buttonText) ? buttonText : Language.Common.Restart;
    }
    else
    {
      ErrorCodeText = additionalCode;
      SupportCaption = LanguageDefaults.Common.ContactSupport;
      ErrorMessageText = additionalText;
      string buttonText = Data.Get<string>("buttonText");
      RestartCaption = !string.IsNullOrEmpty(buttonText) ? buttonText : LanguageDefaults.Common.Restart;
    }
  }
}
