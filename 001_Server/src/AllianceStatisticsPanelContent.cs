/*
 * Shows an alliance's statistics in a captioned panel. AllianceStatisticsPanel reads "allianceId"
 * from the panel data and resolves the content through IoCSetup. The content subscribes to
 * Statistics and requests the data. On the first reply it unsubscribes and fills the scroll with
 * one AllianceStatisticItem per entry, alternating light lines. AverageIncome is worked out here
 * as Income divided by Awayfrom. Virtual spacing and border hooks let subclasses adjust the
 * layout.
 */
using System;

using Data;

using EZData;

using Braredex.Vikings.Server.API;


public class AllianceStatisticsPanel : CaptionPanel
{
  #region Overrides of OverlayPanel

  protected override void CreateControls()
  {
    base.CreateControls();

    Caption = Language.Alliance_PlayerIn_Dialog.Statistics;

    var allianceId = Data.Get<int>("allianceId");

    AddChild(IoCSetup.Resolve<AllianceStatisticsPanelContent>(allianceId, true));
  }

  #endregion
}

public class AllianceStatisticItem : DynamicControl
{
  private readonly Property<string> _privateLabelTextProperty = new Property<string>();
  private readonly Property<bool> _privateIsLightLineProperty = new Property<bool>();
  private readonly Property<string> _privateCountTextProperty = new Property<string>();

  public AllianceStatisticItem(AllianceStatisticsType type, double value, bool isRate,
    bool withBack = false)
    : base("EnemyPlayerPanel/StatsLine")
  {
    // The label is looked up by the enum's integer value, so the language array must follow the
    // enum order.
    LabelText = Language.Alliance_PlayerIn_Statistics_Screen.AllianceStatistics[(int)type];
    // Values that are not rates are floored first, so 1234.9 is passed to the formatter as 1234;
    // the rate value is passed unfloored.
    CountText = Helper.FormatNumberWithSeparator(isRate ? value : Math.Floor(value), 0, ",");
  }

  public Property<string> LabelTextProperty
  {
    get
    {
      return _privateLabelTextProperty;
    }
  }

  public string LabelText
  {
    get
    {
      return LabelTextProperty.GetValue();
    }
    set
    {
      LabelTextProperty.SetValue(value);
    }
  }

  public Property<string> CountTextProperty
  {
    get
    {
      return _privateCountTextProperty;
    }
  }

  public string CountText
  {
    get
    {
      return CountTextProperty.GetValue();
    }
    set
    {
      CountTextProperty.SetValue(value);
    }
  }

  public Property<bool> IsLightLineProperty
  {
    get
    {
      return _privateIsLightLineProperty;
    }
  }

  public bool IsLightLine
  {
    get
    {
      return IsLightLineProperty.GetValue();
    }
    set
    {
      IsLightLineProperty.SetValue(value);
    }
  }

  /// <summary>
  /// Empty in this class; the content calls it on the first row with the number of remaining rows.
  /// </summary>
  public virtual void BackgroundHeightIncrease(int count)
  {
  }
}

public class AllianceStatisticsPanelContent : DynamicControl
{
  protected Scroll Scroll;

  private readonly int _allianceId;

  public AllianceStatisticsPanelContent(int allianceId, bool useBackground)
    : base(useBackground ? "EmptyControlWithBackground" : null)
  {
    _allianceId = allianceId;
  }

  #region Overrides of DynamicControl

  public override void Clean()
  {
    base.Clean();

    CoreBase.Server.Alliance.Statistics -= StatisticsHandler;
  }

  protected override void CreateControls()
  {
    base.CreateControls();

    IsFlexibleHeight = IsFlexibleWidth = true;

    TopBorder();

    AddTopSpacing();

    Scroll = new Scroll();

    AddChild(Scroll);

    Update();

    CoreBase.Server.Alliance.Statistics += StatisticsHandler;
    CoreBase.Server.Alliance.RequestAllianceStatistics(_allianceId);
  }

  #endregion

  protected virtual void TopBorder()
  {
  }

  protected virtual void AddScrollSpacing(bool small)
  {
  }

  protected virtual void AddTopSpacing()
  {
    AddChild(new VBorderSpacingControl(16));
  }

  protected virtual void AddBottomSpacing()
  {
    AddChild(new VBorderSpacingControl(16));
  }

  private void StatisticsHandler(AllianceStatisticsData allianceStatistics)
  {
    // One-shot: unsubscribing on the first reply stops later Statistics events from appending
    // duplicate rows.
    CoreBase.Server.Alliance.Statistics -= StatisticsHandler;

    var allianceStatisticsData = allianceStatistics;

    var count = 0;

    AddScrollSpacing(true);

    foreach (var stat in allianceStatisticsData.Statistics)
    {
      var value = stat.Value;

      if (stat.Key == AllianceStatisticsType.AverageIncome)
      {
        // Income 900 and Awayfrom 3 give 300; if either is zero the value is 0, which avoids
        // dividing by zero.
        if (allianceStatisticsData.Statistics[AllianceStatisticsType.Income] == 0 ||
          allianceStatisticsData.Statistics[AllianceStatisticsType.Awayfrom] == 0)
          value = 0;
        else
          value = allianceStatisticsData.Statistics[AllianceStatisticsType.Income] /
            allianceStatisticsData.Statistics[AllianceStatisticsType.Awayfrom];
      }

      // isRate is true only for AverageIncome, so only that value keeps its fraction; withBack is
      // true for the first row.
      var item = IoCSetup.Resolve<AllianceStatisticItem>(stat.Key, value,
        stat.Key == AllianceStatisticsType.AverageIncome, count == 0);

      // Rows alternate: count 0 is not light, 1 is light, 2 is not, and so on.
      item.IsLightLine = count % 2 > 0;

      // With 5 statistics, the first row gets 4.
      if (count == 0)
        item.BackgroundHeightIncrease(allianceStatisticsData.Statistics.Count - 1);

      Scroll.AddChild(item);

      count++;
    }

    AddScrollSpacing(false);

    // With no entries, the scroll is cleaned and a "statistics absent" message fills the space.
    if (count == 0)
    {
      Scroll.Clean();

      var message = AddChild(new MessageBlock(Language.AnotherAlliance_Information_Dialog.StatisticsIsAbsent));

      message.IsFlexibleHeight = true;
    }

    AddBottomSpacing();

    Update();
  }
}
