using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using EZData;
using UnityEngine;

/// <summary>
/// A titled block of bonus rows (BonusBlockItem).
/// </summary>
public class BonusBlock : BaseBlock
{
    public BonusBlock() : base("Blocks/Bonus")
    {
    }

    public Property<string> CaptionProperty { get; } = new Property<string>();
    public string Caption
    {
        get { return CaptionProperty.GetValue(); }
        set { CaptionProperty.SetValue(value); }
    }
}

/// <summary>
/// The colours (NGUI hex, without brackets) of the bonus rows: the current value and the gain.
/// </summary>
public interface IBonusBlockItemHelper
{
    string DefaultColor { get; }
    string ImproveColor { get; }
}

public class BonusBlockItemHelper : IBonusBlockItemHelper
{
    public string DefaultColor
    {
        get { return "FFFFFF"; }
    }

    public string ImproveColor
    {
        get { return "81c422"; }
    }
}

/// <summary>
/// One bonus row: icon, name, value text and, when IsScrollBar, bars of the current and next value.
/// </summary>
public class BonusBlockItem : DynamicControl
{
    protected readonly IBonusBlockItemHelper _helper = IoCSetup.Resolve<IBonusBlockItemHelper>();

    public BonusBlockItem() : base("Blocks/BonusItem")
    {
    }

    public Property<string> BonusIconNameProperty { get; } = new Property<string>();
    public string BonusIconName
    {
        get { return BonusIconNameProperty.GetValue(); }
        set { BonusIconNameProperty.SetValue(value); }
    }

    public Property<string> BonusTextProperty { get; } = new Property<string>();
    public string BonusText
    {
        get { return BonusTextProperty.GetValue(); }
        set { BonusTextProperty.SetValue(value); }
    }

    public Property<string> CurrentBonusValueProperty { get; } = new Property<string>();
    public string CurrentBonusValue
    {
        get { return CurrentBonusValueProperty.GetValue(); }
        set { CurrentBonusValueProperty.SetValue(value); }
    }

    public Property<float> CurrentBonusScrollValueProperty { get; } = new Property<float>();
    public float CurrentBonusScrollValue
    {
        get { return CurrentBonusScrollValueProperty.GetValue(); }
        set { CurrentBonusScrollValueProperty.SetValue(value); }
    }

    public Property<float> NextBonusScrollValueProperty { get; } = new Property<float>();
    public float NextBonusScrollValue
    {
        get { return NextBonusScrollValueProperty.GetValue(); }
        set { NextBonusScrollValueProperty.SetValue(value); }
    }

    public Property<bool> IsScrollBarProperty { get; } = new Property<bool>();
    public bool IsScrollBar
    {
        get { return IsScrollBarProperty.GetValue(); }
        set { IsScrollBarProperty.SetValue(value); }
    }

    /// <summary>
    /// The value with its unit, e.g. "x+5%" for Percentage with needX and needPlus.
    /// </summary>
    protected virtual string GetStringByValueType(float value, float nextValue, BonusValueType valueType, bool needPlus, bool needX = false)
    {
        string unit = valueType == BonusValueType.Percentage ? "%" : valueType == BonusValueType.Km ? "KM" : string.Empty;
        return (needX ? "x" : string.Empty) + (needPlus ? "+" : string.Empty) + Helper.FormatNumberWithSeparator(value) + unit;
    }
}

/// <summary>
/// The research bonus row with a "+" sign and the gain colour.
/// </summary>
public class ResearchBonusItemView : ResearchBonusItem
{
    public ResearchBonusItemView(DictionaryInfo.Research research, int level, ResearchBonusType bonusType) : base(research, level, bonusType)
    {
    }

    protected override string GetPlusSign()
    {
        return "+";
    }

    protected override string GetPlusColor()
    {
        return _helper.ImproveColor;
    }
}

/// <summary>
/// The head of the research page: name with level, description and picture ("researchType").
/// </summary>
public class ResearchDescriptionBlock : BaseBlock
{
    private readonly bool _showLevel;

    public ResearchDescriptionBlock(bool showLevel) : base("Blocks/Description")
    {
        _showLevel = showLevel;
    }

    public Property<string> TitleProperty { get; } = new Property<string>();
    public string Title
    {
        get { return TitleProperty.GetValue(); }
        set { TitleProperty.SetValue(value); }
    }

    public Property<string> DescriptionProperty { get; } = new Property<string>();
    public string Description
    {
        get { return DescriptionProperty.GetValue(); }
        set { DescriptionProperty.SetValue(value); }
    }

    public Property<string> LevelTextProperty { get; } = new Property<string>();
    public string LevelText
    {
        get { return LevelTextProperty.GetValue(); }
        set { LevelTextProperty.SetValue(value); }
    }

