/*
 * Keeps a local list of one alliance's wall messages and rebuilds the scroll from it after every
 * change. CreateControls builds the bar and the scroll, subscribes to the server's WallMessages
 * and WallMessagesRemoved events, and then asks for the wall. Pushes carrying another alliance's
 * id are ignored. The checked keys live apart from the rows, so checks survive each rebuild.
 * UpdateBar derives the bar's count and all-checked flag after every change. Clean unsubscribes
 * and empties every list.
 */
using System.Collections.Generic;
using Data;

/// <summary>
/// An alliance's wall: the action bar, a box to write a message, and the messages, newest first.
/// It asks the server for the wall when shown and follows its pushes. Moderators check messages
/// (one by one or all) and delete the checked ones; an author deletes their own message.
/// </summary>
public class AllianceWallPanelContent : DynamicControl
{
    private readonly AllianceData _alliance;

    /// <summary>
    /// Holds one entry per Key, because the push handler removes any message with the same Key
    /// before adding.
    /// </summary>
    private readonly List<AllianceWallMessageData> _messages = new List<AllianceWallMessageData>();

    private readonly HashSet<string> _checked = new HashSet<string>();

    /// <summary>
    /// _rows and _rowKeys run in step: _rows[i] shows the message whose key is _rowKeys[i].
    /// </summary>
    private readonly List<AllianceWallMessageControl> _rows = new List<AllianceWallMessageControl>();

    private readonly List<string> _rowKeys = new List<string>();

    private AllianceWallInteractiveBlockControl _bar;

    private Scroll _scroll;

    private readonly EZData.Property<string> _privateMessageTextProperty = new EZData.Property<string>();

    private readonly EZData.Property<bool> _privateInputVisibleProperty = new EZData.Property<bool>();

    private readonly EZData.Property<bool> _privateIsEmptyProperty = new EZData.Property<bool>();

    public EZData.Property<string> MessageTextProperty
    {
        get
        {
            return _privateMessageTextProperty;
        }
    }

    public string MessageText
    {
        get
        {
            return MessageTextProperty.GetValue();
        }
        set
        {
            MessageTextProperty.SetValue(value);
        }
    }

    public EZData.Property<bool> InputVisibleProperty
    {
        get
        {
            return _privateInputVisibleProperty;
        }
    }

    public bool InputVisible
    {
        get
        {
            return InputVisibleProperty.GetValue();
        }
        set
        {
            InputVisibleProperty.SetValue(value);
        }
    }

    public EZData.Property<bool> IsEmptyProperty
    {
        get
        {
            return _privateIsEmptyProperty;
        }
    }

    public bool IsEmpty
    {
        get
        {
            return IsEmptyProperty.GetValue();
        }
        set
        {
            IsEmptyProperty.SetValue(value);
        }
    }

    public AllianceWallPanelContent(AllianceData alliance)
        : base("AlliancePanel/AllianceWallPanelContent")
    {
        _alliance = alliance;
    }

    /// <summary>
    /// The send button of the writing box: a message that is not blank goes on the wall.
    /// </summary>
    public void SendClick()
    {
        string text = MessageText;
        // A null, empty or whitespace-only text, a missing alliance, or a bar that forbids writing
        // sends nothing, and the typed text is kept.
        if (string.IsNullOrEmpty(text) || text.Trim().Length == 0 || _alliance == null || !_bar.CanWriteMessage)
        {
            return;
        }
        // The text is sent trimmed, so "  hi " goes as "hi". The local wall changes only through
        // WallMessagesHandler.
        CoreBase.Server.Alliance.WriteWallMessage(_alliance.Id, text.Trim());
        MessageText = string.Empty;
        InputVisible = false;
    }

    public override void Clean()
    {
        // Unsubscribes the same handlers that CreateControls subscribed, so pushes stop reaching
        // this control after it is cleaned.
        CoreBase.Server.Alliance.WallMessages -= WallMessagesHandler;
        CoreBase.Server.Alliance.WallMessagesRemoved -= WallMessagesRemovedHandler;
        _rows.Clear();
        _rowKeys.Clear();
        _checked.Clear();
        _messages.Clear();
        base.Clean();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        IsFlexibleWidth = IsFlexibleHeight = true;
        MessageText = string.Empty;
        InputVisible = false;
        _bar = (AllianceWallInteractiveBlockControl)AddChild(new AllianceWallInteractiveBlockControl(_alliance));
        // Toggles the writing box. It closes when open, and opens only when the bar allows
        // writing.
        _bar.WriteMessage += () => InputVisible = _bar.CanWriteMessage && !InputVisible;
        _bar.Remove += RemoveCheckedHandler;
        _bar.Uncheck += () => SetAllChecked(false);
        // If every checkable row is already checked, this unchecks all of them; otherwise it
        // checks every row whose checkbox is enabled.
        _bar.CheckAll += () => SetAllChecked(!_bar.IsAllChecked);
        _scroll = (Scroll)AddChild(new Scroll());
        _scroll.IsFlexibleWidth = _scroll.IsFlexibleHeight = true;
        // Runs before any reply arrives, so IsEmpty and the bar are set from the start.
        ShowMessages();
        CoreBase.Server.Alliance.WallMessages += WallMessagesHandler;
        CoreBase.Server.Alliance.WallMessagesRemoved += WallMessagesRemovedHandler;
        // Without an alliance nothing is requested, and the wall stays empty.
        if (_alliance != null)
        {
            CoreBase.Server.Alliance.GetWallMessages(_alliance.Id);
        }
    }

