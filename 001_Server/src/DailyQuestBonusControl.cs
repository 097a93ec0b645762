using System;
using Data;

/// <summary>
/// The bonus of a daily competition ("competition" in the panel data): the time-limited bonus
/// text, the time left until the competition ends and the presents it gives.
/// </summary>
public class DailyQuestBonusControl : DynamicControl
{
    private CompetitionData _competition;

    private readonly EZData.Property<string> _privateTextProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateRemainingTimeProperty = new EZData.Property<string>();

    public EZData.Property<string> TextProperty
    {
        get
        {
            return _privateTextProperty;
        }
    }

    public string Text
    {
        get
        {
            return TextProperty.GetValue();
        }
        set
        {
            TextProperty.SetValue(value);
        }
    }

    public EZData.Property<string> RemainingTimeProperty
    {
        get
        {
            return _privateRemainingTimeProperty;
        }
    }

    public string RemainingTime
    {
        get
        {
            return RemainingTimeProperty.GetValue();
        }
        set
        {
            RemainingTimeProperty.SetValue(value);
        }
    }

    public DailyQuestBonusControl()
        : base("DailyCompetitions/DailyQuestBonusControl")
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        _competition = Data != null ? Data.Get<CompetitionData>("competition") : null;
        Text = Language.DailyCompetitions_Dialog.TimeLimitBonus;
        UpdateTime();
        if (_competition == null)
        {
            return;
        }
        HorizontalLayout row = (HorizontalLayout)AddChild(new HorizontalLayout(HorizontalAnchor.Center));
        foreach (PresentData present in _competition.Presents)
        {
            BankBonusItem item = (BankBonusItem)row.AddChild(new BankBonusItem(present, false));
            item.UpdateImage();
        }
    }

    protected override void FrameUpdate()
    {
        base.FrameUpdate();
        UpdateTime();
    }

    private void UpdateTime()
    {
        RemainingTime = _competition != null
            ? Language.DailyCompetitions_Dialog.TillEndOfCompetitionLeft + " " + Helper.SecondsToString(Math.Max(0d, (_competition.FinishTime - DateTime.Now).TotalSeconds))
            : string.Empty;
    }
}

/// <summary>
/// A monster of a competition, as an entry of a dialog's list of monsters (no dialog of the tree
/// fills one yet).
/// </summary>
public class MonsterItem : DynamicControl
{
    public MonsterItem()
        : base("DailyCompetitions/MonsterItem")
    {
    }
}