    public Property<Texture2D> ImageProperty { get; } = new Property<Texture2D>();

    protected override void ResearchUpdated()
    {
        base.ResearchUpdated();
        DictionaryInfo.Research research = Data != null ? DataHelper.GetResearch(Data.ResearchType) : null;
        if (research == null)
        {
            return;
        }
        int index = (int)research.Type;
        Title = Language.Researches.Name[index] != null ? (string)Language.Researches.Name[index] : research.Name;
        Description = Language.Researches.Description_tech[index] != null ? (string)Language.Researches.Description_tech[index] : string.Empty;
        LevelText = _showLevel ? string.Format("{0} {1}/{2}", Language.Researches_Dialog.LearnedOf, DataHelper.GetUserResearchLevel(research.Type), research.MaxLevel) : string.Empty;
        SetImage(ImageProperty, "Researches/" + research.Type);
    }
}

/// <summary>
/// The research page in a panel: spacing above and below the scroll.
/// </summary>
public class ResearchItemContentView : ResearchItemContent
{
    public ResearchItemContentView(ResearchType researchType) : base(researchType)
    {
    }

    protected override void PreScrollBorder()
    {
        AddChild(new VBorderSpacingControl(4));
    }

    protected override void PostScrollBorder()
    {
        AddChild(new VBottomBorderSpacingControl(4));
    }
}

/// <summary>
/// A research tree page with a spacing above the tree.
/// </summary>
public class ResearchTreeContentView : ResearchTreeContent
{
    public ResearchTreeContentView(ResearchClass researchClass) : base(researchClass, DynamicPanelsConstants.EmptyControlPrefab)
    {
    }

    protected override void TopSpacing()
    {
        AddChild(new VBorderSpacingControl(4));
    }
}

/// <summary>
/// Lifecycle of the research tree's scroll: the Target view follows the Origin view.
/// </summary>
public interface IResearchScrollControlHelper
{
    void Awake(ResearchScrollControl control);
    void Start(ResearchScrollControl control);
    void Update(ResearchScrollControl control);
}

public class ResearchScrollControlHelper : IResearchScrollControlHelper
{
    public void Awake(ResearchScrollControl control)
    {
    }

    public void Start(ResearchScrollControl control)
    {
        Update(control);
    }

    public void Update(ResearchScrollControl control)
    {
        if (control.Origin != null && control.Target != null)
        {
            control.Target.transform.localPosition = control.Origin.transform.localPosition;
        }
    }
}

/// <summary>
/// The research screen. With "researchType" it is that research's page (description, improve,
/// progress, requirements, bonuses); without, one tab per research class whose tree opens the
/// pages.
/// </summary>
public class ResearchesPanel : CaptionPanel
{
    public static readonly ResearchClass[] Classes =
    {
        ResearchClass.Economic, ResearchClass.Forces, ResearchClass.Spy, ResearchClass.Learning, ResearchClass.Hero,
    };

    protected override void CreateControls()
    {
        base.CreateControls();
        if (Data.Contain("researchType"))
        {
            ResearchType type = Data.ResearchType;
            Caption = Language.Researches.Name[(int)type] != null ? (string)Language.Researches.Name[(int)type] : type.ToString();
            AddChild(IoCSetup.Resolve<ResearchItemContent>(type));
            return;
        }
        Caption = Language.Researches_Dialog.Window_Name;
        TabControl tabs = new TabControl();
        foreach (ResearchClass researchClass in Classes)
        {
            tabs.AddTab(CreateTree(researchClass, Data.CityId), "tab_icon_research_" + researchClass.ToString().ToLowerInvariant());
        }
        AddChild(tabs);
        tabs.SetSelectedIndex(System.Math.Max(0, System.Array.IndexOf(Classes, Data.Get<ResearchClass>("researchClass"))), false);
    }

    /// <summary>
    /// A tree page whose taps open the research's page.
    /// </summary>
    public static ResearchTreeContent CreateTree(ResearchClass researchClass, int cityId)
    {
        ResearchTreeContent tree = IoCSetup.Resolve<ResearchTreeContent>(researchClass);
        tree.Clicked += type => PanelManager.OpenResearches(cityId, type);
        return tree;
    }
}

/// <summary>
/// The queued research in its speed-up panel ("queueKey").
/// </summary>
public class ResearchSpeedupBlock : SpeedupBlock
{
    protected override void Refresh()
    {
        Data.ResearchData research = DataHelper.GetResearchQueueData(Data.QueueKey);
        if (research != null)
        {
            Show(string.Format("{0} ({1} {2})", (string)Language.Researches.Name[(int)research.Type], Language.Researches_Dialog.Level, research.Level),
                "Researches/" + research.Type, research);
        }
    }
}
