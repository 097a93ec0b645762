/*
 * Renders one alliance wall message with avatar, author, local date and text. CreateControls works
 * out whether the user is a moderator, meaning a leader or vice leader of this same alliance, and
 * whether the user wrote the message. Those two flags enable the checkbox and the delete button
 * and set the layout through SetWidgetsPositionAndSize. Checkbox and delete clicks are raised as
 * Clicked and RemoveClicked with the message Key. The info button requests the author's statistics
 * and opens EnemyPlayerPanel on a one-shot reply. PreferableSize measures the rendered text height
 * and passes it to the size controller.
 */
using Data;

using EZData;

using UnityEngine;

using static Language;

public class AllianceWallMessageControl : ControlWithAvatar
{
  private readonly Property<string> _privateMessageAuthorProperty = new Property<string>();
  private readonly Property<string> _privateMessageProperty = new Property<string>();
  private readonly Property<bool> _privateCheckboxEnableProperty = new Property<bool>();
  private readonly Property<bool> _privateRemoveButtonEnableProperty = new Property<bool>();
  private readonly Property<Vector3> _privateIconBlockPositionProperty = new Property<Vector3>();
  private readonly Property<string> _privateMessageDateProperty = new Property<string>();
  private readonly Property<int> _privateMessageWidthProperty = new Property<int>();
  private readonly Property<Vector3> _privateMessagePositionProperty = new Property<Vector3>();
  private readonly Property<bool> _privateCheckedProperty = new Property<bool>();
  private readonly Property<bool> _privateClickEffectEnableProperty = new Property<bool>();

  /// <summary>
  /// Compared with the user's alliance Id; moderator rights apply only on the user's own alliance
  /// wall.
  /// </summary>
  private readonly int _allianceId;

  private readonly AllianceWallMessageData _messageData;

  /// <summary>
  /// Last measured text height, refreshed on every PreferableSize read.
  /// </summary>
  private int _messageHeight;

  public AllianceWallMessageControl(int allianceId, AllianceWallMessageData messageData)
    : base("AlliancePanel/AllianceWallMessageControl")
  {
    _allianceId = allianceId;
    _messageData = messageData;
  }

  public event Parameter2Handler<bool, string> Clicked;
  public event ParameterHandler<string> RemoveClicked;

  public Property<string> MessageAuthorProperty
  {
    get
    {
      return _privateMessageAuthorProperty;
    }
  }

  public string MessageAuthor
  {
    get
    {
      return MessageAuthorProperty.GetValue();
    }
    set
    {
      MessageAuthorProperty.SetValue(value);
    }
  }

  public Property<string> MessageProperty
  {
    get
    {
      return _privateMessageProperty;
    }
  }

  public string Message
  {
    get
    {
      return MessageProperty.GetValue();
    }
    set
    {
      MessageProperty.SetValue(value);
    }
  }

  public Property<bool> CheckboxEnableProperty
  {
    get
    {
      return _privateCheckboxEnableProperty;
    }
  }

  public bool CheckboxEnable
  {
    get
    {
      return CheckboxEnableProperty.GetValue();
    }
    set
    {
      CheckboxEnableProperty.SetValue(value);
    }
  }

  public Property<bool> RemoveButtonEnableProperty
  {
    get
    {
      return _privateRemoveButtonEnableProperty;
    }
  }

  public bool RemoveButtonEnable
  {
    get
    {
      return RemoveButtonEnableProperty.GetValue();
    }
    set
    {
      RemoveButtonEnableProperty.SetValue(value);
    }
  }

  public Property<Vector3> IconBlockPositionProperty
  {
    get
    {
      return _privateIconBlockPositionProperty;
    }
  }

  public Vector3 IconBlockPosition
  {
    get
    {
      return IconBlockPositionProperty.GetValue();
    }
    set
    {
      IconBlockPositionProperty.SetValue(value);
    }
  }

  public Property<string> MessageDateProperty
  {
    get
    {
      return _privateMessageDateProperty;
    }
  }

  public string MessageDate
  {
    get
    {
      return MessageDateProperty.GetValue();
    }
    set
    {
      MessageDateProperty.SetValue(value);
    }
  }

  public Property<int> MessageWidthProperty
  {
    get
    {
      return _privateMessageWidthProperty;
    }
  }

  public int MessageWidth
  {
    get
    {
      return MessageWidthProperty.GetValue();
    }
    set
    {
      MessageWidthProperty.SetValue(value);
    }
  }

  public Property<Vector3> MessagePositionProperty
  {
    get
    {
      return _privateMessagePositionProperty;
    }
  }

  public Vector3 MessagePosition
  {
    get
    {
      return MessagePositionProperty.GetValue();
    }
    set
    {
      MessagePositionProperty.SetValue(value);
    }
  }

  public Property<bool> CheckedProperty
  {
    get
    {
      return _privateCheckedProperty;
    }
  }

