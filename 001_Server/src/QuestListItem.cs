/*
 * Two row types of the quest list, each a DynamicControl on its own prefab, with its shown values
 * held in EZData properties. The code that builds the list decides the enabled and completed state
 * and the icon, then passes them in. The only value a row works out itself is an item's title,
 * looked up from the quest's Id in the localized quest names. A QuestListItem keeps its QuestBase
 * so that Click can hand it to the quest panel. A QuestListCategory keeps no quest and has no
 * click.
 */
using Braredex.Vikings.Server.API.Dictionary;
using DictionaryInfo;

/// <summary>
/// A quest in the quest list: its name, its category icon, and whether it is done. A click opens
/// the quest (QuestPanel with "quest"). Enabled draws the row active; the recommended quest is
/// drawn active only once it is done.
/// </summary>
public class QuestListItem : DynamicControl
{
    /// <summary>
    /// The only state that is not bound. It may be null; the title is then empty and Click does
    /// nothing.
    /// </summary>
    private QuestBase _quest;

    private readonly EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateIconNameProperty = new EZData.Property<string>();

    private readonly EZData.Property<bool> _privateEnabledProperty = new EZData.Property<bool>();

    private readonly EZData.Property<bool> _privateCompletedProperty = new EZData.Property<bool>();

    public EZData.Property<string> TitleProperty
    {
        get
        {
            return _privateTitleProperty;
        }
    }

    public string Title
    {
        get
        {
            return TitleProperty.GetValue();
        }
        set
        {
            TitleProperty.SetValue(value);
        }
    }

    public EZData.Property<string> IconNameProperty
    {
        get
        {
            return _privateIconNameProperty;
        }
    }

    public string IconName
    {
        get
        {
            return IconNameProperty.GetValue();
        }
        set
        {
            IconNameProperty.SetValue(value);
        }
    }

    public EZData.Property<bool> EnabledProperty
    {
        get
        {
            return _privateEnabledProperty;
        }
    }

    public bool Enabled
    {
        get
        {
            return EnabledProperty.GetValue();
        }
        set
        {
            EnabledProperty.SetValue(value);
        }
    }

    public EZData.Property<bool> CompletedProperty
    {
        get
        {
            return _privateCompletedProperty;
        }
    }

    public bool Completed
    {
        get
        {
            return CompletedProperty.GetValue();
        }
        set
        {
            CompletedProperty.SetValue(value);
        }
    }

    /// <summary>
    /// The constructor delegates to SetContent, so a new row and a reused row get filled in exactly
    /// the same way.
    /// </summary>
    public QuestListItem(QuestBase quest, bool enabled, bool completed, string icon)
        : base("QuestsPanel/QuestListItem")
    {
        SetContent(quest, enabled, completed, icon);
    }

    public QuestBase Quest
    {
        get
        {
            return _quest;
        }
    }

    /// <summary>
    /// Overwrites the quest and all four bound values together, so a row reused for another quest
    /// keeps no stale title, state or icon.
    /// </summary>
    public void SetContent(QuestBase quest, bool enabled, bool completed, string icon)
    {
        _quest = quest;
        // A null quest gives an empty title rather than a lookup.
        Title = quest != null ? (string)Language.Quests.QuestsName[quest.Id] : string.Empty;
        Enabled = enabled;
        Completed = completed;
        IconName = icon;
    }

    /// <summary>
    /// The row's click: opens the quest.
    /// </summary>
    public void Click()
    {
        // Rows built without a quest ignore clicks, and no panel or sound follows.
        if (_quest == null)
        {
            return;
        }
        // "quest" is the same key that QuestPanelHelper.AddDescription and QuestAwardBlock read
        // with Get<QuestBase>, so both sides must keep that key and type.
        PanelData data = new PanelData();
        data.Set("quest", _quest);
        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<QuestPanel>(), data);
        SoundManager.Instance.PlaySoundByName("button_click", string.Empty);
    }
}

/// <summary>
/// The heading of a group of quests: its title and icon; completed marks the group of done quests.
/// </summary>
public class QuestListCategory : DynamicControl
{
    private readonly EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateIconNameProperty = new EZData.Property<string>();

    private readonly EZData.Property<bool> _privateCompletedProperty = new EZData.Property<bool>();

    public EZData.Property<string> TitleProperty
    {
        get
        {
            return _privateTitleProperty;
        }
    }

    public string Title
    {
        get
        {
            return TitleProperty.GetValue();
        }
        set
        {
            TitleProperty.SetValue(value);
        }
    }

    public EZData.Property<string> IconNameProperty
    {
        get
        {
            return _privateIconNameProperty;
        }
    }

    public string IconName
    {
        get
        {
            return IconNameProperty.GetValue();
        }
        set
        {
            IconNameProperty.SetValue(value);
        }
    }

    public EZData.Property<bool> CompletedProperty
    {
        get
        {
            return _privateCompletedProperty;
        }
    }

    public bool Completed
    {
        get
        {
            return CompletedProperty.GetValue();
        }
        set
        {
            CompletedProperty.SetValue(value);
        }
    }

    /// <summary>
    /// Categories have no SetContent, so their values are fixed at creation unless the properties
    /// are set directly.
    /// </summary>
    public QuestListCategory(string title, string icon, bool completed)
        : base("QuestsPanel/QuestListCategory")
    {
        Title = title;
        IconName = icon;
        Completed = completed;
    }
}
