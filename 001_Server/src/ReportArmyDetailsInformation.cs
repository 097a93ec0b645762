/*
 * Builds a collapsible panel that lists a march party's combat bonuses as ArmyBonusItem rows on a
 * grey background, and animates its height open and shut. CreateControls starts the panel closed
 * and hidden and fills it through AddBlocks. GetPartyCommonBonuses gathers per-bonus totals from
 * party bonuses, hero skills, hero armor and wall defence, gated by march type and watchtower
 * level. Toggle records the open height and flips direction, and FrameUpdate then steps the widget
 * height each frame while relaying out the parent.
 */
using Data;
using DictionaryInfo;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using System;
using System.Collections.Generic;

public class ReportArmyDetailsInformation : DynamicControl
{
    /// <summary>
    /// Divisor for the per-frame height step. A 230-pixel target moves 46 pixels a frame, and a
    /// target under 5 still moves 1 pixel.
    /// </summary>
    private const int StepCoefficient = 5;
    /// <summary>
    /// True only while the height is animating; FrameUpdate does nothing otherwise.
    /// </summary>
    private bool _collapsing;
    /// <summary>
    /// The full open height. It stays 0 until the first Toggle, then keeps the height the widget
    /// had at that moment.
    /// </summary>
    private int _targetSize;
    private ArmyInformationBackground _background;
    private readonly MarchBaseData _marchData;

    public ReportArmyDetailsInformation(MarchBaseData marchData, string prefabName = "Mail/Report/Block/DetailsInformation") : base(prefabName)
    {
      this._marchData = marchData;
    }

    public override Transform ContentTransform
    {
      get
      {
        // Returns null when there is no instance or no "view" child; otherwise children land under
        // view/content.
        if (!this.Instance)
          return null;
        Transform view = this.Instance.transform.Find("view");
        return view ? view.Find("content") : null;
      }
    }

    public bool Forward { get; private set; }

    public bool HasBonuses { get; private set; }

    public void Toggle()
    {
      // Captured only once per build, so the widget height at the first toggle becomes the open
      // height from then on.
      if (this._targetSize == 0)
        this._targetSize = this.UIWidget.height;
      this.Forward = !this.Forward;
      this._collapsing = true;
      // Visibility switches at once; only the height is animated.
      this.Visible = this.Forward;
    }

    protected override void CreateControls()
    {
      base.CreateControls();
      // A rebuild resets the animation, so the panel starts closed and hidden and the open height
      // is measured again.
      this._collapsing = false;
      this.Forward = false;
      this._targetSize = 0;
      this.AddSeparatorSpacing();
      this.AddBlocks();
      this.Visible = this.Forward;
    }

    /// <summary>
    /// Each frame moves the height by a fifth of the target, so a full open or close takes about
    /// five frames. _targetSize is taken from the laid-out height on the first toggle.
    /// </summary>
    protected override void FrameUpdate()
    {
      if (!this._collapsing)
        return;
      int height = this.UIWidget.height;
      if (!this.Forward)
      {
        height -= Mathf.Max(1, this._targetSize / StepCoefficient);
        if (height <= 0)
        {
          height = 0;
          this._collapsing = false;
        }
      }
      else
      {
        height += Mathf.Max(1, this._targetSize / StepCoefficient);
        if (height >= this._targetSize)
        {
          height = this._targetSize;
          this._collapsing = false;
        }
      }
      this.UIWidget.height = height;
      // The parent relays out on every step so that surrounding controls follow the changing
      // height.
      this.Parent.Update();
    }

    private void AddBlocks()
    {
      this.AddBlockSpacing();
      DynamicControl dynamicControl = this.AddChild(new HorizontalLayout(HorizontalAnchor.Center));
      this._background = dynamicControl.AddChild<ArmyInformationBackground>();
      VerticalLayout layout = new VerticalLayout(VerticalAnchor.Center);
      this._background.AddChild(layout);
      ReportArmyDetailsInformation.CommonBonusData[] commonBonuses = this.GetPartyCommonBonuses(this._marchData.Party);
      this.HasBonuses = commonBonuses.Length != 0;
      // With no bonuses, the background and layout stay in place with no rows, and
      // dynamicControl.Update is skipped.
      if (!this.HasBonuses)
        return;
      for (int index = 0; index < commonBonuses.Length; ++index)
      {
        ReportArmyDetailsInformation.CommonBonusData commonBonusData = commonBonuses[index];
        layout.AddChild(new ArmyBonusItem(commonBonusData.Type, commonBonusData.Value));
      }
      dynamicControl.Update();
    }

