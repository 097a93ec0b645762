/*
 * Builds tab strips. A TabControl holds two parallel lists, buttons and contents, where entry i of
 * one belongs to entry i of the other, and SelectedIndex marks the visible pair. Tabs can be added
 * before or after creation: before, they wait in the lists until CreateControls builds the button
 * row and adds them all; after, AddTab adds them at once. A button click goes through
 * ButtonClickedHandler to SetSelectedIndex, which sets every button's Selected flag and content
 * visibility. Content implementing ITabProgressContent drives its button's progress mark.
 * TabsContainer wraps a TabControl used for selection only.
 */
using System.Collections.Generic;
using EZData;

/// <summary>
/// Sprite names of the tab icons.
/// </summary>
public static class TabButtonIcons
{
    public const string Treasure = "tab_icon_treasure";
    public const string Resources = "tab_icon_resources";
    public const string SpeedUp = "tab_icon_speedup";
    public const string Bonus = "tab_icon_bonus";
    public const string Army = "tab_icon_army";
    public const string Player = "tab_icon_player";
    public const string Hero = "tab_icon_hero";
    public const string Mail = "tab_icon_mail";
    public const string NormalSkills = "tab_icon_normal_skills";
    public const string MonsterSkills = "tab_icon_monster_skills";
}

/// <summary>
/// Tab content that runs a process the tab button shows (a progress mark on the button).
/// </summary>
public interface ITabProgressContent
{
    event EmptyHandler ProgressStarted;

    event EmptyHandler ProgressFinished;

    /// <summary>
    /// Read once when the tab is added to set the button's starting progress mark; after that only
    /// the two events change it.
    /// </summary>
    bool IsProgressActive { get; }
}

/// <summary>
/// One button of a TabControl.
/// </summary>
public class TabButton : DynamicControl
{
    private readonly Property<string> _privateTextProperty = new Property<string>();
    private readonly Property<string> _privateIconProperty = new Property<string>();
    private readonly Property<string> _privateCounterSpriteIconProperty = new Property<string>();
    private readonly Property<bool> _privateSelectedProperty = new Property<bool>();
    private readonly Property<bool> _privateProgressVisibleProperty = new Property<bool>();

    public TabButton(string prefabName, string icon) : base(prefabName)
    {
        Icon = icon;
    }

    public event ParameterHandler<TabButton> Clicked;

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }

    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }

    public Property<string> IconProperty
    {
        get { return _privateIconProperty; }
    }

    public string Icon
    {
        get { return IconProperty.GetValue(); }
        set { IconProperty.SetValue(value); }
    }

    public Property<string> CounterSpriteIconProperty
    {
        get { return _privateCounterSpriteIconProperty; }
    }

    public string CounterSpriteIcon
    {
        get { return CounterSpriteIconProperty.GetValue(); }
        set { CounterSpriteIconProperty.SetValue(value); }
    }

    public Property<bool> SelectedProperty
    {
        get { return _privateSelectedProperty; }
    }

    public bool Selected
    {
        get { return SelectedProperty.GetValue(); }
        set { SelectedProperty.SetValue(value); }
    }

    public Property<bool> ProgressVisibleProperty
    {
        get { return _privateProgressVisibleProperty; }
    }

    public bool ProgressVisible
    {
        get { return ProgressVisibleProperty.GetValue(); }
        set { ProgressVisibleProperty.SetValue(value); }
    }

    /// <summary>
    /// Passes the button itself, so TabControl can look up its index in the button list.
    /// </summary>
    public void Click()
    {
        if (Clicked != null)
        {
            Clicked(this);
        }
    }
}

/// <summary>
/// A row of tab buttons over the content of the selected tab (a tab may have no content, when the
/// owner only needs the selection).
/// </summary>
public class TabControl : DynamicControl
{
    private readonly string _buttonPrefab;
    /// <summary>
    /// Parallel to _contents: index i of both lists is the same tab.
    /// </summary>
    private readonly List<TabButton> _buttons = new List<TabButton>();
    /// <summary>
    /// An entry may be null for a tab without content; every use checks for that.
    /// </summary>
    private readonly List<DynamicControl> _contents = new List<DynamicControl>();
    private HorizontalLayout _buttonsRow;
    /// <summary>
    /// Stored so a SetTabsVisibility call made before the row exists still applies when
    /// CreateControls builds it.
    /// </summary>
    private bool _tabsVisible = true;

    public TabControl() : this("TabButton", "TabControl")
    {
    }