    private void WallMessagesHandler(int allianceId, List<AllianceWallMessageData> messages)
    {
        if (_alliance == null || allianceId != _alliance.Id)
        {
            return;
        }
        foreach (AllianceWallMessageData message in messages)
        {
            // A message whose Key is already held is replaced, so a repeated push does not
            // duplicate it.
            _messages.RemoveAll(m => m.Key == message.Key);
            _messages.Add(message);
        }
        ShowMessages();
    }

    private void WallMessagesRemovedHandler(int allianceId, List<string> keys)
    {
        if (_alliance == null || allianceId != _alliance.Id)
        {
            return;
        }
        _messages.RemoveAll(m => keys.Contains(m.Key));
        // Drops removed keys from the checked set, so the bar's count leaves out messages that are
        // gone.
        _checked.ExceptWith(keys);
        ShowMessages();
    }

    private void ShowMessages()
    {
        // Comparing y to x sorts by Date descending, which puts the newest first.
        _messages.Sort((x, y) => y.Date.CompareTo(x.Date));
        _scroll.LockUpdate();
        _scroll.CleanChilds();
        _rows.Clear();
        _rowKeys.Clear();
        foreach (AllianceWallMessageData message in _messages)
        {
            // A message without a User stays in _messages but gets no row, so it does not count
            // toward IsEmpty.
            if (message.User == null)
            {
                continue;
            }
            AllianceWallMessageControl row = new AllianceWallMessageControl(_alliance.Id, message);
            row.Clicked += RowCheckedHandler;
            // Sends only this row's key. The list changes when WallMessagesRemoved reports the
            // removal.
            row.RemoveClicked += key => CoreBase.Server.Alliance.RemoveWallMessages(_alliance.Id, new[] { key });
            _scroll.AddChild(row);
            // Restores the row's earlier check after the rebuild.
            row.Checked = _checked.Contains(message.Key);
            _rows.Add(row);
            _rowKeys.Add(message.Key);
        }
        _scroll.LockUpdate(false);
        IsEmpty = _rows.Count == 0;
        UpdateBar();
    }

    private void RowCheckedHandler(bool isChecked, string key)
    {
        if (isChecked)
        {
            _checked.Add(key);
        }
        else
        {
            _checked.Remove(key);
        }
        UpdateBar();
    }

    private void SetAllChecked(bool isChecked)
    {
        _checked.Clear();
        for (int i = 0; i < _rows.Count; i++)
        {
            // Only rows with an enabled checkbox get checked. For example, 5 rows with 3 enabled
            // put 3 keys in _checked.
            _rows[i].Checked = isChecked && _rows[i].CheckboxEnable;
            if (_rows[i].Checked)
            {
                _checked.Add(_rowKeys[i]);
            }
        }
        UpdateBar();
    }

    private void RemoveCheckedHandler()
    {
        if (_checked.Count > 0)
        {
            // Copied into a new list because the set is cleared right after.
            CoreBase.Server.Alliance.RemoveWallMessages(_alliance.Id, new List<string>(_checked));
        }
        // Checks are cleared at once, without waiting for the server's removal push.
        _checked.Clear();
        UpdateBar();
    }

    /// <summary>
    /// The bar shows the selection state (2) while messages are checked, else the idle state (1).
    /// </summary>
    private void UpdateBar()
    {
        // With 3 checkable rows and 3 checked, IsAllChecked is true. With no checkable rows it
        // stays false, even when nothing is checked.
        int checkable = _rows.FindAll(r => r.CheckboxEnable).Count;
        _bar.CheckedCount = _checked.Count;
        _bar.IsAllChecked = checkable > 0 && _checked.Count == checkable;
        if (_checked.Count > 0)
        {
            _bar.UpdateState();
        }
        else
        {
            _bar.ResetSelection();
        }
    }
}
