using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using DictionaryInfo;

/// <summary>
/// The layout of the quest list, apart so another screen shape can replace it.
/// </summary>
public interface IQuestListPanelHelper
{
    string completedIconName { get; }

    int spaceBetweenItems { get; }

    Dictionary<QuestCategory, string> categoryIconNames { get; }

    void AddTopBorder(DynamicControl parent);

    void AddRecommendedQuest(DynamicControl parent);

    DynamicControl AddRecommendedSeparator(DynamicControl parent);

    void AddBottomBorder(DynamicControl parent);
}

/// <summary>
/// The common quest list: thin borders, a "recommended" heading above the recommended quest, and
/// the separator below which the recommended quest is placed.
/// </summary>
public class QuestListPanelHelper : IQuestListPanelHelper
{
    private static readonly Dictionary<QuestCategory, string> _icons = new Dictionary<QuestCategory, string>
    {
        { QuestCategory.Train, "quest_icon_train" },
        { QuestCategory.Construct, "quest_icon_construct" },
        { QuestCategory.Other, "quest_icon_other" },
        { QuestCategory.Battle, "quest_icon_battle" },
        { QuestCategory.Research, "quest_icon_research" },
        { QuestCategory.Production, "quest_icon_production" },
        { QuestCategory.Craft, "quest_icon_craft" },
    };

    public string completedIconName
    {
        get
        {
            return "quest_icon_completed";
        }
    }

    public int spaceBetweenItems
    {
        get
        {
            return 4;
        }
    }

    public Dictionary<QuestCategory, string> categoryIconNames
    {
        get
        {
            return _icons;
        }
    }

    public void AddTopBorder(DynamicControl parent)
    {
        parent.AddChild(new VBorderSpacingControl(12));
    }

    public void AddRecommendedQuest(DynamicControl parent)
    {
        parent.AddChild(new VBorderSpacingControl(4));
    }

    public DynamicControl AddRecommendedSeparator(DynamicControl parent)
    {
        return parent.AddChild(new VBorderSpacingControl(12));
    }

    public void AddBottomBorder(DynamicControl parent)
    {
        parent.AddChild(new VBottomBorderSpacingControl(12));
    }
}

/// <summary>
/// The layout of a quest's screen, apart so another screen shape can replace it.
/// </summary>
public interface IQuestPanelHelper
{
    void AddTopBorder(DynamicControl parent);

    void AddDescription(Scroll scroll);

    void AddSpacing(Scroll scroll);
}

/// <summary>
/// The common quest screen: the quest ("quest" in the panel data) as its name and description.
/// </summary>
public class QuestPanelHelper : IQuestPanelHelper
{
    public void AddTopBorder(DynamicControl parent)
    {
        parent.AddChild(new VBorderSpacingControl(12));
    }

    public void AddDescription(Scroll scroll)
    {
        QuestBase quest = scroll.Data != null ? scroll.Data.Get<QuestBase>("quest") : null;
        string text = quest != null
            ? "[ffe49c]" + Language.Quests.QuestsName[quest.Id] + "[-]\n" + Language.Quests.Quests_Description[quest.Id]
            : string.Empty;
        scroll.AddChild(new MessageBlock(text));
    }

    public void AddSpacing(Scroll scroll)
    {
        scroll.AddChild(new VBorderSpacingControl(12));
    }
}

/// <summary>
/// The award of the quest in the panel data ("quest"): one row per present, with its name and
/// amount.
/// </summary>
public class QuestAwardBlock : DynamicControl
{
    private readonly EZData.Property<string> _privateCaptionProperty = new EZData.Property<string>();

    public EZData.Property<string> CaptionProperty
    {
        get
        {
            return _privateCaptionProperty;
        }
    }

    public string Caption
    {
        get
        {
            return CaptionProperty.GetValue();
        }
        set
        {
            CaptionProperty.SetValue(value);
        }
    }

    public QuestAwardBlock()
        : base("QuestsPanel/QuestAwardBlock")
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.DailyCompetitions_Dialog.Reward;
        QuestBase quest = Data != null ? Data.Get<QuestBase>("quest") : null;
        if (quest == null)
        {
            return;
        }
        foreach (Data.PresentData present in quest.Presents)
        {
            BankBonusItem item = (BankBonusItem)AddChild(new BankBonusItem(present, true));
            item.UpdateImage();
        }
    }
}
