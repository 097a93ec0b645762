/*
 * Toolbar for an alliance wall, with write, select-all, cancel and delete actions exposed as
 * bindable properties and events. BlockState is 1 after creation, Cancel and ResetSelection, and 2
 * after UpdateState. CheckedCount is never set here, so the owner must keep it current before
 * calling UpdateState or pressing delete. Button clicks raise events for the owner to handle.
 * Delete goes through a confirmation dialog first. CreateControls decides whether the user may
 * write by comparing the user's kingdom with the alliance leader's kingdom.
 */
using Data;

using EZData;

using static Language;

public class AllianceWallInteractiveBlockControl : DynamicControl
{
  /// <summary>
  /// Used only in CreateControls, to find the leader's kingdom.
  /// </summary>
  private readonly AllianceData _allianceData;

  private readonly Property<int> _privateBlockStateProperty = new Property<int>();
  private readonly Property<bool> _privateIsAllCheckedProperty = new Property<bool>();
  private readonly Property<int> _privateCheckedCountProperty = new Property<int>();
  private readonly Property<string> _privateWriteMessageButtonTitleProperty = new Property<string>();
  private readonly Property<bool> _privateCanWriteMessageProperty = new Property<bool>();
  private readonly Property<string> _privateRemoveButtonTextProperty = new Property<string>();
  private readonly Property<string> _privateCancelButtonTextProperty = new Property<string>();
  private readonly Property<bool> _privateRemoveButtonIsEnableProperty = new Property<bool>();

  public AllianceWallInteractiveBlockControl(AllianceData allianceData)
    : base("AlliancePanel/AllianceWallInteractiveBlockControl")
  {
    _allianceData = allianceData;
  }

  /// <summary>
  /// The click methods check each event for null, so having no subscribers is allowed.
  /// </summary>
  public event EmptyHandler WriteMessage;
  public event EmptyHandler Remove;
  public event EmptyHandler Uncheck;
  public event EmptyHandler CheckAll;

  public Property<int> BlockStateProperty
  {
    get
    {
      return _privateBlockStateProperty;
    }
  }

  /// <summary>
  /// 1 after creation, Cancel or ResetSelection, 2 after UpdateState; the bound layout decides what
  /// each value shows.
  /// </summary>
  public int BlockState
  {
    get
    {
      return BlockStateProperty.GetValue();
    }
    set
    {
      BlockStateProperty.SetValue(value);
    }
  }

  public Property<string> WriteMessageButtonTitleProperty
  {
    get
    {
      return _privateWriteMessageButtonTitleProperty;
    }
  }

  public string WriteMessageButtonTitle
  {
    get
    {
      return WriteMessageButtonTitleProperty.GetValue();
    }
    set
    {
      WriteMessageButtonTitleProperty.SetValue(value);
    }
  }

  public Property<int> CheckedCountProperty
  {
    get
    {
      return _privateCheckedCountProperty;
    }
  }

  public int CheckedCount
  {
    get
    {
      return CheckedCountProperty.GetValue();
    }
    set
    {
      CheckedCountProperty.SetValue(value);
    }
  }

  public Property<bool> IsAllCheckedProperty
  {
    get
    {
      return _privateIsAllCheckedProperty;
    }
  }

  public bool IsAllChecked
  {
    get
    {
      return IsAllCheckedProperty.GetValue();
    }
    set
    {
      IsAllCheckedProperty.SetValue(value);
    }
  }

  public Property<string> RemoveButtonTextProperty
  {
    get
    {
      return _privateRemoveButtonTextProperty;
    }
  }

  public string RemoveButtonText
  {
    get
    {
      return RemoveButtonTextProperty.GetValue();
    }
    set
    {
      RemoveButtonTextProperty.SetValue(value);
    }
  }

  public Property<string> CancelButtonTextProperty
  {
    get
    {
      return _privateCancelButtonTextProperty;
    }
  }

  public string CancelButtonText
  {
    get
    {
      return CancelButtonTextProperty.GetValue();
    }
    set
    {
      CancelButtonTextProperty.SetValue(value);
    }
  }

  public Property<bool> RemoveButtonIsEnableProperty
  {
    get
    {
      return _privateRemoveButtonIsEnableProperty;
    }
  }

  public bool RemoveButtonIsEnable
  {
    get
    {
      return RemoveButtonIsEnableProperty.GetValue();
    }
    set
    {
      RemoveButtonIsEnableProperty.SetValue(value);
    }
  }

  public Property<bool> CanWriteMessageProperty
  {
    get
    {
      return _privateCanWriteMessageProperty;
    }
  }

  public bool CanWriteMessage
  {
    get
    {
      return CanWriteMessageProperty.GetValue();
    }
    set
    {
      CanWriteMessageProperty.SetValue(value);
    }
  }

  public void CheckAllClick()
  {
    if (CheckAll != null)
      CheckAll();
  }

  public void CancelButtonClick()
  {
    if (Uncheck != null)
      Uncheck();

    // Uncheck is raised before the state returns to 1; RemoveButtonIsEnable is left as it was.
    BlockState = 1;
  }

  public void WriteMessageButtonClick()
  {
    if (WriteMessage != null)
      WriteMessage();
  }

  public void RemoveButtonClick()
  {
    // With nothing checked the click does nothing, and no dialog opens.
    if (CheckedCount == 0)
    {
      return;
    }

    // On confirm the dialog is closed, the selection is reset and then Remove is raised; on
    // decline the dialog is only closed.
    PanelManager.OpenAlertDialog(Message.Attention, Message.YouSureYouWantToDeleteSelectedMessages,
      () =>
      {
        PanelManager.Back();
        ResetSelection();
        if (Remove != null)
        {
          Remove();
        }
      },
      Common.Yes, () => PanelManager.Back(), Common.Noo);
  }

  public void UpdateState()
  {
    // The remove button is enabled only while at least one message is checked.
    RemoveButtonIsEnable = (CheckedCount > 0);

    BlockState = 2;
  }

  public void ResetSelection()
  {
    RemoveButtonIsEnable = (CheckedCount > 0);

    BlockState = 1;
  }

  protected override void CreateControls()
  {
    base.CreateControls();

    WriteMessageButtonTitle = Common.WriteMessage;
    RemoveButtonText = Common.Delete;
    CancelButtonText = Common.Cancel;

    // Every branch below overwrites this value.
    CanWriteMessage = true;

    // The leader's kingdom is the Z of the leader's phantom city if there is one, otherwise the
    // leader's Location.KingdomId.
    var allianceKingdomId = _allianceData.Leader.CityPhantom != null
      ? _allianceData.Leader.CityPhantom.Point.Z
      : _allianceData.Leader.Location.KingdomId;

    // With a phantom city, writing needs an alliance with a nonzero Id and a phantom Z equal to
    // the alliance kingdom; Z 5, kingdom 5 and alliance Id 12 allow it, and alliance Id 0 does
    // not. Without a phantom city, only the current city's kingdom is compared.
    if (CoreBase.Game.User.CurrentCity.CityPhantom != null)
    {
      if (CoreBase.Game.User.Alliance != null && CoreBase.Game.User.Alliance.Id != 0)
      {
        CanWriteMessage = CoreBase.Game.User.CurrentCity.CityPhantom.Point.Z == allianceKingdomId;
      }
      else
      {
        CanWriteMessage = false;
      }
    }
    else
    {
      CanWriteMessage = allianceKingdomId == CoreBase.Game.User.CurrentCity.KingdomId;
    }

    BlockState = 1;
  }
}