    public TabControl(string tabButtonPrefab, string prefab) : base(prefab)
    {
        _buttonPrefab = tabButtonPrefab;
        IsFlexibleWidth = IsFlexibleHeight = true;
    }

    public event ParameterHandler<int> SelectedIndexChanged;

    /// <summary>
    /// Starts at 0, so the first tab added comes up selected without any call.
    /// </summary>
    public int SelectedIndex { get; private set; }

    public int TabCount
    {
        get { return _buttons.Count; }
    }

    public DynamicControl GetContent(int index)
    {
        // An index out of range gives null, as does a tab added with no content.
        return index >= 0 && index < _contents.Count ? _contents[index] : null;
    }

    public TabButton AddTab(DynamicControl content, string icon)
    {
        TabButton button = new TabButton(_buttonPrefab, icon);
        button.Clicked += ButtonClickedHandler;
        // Compared before the Add, _buttons.Count equals the new tab's index; with SelectedIndex
        // 0, only the first tab starts selected.
        button.Selected = _buttons.Count == SelectedIndex;
        _buttons.Add(button);
        _contents.Add(content);
        ITabProgressContent progress = content as ITabProgressContent;
        if (progress != null)
        {
            button.ProgressVisible = progress.IsProgressActive;
            // Each lambda captures this tab's own button, so a content drives only its own mark.
            progress.ProgressStarted += () => button.ProgressVisible = true;
            progress.ProgressFinished += () => button.ProgressVisible = false;
        }
        // Before creation there is no button row yet; the tab stays in the lists and
        // CreateControls adds it.
        if (IsCreated)
        {
            AddTabControls(_buttons.Count - 1);
        }
        return button;
    }

    /// <summary>
    /// Shows the tab's content and hides the others; the click sound is played on request.
    /// </summary>
    public void SetSelectedIndex(int index, bool playSound = true)
    {
        // An out-of-range index, including -1 from IndexOf for a button not in the list, changes
        // nothing, plays no sound and raises no event.
        if (index < 0 || index >= _buttons.Count)
        {
            return;
        }
        // Taken before SelectedIndex is overwritten; clicking the current tab again still
        // refreshes visibility and plays the sound but raises no event.
        bool changed = index != SelectedIndex;
        SelectedIndex = index;
        for (int i = 0; i < _buttons.Count; i++)
        {
            _buttons[i].Selected = i == index;
            if (_contents[i] != null)
            {
                _contents[i].Visible = i == index;
            }
        }
        if (playSound)
        {
            SoundManager.Instance.PlaySoundByName("tab_click");
        }
        if (changed && SelectedIndexChanged != null)
        {
            SelectedIndexChanged(index);
        }
    }

    public void SetTabsVisibility(bool visible)
    {
        _tabsVisible = visible;
        if (_buttonsRow != null)
        {
            _buttonsRow.Visible = visible;
        }
    }

    public override void Clean()
    {
        base.Clean();
        // Only the row reference is dropped; the button and content lists are kept, so a later
        // CreateControls adds the same tabs to a new row.
        _buttonsRow = null;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // The row is added as the first child, ahead of every content added after it.
        _buttonsRow = new HorizontalLayout(HorizontalAnchor.Center) { Visible = _tabsVisible };
        AddChild(_buttonsRow);
        for (int i = 0; i < _buttons.Count; i++)
        {
            AddTabControls(i);
        }
    }

    private void AddTabControls(int index)
    {
        _buttonsRow.AddChild(_buttons[index]);
        DynamicControl content = _contents[index];
        if (content != null)
        {
            // Only the selected tab's content starts visible; SetSelectedIndex switches them
            // later.
            content.Visible = index == SelectedIndex;
            AddChild(content);
        }
    }

    private void ButtonClickedHandler(TabButton button)
    {
        SetSelectedIndex(_buttons.IndexOf(button));
    }
}

/// <summary>
/// A strip of group tabs (GroupTabs) without contents of their own; the owner reads the selection.
/// </summary>
public class TabsContainer : DynamicControl
{
    public TabsContainer() : base(DynamicPanelsConstants.EmptyControlPrefab)
    {
        GroupTabs = new TabControl();
        // The inner tabs keep their own height; the container stretches in width only.
        GroupTabs.IsFlexibleHeight = false;
        IsFlexibleWidth = true;
    }

    public TabControl GroupTabs { get; private set; }

    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(GroupTabs);
    }
}