  public bool Checked
  {
    get
    {
      return CheckedProperty.GetValue();
    }
    set
    {
      CheckedProperty.SetValue(value);
    }
  }

  public Property<bool> ClickEffectEnableProperty
  {
    get
    {
      return _privateClickEffectEnableProperty;
    }
  }

  public bool ClickEffectEnable
  {
    get
    {
      return ClickEffectEnableProperty.GetValue();
    }
    set
    {
      ClickEffectEnableProperty.SetValue(value);
    }
  }

  public void RemoveButtonClick()
  {
    // Confirming closes the dialog and then raises RemoveClicked with the message Key; cancelling
    // only closes it.
    PanelManager.OpenAlertDialog(Language.Message.Attention, Language.Message.YouSureYouWantToDeleteMessage,
      () =>
      {
        PanelManager.Back();
        if (RemoveClicked != null)
        {
          RemoveClicked(_messageData.Key);
        }
      },
      Common.Delete, () => PanelManager.Back(), Common.Cancel, true);
  }

  public void CheckboxClick()
  {
    // Checked is toggled before the event, so subscribers receive the new state.
    Checked = !Checked;

    if (Clicked != null)
    {
      Clicked(Checked, _messageData.Key);
    }
  }

  public void InfoBtnClick()
  {
    if (_messageData != null && _messageData.User != null)
    {
      // Removing before adding keeps a single subscription even if the button is pressed
      // repeatedly.
      CoreBase.Game.EnemyManager.StatisticReceived -= UserStatisticReceivedHandler;
      CoreBase.Game.EnemyManager.StatisticReceived += UserStatisticReceivedHandler;
      CoreBase.Game.EnemyManager.RequestStatistic(_messageData.User.Id);
    }
  }

  public void OnPressStart()
  {
    // The click effect is on between press start and press end.
    ClickEffectEnable = true;
  }

  public void OnPressEnd()
  {
    ClickEffectEnable = false;
  }

  public override Point PreferableSize
  {
    get
    {
      // Measures the child at "bg/Message" through NGUI; the height is truncated to int, so 57.8
      // becomes 57.
      var messageText = Instance.transform.Find("bg/Message");

      var bounds = NGUIMath.CalculateRelativeWidgetBounds(messageText);

      _messageHeight = (int)bounds.size.y;

      // Set before base.PreferableSize, so the base size uses the current text height.
      _preferableSizeController.SetParameter("messageHeight", _messageHeight);

      return base.PreferableSize;
    }
  }

  public override void Clean()
  {
    base.Clean();

    // Detaches the statistics handler in case a request is still pending when the row is cleaned.
    CoreBase.Game.EnemyManager.StatisticReceived -= UserStatisticReceivedHandler;
  }

  protected override void CreateControls()
  {
    base.CreateControls();

    Checked = false;

    var role = CoreBase.Game.User.AllianceRole;
    var moderator = role == AllianceMemberRoleType.Leader || role == AllianceMemberRoleType.ViceLeader;

    var user = CoreBase.Game.User.Id == _messageData.User.Id;

    // A role counts only for the user's own alliance; without an alliance, or on another
    // alliance's wall, the checkbox is off.
    if (CoreBase.Game.User.Alliance == null || CoreBase.Game.User.Alliance.Id != _allianceId)
    {
      moderator = false;
    }

    CheckboxEnable = moderator;
    RemoveButtonEnable = user;

    SetWidgetsPositionAndSize(moderator, user);

    // The date is converted to local time and formatted with the default ToString.
    MessageDate = _messageData.Date.ToLocalTime().ToString();
    MessageAuthor = DataHelper.GetUserName(_messageData.User);
    Message = _messageData.Message;

    InitAvatar(_messageData.User.Photo);
  }

  protected virtual void SetWidgetsPositionAndSize(bool checkboxEnable, bool removeButtonEnable)
  {
    // Width trace: moderator and author gives 510; moderator only gives 560; author only gives
    // 560; neither gives 610.
    MessageWidth = 510;

    if (checkboxEnable)
    {
      IconBlockPosition = new Vector3(68, -9, 0);
      MessageWidth = 510;
      MessagePosition = new Vector3(146 + 0, -38, 0);
    }
    else
    {
      // Without the checkbox, the icon moves from x 68 to 10 and the text moves from x 146 to 88.
      IconBlockPosition = new Vector3(10, -9, 0);
      MessageWidth += 50;
      MessagePosition = new Vector3(88, -38, 0);
    }

    if (!removeButtonEnable)
    {
      // Without the delete button, the text takes its 50 units of space.
      MessageWidth += 50;
    }
  }

  private void UserStatisticReceivedHandler(UserStatistic user)
  {
    // One-shot: only the reply to this request opens the panel.
    CoreBase.Game.EnemyManager.StatisticReceived -= UserStatisticReceivedHandler;

    var panelData = new PanelData();

    panelData.Set("user", user);

    PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<EnemyPlayerPanel>(), panelData);
  }
}