    private ReportArmyDetailsInformation.CommonBonusData[] GetPartyCommonBonuses(BattlePartyData party)
    {
      // A missing party yields an empty array, which leaves HasBonuses false.
      if (party == null)
        return new ReportArmyDetailsInformation.CommonBonusData[0];
      BuildingData watchtower = DataHelper.GetBuildingByType(BuildingType.Watchtower, this._marchData.CityId);
      // Party bonuses need an attack march that is ForeignMarchData and a watchtower in the
      // march's city above level 16; hero bonuses need above level 18. For example, a level 18
      // watchtower shows party bonuses but no hero skills or armor.
      bool showPartyBonuses = this._marchData.Type == MarchType.Attack && this._marchData is ForeignMarchData && (watchtower != null && watchtower.Level > 16);
      bool showHeroBonuses = this._marchData.Type == MarchType.Attack && this._marchData is ForeignMarchData && (watchtower != null && watchtower.Level > 18);
      Dictionary<DataHelper.CommonBonus, float> dictionary = new Dictionary<DataHelper.CommonBonus, float>(20);
      List<BonusData> bonuses = party.Bonuses.List;
      if (showPartyBonuses && bonuses.Count > 0)
      {
        for (int index = 0; index < bonuses.Count; ++index)
        {
          var bonus = bonuses[index];
          // Each party bonus is mapped to its mail bonus type for the attacking side and appended
          // under that key.
          DataHelper.AppendBonus(dictionary, DataHelper.GetBonusMailBonus(bonus.Id, DataHelper.CommonBonusFilterType.BattleAttacker), bonus.Value);
        }
      }
      HeroData hero = party.Hero;
      if (showHeroBonuses && hero != null)
      {
        foreach (KeyValuePair<int, int> skill in hero.Skills)
        {
          HeroSkill heroSkill;
          // Keys are skill ids and values are skill levels; a skill or level that the dictionary
          // lacks is skipped.
          if (CoreBase.Game.Dictionary.HeroSkills.TryGetValue(skill.Key, out heroSkill))
          {
            HeroLevel heroLevel;
            if (heroSkill.Levels.TryGetValue(skill.Value, out heroLevel))
              DataHelper.AppendBonus(dictionary, DataHelper.GetHeroSkillMailAttackBonus(heroSkill.Type, DataHelper.CommonBonusFilterType.BattleAttacker), heroLevel.Value);
          }
        }
        foreach (var armor in hero.Armors.List)
        {
          if (CoreBase.Game.Dictionary.Armors.TryGetValue(armor.Id, out var armorData))
          {
            foreach (var materialBoostPair in armorData.MaterialBoosts)
            {
              // Sums only the material boosts whose class matches the armor's class. A zero total
              // is still appended and is then dropped by the zero filter below.
              float value = 0f;
              for (var index = 0; index < materialBoostPair.Value.Count; index++)
              {
                var materialBoost = materialBoostPair.Value[index];
                if (materialBoost.ClassType != armor.ClassType)
                  continue;
                value += materialBoost.Value;
              }
              DataHelper.AppendBonus(dictionary, DataHelper.GetHeroArmorMailAttackBonus(materialBoostPair.Key, DataHelper.CommonBonusFilterType.BattleAttacker), value);
            }
          }
        }
      }
      ReportArmyDetailsInformation.CommonBonusData[] commonBonusDataArray;
      // Wall defence goes into DefenceAll for foreign attack marches whatever the watchtower
      // level, adding to any value already there.
      if (this._marchData.Type == MarchType.Attack && this._marchData is ForeignMarchData && party.WallDefence > 0)
      {
        if (dictionary.ContainsKey(DataHelper.CommonBonus.DefenceAll))
          dictionary[DataHelper.CommonBonus.DefenceAll] += (float) party.WallDefence;
        else
          dictionary[DataHelper.CommonBonus.DefenceAll] = (float) party.WallDefence;
      }
      List<ReportArmyDetailsInformation.CommonBonusData> commonBonusDataList = new List<ReportArmyDetailsInformation.CommonBonusData>();
      foreach (KeyValuePair<DataHelper.CommonBonus, float> keyValuePair in dictionary)
      {
        // Totals that come to about zero produce no row.
        if (!Mathf.Approximately(keyValuePair.Value, 0.0f))
          commonBonusDataList.Add(new ReportArmyDetailsInformation.CommonBonusData()
          {
            Type = keyValuePair.Key,
            Value = keyValuePair.Value
          });
      }
      // Rows follow CommonBonus enum order, not the order the bonuses were gathered.
      commonBonusDataList.Sort((Comparison<ReportArmyDetailsInformation.CommonBonusData>) ((it1, it2) => (int) it1.Type - (int) it2.Type));
      commonBonusDataArray = new ReportArmyDetailsInformation.CommonBonusData[commonBonusDataList.Count];
      for (int index = 0; index < commonBonusDataArray.Length; ++index)
        commonBonusDataArray[index] = commonBonusDataList[index];
      return commonBonusDataArray;
    }

    /// <summary>
    /// These spacers are virtual, so derived panels can change the gap heights.
    /// </summary>
    protected virtual void AddBlockSpacing()
    {
      this.AddChild(new VBorderSpacingControl(4));
    }

    protected virtual void AddSeparatorSpacing()
    {
      this.AddChild(new VBorderSpacingControl(7));
    }

    private struct CommonBonusData
    {
      public DataHelper.CommonBonus Type;
      public float Value;
    }
}
