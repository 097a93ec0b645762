/*
 * Shows one reinforcing player's share of a battle report: avatar, nickname, position and power,
 * the hero with an experience bar, and a three-column grid of unit-loss cells. With null party
 * data an empty prefab is used, and CreateControls, ContentTransform and PreferableSize fall back
 * to base behaviour. AddUnits and PreferableSize apply the same battle-type filter and empty-unit
 * rule, so the computed height matches the rows actually built. AddEmptyUnits pads the last row
 * with blank cells.
 */
using System;
using System.Collections.Generic;
using Data;
using DictionaryInfo;
using EZData;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class UserReinforceDetails : ReportMailBattlePartyBlock
{
    protected readonly BattlePartyData _data;

    /// <summary>
    /// Null data selects the empty prefab, and each override below then defers to the base class.
    /// </summary>
    public UserReinforceDetails(bool attacker, bool victory, BattlePartyData data)
      : base(attacker, data != null ? "UserReinforceDetails" : "UserReinforceDetailsEmpty")
    {
      this._data = data;
      // Only the defending side can show victory; for the attacker it is false whatever the
      // outcome.
      this.Victory = !attacker && victory;
    }

    public Property<int> LevelProperty { get; } = new Property<int>();

    public int Level
    {
      get
      {
        return this.LevelProperty.GetValue();
      }
      set
      {
        this.LevelProperty.SetValue(value);
      }
    }

    public Property<string> XpLabelProperty { get; } = new Property<string>();

    public string XpLabel
    {
      get
      {
        return this.XpLabelProperty.GetValue();
      }
      set
      {
        this.XpLabelProperty.SetValue(value);
      }
    }

    public Property<string> XpProperty { get; } = new Property<string>();

    public string Xp
    {
      get
      {
        return this.XpProperty.GetValue();
      }
      set
      {
        this.XpProperty.SetValue(value);
      }
    }

    public Property<string> XpDeltaProperty { get; } = new Property<string>();

    public string XpDelta
    {
      get
      {
        return this.XpDeltaProperty.GetValue();
      }
      set
      {
        this.XpDeltaProperty.SetValue(value);
      }
    }

    public Property<int> ReinforceCountProperty { get; } = new Property<int>();

    public int ReinforceCount
    {
      get
      {
        return this.ReinforceCountProperty.GetValue();
      }
      set
      {
        this.ReinforceCountProperty.SetValue(value);
      }
    }

    public Property<string> HeroCaptionTextProperty { get; } = new Property<string>();

    public string HeroCaptionText
    {
      get
      {
        return this.HeroCaptionTextProperty.GetValue();
      }
      set
      {
        this.HeroCaptionTextProperty.SetValue(value);
      }
    }

    public Property<string> HeroNameProperty { get; } = new Property<string>();

    public string HeroName
    {
      get
      {
        return this.HeroNameProperty.GetValue();
      }
      set
      {
        this.HeroNameProperty.SetValue(value);
      }
    }

    public Property<bool> HeroExistsProperty { get; } = new Property<bool>();

    public bool HeroExists
    {
      get
      {
        return this.HeroExistsProperty.GetValue();
      }
      set
      {
        this.HeroExistsProperty.SetValue(value);
      }
    }

    public Property<int> HeroLevelProperty { get; } = new Property<int>();

    public int HeroLevel
    {
      get
      {
        return this.HeroLevelProperty.GetValue();
      }
      set
      {
        this.HeroLevelProperty.SetValue(value);
      }
    }

    public Property<float> ScrollValueFirstProperty { get; } = new Property<float>();

    public float ScrollValueFirst
    {
      get
      {
        return this.ScrollValueFirstProperty.GetValue();
      }
      set
      {
        this.ScrollValueFirstProperty.SetValue(value);
      }
    }

    public Property<float> ScrollValueSecondProperty { get; } = new Property<float>();

    public float ScrollValueSecond
    {
      get
      {
        return this.ScrollValueSecondProperty.GetValue();
      }
      set
      {
        this.ScrollValueSecondProperty.SetValue(value);
      }
    }

    public Property<string> LevelFirstProperty { get; } = new Property<string>();

    public string LevelFirst
    {
      get
      {
        return this.LevelFirstProperty.GetValue();
      }
      set
      {
        this.LevelFirstProperty.SetValue(value);
      }
    }

    public Property<string> LevelSecondProperty { get; } = new Property<string>();

    public string LevelSecond
    {
      get
      {
        return this.LevelSecondProperty.GetValue();
      }
      set
      {
        this.LevelSecondProperty.SetValue(value);
      }
    }

    public Property<string> LevelCenterProperty { get; } = new Property<string>();

    public string LevelCenter
    {
      get
      {
        return this.LevelCenterProperty.GetValue();
      }
      set
      {
        this.LevelCenterProperty.SetValue(value);
      }
    }

    public Property<string> UnitsCaptionProperty { get; } = new Property<string>();

    public string UnitsCaption
    {
      get
      {
        return this.UnitsCaptionProperty.GetValue();
      }
      set
      {
        this.UnitsCaptionProperty.SetValue(value);
      }
    }

    public Property<bool> NoLossesProperty { get; } = new Property<bool>();

    public bool NoLosses
    {
      get
      {
        return this.NoLossesProperty.GetValue();
      }
      set
      {
        this.NoLossesProperty.SetValue(value);
      }
    }

    public Property<string> LostTextProperty { get; } = new Property<string>();

    public string LostText
    {
      get
      {
        return this.LostTextProperty.GetValue();
      }
      set
      {
        this.LostTextProperty.SetValue(value);
      }
    }

    public override Transform ContentTransform
    {
      get
      {
        // With data, child controls go under the prefab's "childs" transform.
        if (this._data == null)
          return base.ContentTransform;
        return this.Instance.transform.Find("childs");
      }
    }

    public override Point PreferableSize
    {
      get
      {
        if (this._data == null)
          return base.PreferableSize;
        List<UnitData> unitDataList = this._data.Units.List;
        int heroXpHeight = 0;
        if (this._data.Hero != null)
          heroXpHeight = this._data.Hero.ReceiveXp <= 0 ? 0 : 20;
        // Without a unit list the height is the no-unit base of 492 plus any XP line.
        if (unitDataList == null)
          return new Point(368, 492 + heroXpHeight);
        int unitCount = 0;
        // This filter repeats the one in AddUnits so the counted units match the cells built.
        // Monster battles keep only Cat units, while user, invasion and fast-win battles drop
        // them.
        if (this.Battle != null)
        {
          foreach (UnitData unitData in unitDataList)
          {
            if ((this.Battle.Type == BattleMailType.AttackMonster || this.Battle.Type == BattleMailType.DefenceMonster) && unitData.Unit.Type != UnitType.Cat)
              continue;
            if ((this.Battle.Type == BattleMailType.AttackUser || this.Battle.Type == BattleMailType.DefenceInvasion) && unitData.Unit.Type == UnitType.Cat)
              continue;
            if (this.Battle.Type == BattleMailType.DefenceFastWin && unitData.Unit.Type == UnitType.Cat)
              continue;
            if (this.Battle.Type == BattleMailType.AttackFastWin && unitData.Unit.Type == UnitType.Cat)
              continue;
            if (IsEmptyUnit(unitData))
              continue;
            ++unitCount;
          }
        }
        else
          unitCount = unitDataList.FindAll(u => !IsEmptyUnit(u)).Count;
        // Each row holds three cells, so the count rounds up: 7 units give 3 rows.
        int rowCount = unitCount / 3;
        if (unitCount % 3 != 0)
          ++rowCount;
        // No units uses the 492 base instead of 462. For example, 7 units give 3 × 166 + 462 =
        // 960, plus 20 with the XP line.
        if (unitCount == 0)
          return new Point(368, rowCount * 166 + 492 + heroXpHeight);
        return new Point(368, rowCount * 166 + 462 + heroXpHeight);
      }
    }

    protected override void CreateControls()
    {
      base.CreateControls();
      // An empty-data block keeps only what base.CreateControls built.
      if (this._data == null)
        return;
      // _user is set first because the nickname, position and power lines below read it.
      this._user = this._data.User;
      this.ActionText = Language.ReportsMoreDetailed_Dialogs.Defended;
      this.UnitsCaption = Language.ReportsMoreDetailed_Dialogs.Losses;
      this.AddAvatar();
      this.HeroCaptionText = Language.ReportsMoreDetailed_Dialogs.Hero;
      this.HeroExists = this._data.Hero != null;
      if (this._data.Hero != null)
      {
        this._hero = this._data.Hero;
        this.AddHeroAvatar();
        this.HeroName = this._hero.Name;
        this.HeroLevel = this._hero.Level;
        this.XpLabel = Language.Common.Experience;
        string firstString = Helper.FormatNumberWithSeparator((double) this._hero.Xp, 0, ",");
        string secondString = Helper.FormatNumberWithSeparator((double) this._hero.ReceiveXp, 0, ",");
        this.LevelFirst = string.Empty;
        this.LevelSecond = string.Empty;
        this.LevelCenter = string.Empty;
        Dictionary<int, HeroLevel> heroLevels = CoreBase.Game.Dictionary.HeroLevels;
        // This is the XP needed for the next level. It falls back to the entry keyed by the
        // table's count, so that key must exist, as it does when levels are numbered 1 to Count.
        int nextLevelXp = heroLevels.ContainsKey(this._hero.Level + 1) ? heroLevels[this._hero.Level + 1].Xp : heroLevels[heroLevels.Count].Xp;
        // A hero at or past the last level gets a "Maximum" label, both bars full, and one centred
        // level caption instead of the from/to pair.
        if (this._hero.Level + 1 > heroLevels.Count)
        {
          this.Xp = this.GetFirstColor() + Language.Common.Maximum + "[-]";
          this.ScrollValueFirst = 1f;
          this.ScrollValueSecond = 1f;
          this.LevelCenter = Language.ReportsMoreDetailed_Dialogs.Level + this._hero.Level;
        }
        else
        {
          // Current XP is shown in the first colour, followed by " (+gained)" in the second colour
          // only when ReceiveXp is positive; each "[-]" closes a colour tag.
          this.Xp = this._hero.ReceiveXp <= 0 ? string.Format(this.GetFirstColor() + "{0}[-]", Helper.FormatNumberWithSeparator((double) this._hero.Xp, 0, ",")) : string.Format(this.GetFirstColor() + "{0}[-]" + this.GetSecondColor() + " (+{1})[-]", Helper.FormatNumberWithSeparator((double) this._hero.Xp, 0, ","), Helper.FormatNumberWithSeparator((double) this._hero.ReceiveXp, 0, ","));
          // Casting before the division keeps the fraction: 1500 of 3000 XP gives a half-filled
          // bar. The second bar stays empty.
          this.ScrollValueFirst = (float) this._hero.Xp / nextLevelXp;
          this.ScrollValueSecond = 0.0f;
          this.LevelFirst = Language.ReportsMoreDetailed_Dialogs.Level + this._hero.Level.ToString();
          this.LevelSecond = Language.ReportsMoreDetailed_Dialogs.Level + (this._hero.Level + 1).ToString();
        }
      }
      else
        this.Message = Language.ReportsMoreDetailed_Dialogs.HeroIsMissing;
      this.Nickname = DataHelper.GetUserName(this._user);
      this.Position = this._user.Location.Point;
      this.PowerLabel = Language.Stronghold_Dialog.Power;
      this.Power = Helper.FormatNumberWithSeparator(this._user.PowerTotal, 0, ",");
      this.AddUnits();
      this.Update();
    }

    /// <summary>
    /// Colour tag prefixes for the XP text, which derived blocks can override.
    /// </summary>
    protected virtual string GetFirstColor()
    {
      return "[FFBD30]";
    }

    protected virtual string GetSecondColor()
    {
      return "[00D947]";
    }

    /// <summary>
    /// A unit with no losses and no total gets no cell, and so no place in the height.
    /// </summary>
    private static bool IsEmptyUnit(UnitData unit)
    {
      return unit != null && unit.Lost == 0 && unit.Total == 0;
    }

    /// <summary>
    /// Builds the unit grid three cells per row, filtering by battle type as PreferableSize does,
    /// then sets NoLosses and pads the last row.
    /// </summary>
    private void AddUnits()
    {
      List<UnitData> list = this._data.Units.List;
      // Sorts the party's own list in place with the most losses first, so the largest losses fill
      // the top row.
      list.Sort((Comparison<UnitData>) ((it1, it2) => it2.Lost - it1.Lost));
      int added = 0;
      HorizontalLayout newLine = this.CreateLine();
      int totalControlsCount = 0;
      foreach (UnitData data in list)
      {
        if (this.Battle != null)
        {
          if ((this.Battle.Type == BattleMailType.AttackMonster || this.Battle.Type == BattleMailType.DefenceMonster) && data.Unit.Type != UnitType.Cat)
            continue;
          if ((this.Battle.Type == BattleMailType.AttackUser || this.Battle.Type == BattleMailType.DefenceInvasion) && data.Unit.Type == UnitType.Cat)
            continue;
          if (this.Battle.Type == BattleMailType.DefenceFastWin && data.Unit.Type == UnitType.Cat)
            continue;
          if (this.Battle.Type == BattleMailType.AttackFastWin && data.Unit.Type == UnitType.Cat)
            continue;
        }
        // The row-full check comes before the empty-unit skip, so a new line starts at the first
        // unit after three cells.
        if (added >= 3)
        {
          newLine = this.CreateLine();
          added = 0;
        }
        if (IsEmptyUnit(data))
          continue;
        newLine.AddChild(IoCSetup.Resolve<ReportMailUserUnitsItem>(data, this._attacker, true, -1, -1, true));
        ++added;
        ++totalControlsCount;
      }
      // NoLosses is true only when no cell was added; LostText is set either way.
      this.NoLosses = totalControlsCount == 0;
      this.LostText = Language.ReportsMoreDetailed_Dialogs.NoLosses;
      this.AddEmptyUnits(totalControlsCount, added, newLine);
    }

    protected virtual void AddEmptyUnits(int unitsCount, int added, HorizontalLayout layout)
    {
      int paddedCount;
      // Rounds the count up to the next multiple of three: 4 units give 6, so 2 blank cells are
      // added, while 0 and 3 units need none.
      for (paddedCount = unitsCount; paddedCount % 3 != 0; ++paddedCount)
      {
      }
      for (int index = 0; index < paddedCount - unitsCount; ++index)
      {
        // Blank cells continue in the current row and start a new row after three.
        if (added >= 3)
        {
          layout = this.CreateLine();
          added = 0;
        }
        // A null unit produces a blank cell of the same item type.
        layout.AddChild(IoCSetup.Resolve<ReportMailUserUnitsItem>(null, this._attacker, true, -1, -1, true));
        ++added;
      }
    }

    /// <summary>
    /// Each row is its own centred horizontal layout, appended as a child in creation order.
    /// </summary>
    private HorizontalLayout CreateLine()
    {
      HorizontalLayout control = new HorizontalLayout(HorizontalAnchor.Center);
      this.AddChild((DynamicControl) control);
      return control;
    }
}
