/*
 * Lists the requirements that DataHelper reports for training a unit or for a building's next
 * level, and rebuilds the list whenever buildings or units update. Both update hooks call
 * ShowOwnRequirements. It reads the panel data, gets the problem Condition, clears the old rows,
 * and then either hides the block or sets the caption and calls FillRequirements. FillRequirements
 * adds a spacer and a Row for each requirement. Each Row works out its own name, level label and
 * icon when its controls are created.
 */
using Braredex.Vikings.Server.API.Dictionary;
using EZData;
using UnityEngine;

/// <summary>
/// Lists the requirements that are still unmet, one row each, and hides itself when none are. By
/// itself it shows those of the unit ("unitId") or of the building's next level ("buildingData" /
/// "building") in the panel data; subclasses may fill it from elsewhere with FillRequirements.
/// </summary>
public class RequirementBlock : BaseBlock
{
    /// <summary>
    /// Holds the caption text. ShowOwnRequirements sets it to the training or improve heading
    /// before it adds the rows.
    /// </summary>
    private readonly Property<string> _privateRequirementsTextProperty = new Property<string>();

    public RequirementBlock() : this("Blocks/Requirement")
    {
    }

    public RequirementBlock(string prefabName) : base(prefabName)
    {
    }

    public Property<string> RequirementsTextProperty
    {
        get { return _privateRequirementsTextProperty; }
    }

    public string RequirementsText
    {
        get { return RequirementsTextProperty.GetValue(); }
        set { RequirementsTextProperty.SetValue(value); }
    }

    /// <summary>
    /// Adds one row per requirement of problems below the rows already there.
    /// </summary>
    protected void FillRequirements(DictionaryInfo.Condition problems)
    {
        // A null condition adds nothing and leaves visibility as it was. ShowOwnRequirements has
        // already hidden the block for a null result before it gets here.
        if (problems == null)
        {
            return;
        }
        foreach (DictionaryInfo.RequirementBase requirement in problems.Requirements)
        {
            // A spacer of 6 comes before every row, the first included, so the list is separated
            // from the caption above it.
            AddChild(new VBorderSpacingControl(6));
            AddChild(new Row(requirement));
        }
    }

    protected override void BuildingsUpdated()
    {
        base.BuildingsUpdated();
        // The base update runs first, then the rows are rebuilt from the current panel data.
        ShowOwnRequirements();
    }

    protected override void UnitsUpdated()
    {
        base.UnitsUpdated();
        ShowOwnRequirements();
    }

    private void ShowOwnRequirements()
    {
        // With no panel data, the earlier rows and visibility stay as they were.
        if (Data == null)
        {
            return;
        }

        DictionaryInfo.Condition problems;
        string caption;
        // "unitId" is checked before the building keys, so data that carries both shows the unit's
        // training requirements.
        if (Data.Contain("unitId"))
        {
            DictionaryInfo.Unit unit;
            if (!CoreBase.Game.Dictionary.Units.TryGetValue(Data.Get<UnitId>("unitId"), out unit))
            {
                // An unknown unit id returns before CleanChilds, so any rows already shown stay.
                return;
            }
            problems = DataHelper.GetUpgradeProblems(Data.CityId, unit.Obtains, 1, 1f);
            caption = Language.Units_Dialog.RequirementsForTrainingWarrior;
        }
        else if (Data.Contain("buildingData") || Data.Contain("building"))
        {
            Data.BuildingData buildingData = Data.Get<Data.BuildingData>("buildingData");
            // "buildingData" wins over "building". With only "building" present the level is 0, so
            // the requirements are those for level 1. For example, Level 3 with MaxLevel 5 asks
            // for level 4, and Level 5 hides the block.
            DictionaryInfo.Building building = buildingData != null ? buildingData.Building : Data.Get<DictionaryInfo.Building>("building");
            int level = buildingData != null ? buildingData.Level : 0;
            // No building, or one already at its top level, has no next level to require anything
            // for.
            if (building == null || level >= building.MaxLevel)
            {
                Visible = false;
                return;
            }
            problems = DataHelper.GetUpgradeProblems(Data.CityId, level + 1, building);
            caption = Language.BuildingInfo.RequirementImprove;
        }
        else
        {
            // Data without any of the three keys leaves the block untouched.
            return;
        }

        // Old rows are removed only once a condition has been looked up, so an empty result hides
        // the block without leaving stale rows behind.
        CleanChilds();
        if (problems == null || problems.Requirements.Count == 0)
        {
            Visible = false;
            return;
        }
        RequirementsText = caption;
        FillRequirements(problems);
        // The block is made visible only after the caption and rows are in place.
        Visible = true;
    }

    /// <summary>
    /// One requirement: what is needed, its level and its icon.
    /// </summary>
    public class Row : DynamicControl
    {
        /// <summary>
        /// The requirement is read in CreateControls, not in the constructor, so the text and icon
        /// are resolved when the row is built.
        /// </summary>
        private readonly DictionaryInfo.RequirementBase _requirement;
        private readonly Property<Texture2D> _privateIconImageProperty = new Property<Texture2D>();
        private readonly Property<string> _privateTextProperty = new Property<string>();

        public Row(DictionaryInfo.RequirementBase requirement) : base("Blocks/RequirementItem")
        {
            _requirement = requirement;
        }

        public Property<Texture2D> IconImageProperty
        {
            get { return _privateIconImageProperty; }
        }

        public Texture2D IconImage
        {
            get { return IconImageProperty.GetValue(); }
            set { IconImageProperty.SetValue(value); }
        }

        public Property<string> TextProperty
        {
            get { return _privateTextProperty; }
        }

        public string Text
        {
            get { return TextProperty.GetValue(); }
            set { TextProperty.SetValue(value); }
        }

        protected override void CreateControls()
        {
            base.CreateControls();

            // These are the defaults for a requirement of any other type: an empty name, the
            // building-level label and no icon. Text then holds only the bracketed level.
            string name = string.Empty;
            string levelText = Language.BuildingInfo.BuildingLevel;
            string icon = null;
            DictionaryInfo.BuildingRequirement building = _requirement as DictionaryInfo.BuildingRequirement;
            DictionaryInfo.ResearchRequirement research = _requirement as DictionaryInfo.ResearchRequirement;
            DictionaryInfo.HeroSkillRequirement skill = _requirement as DictionaryInfo.HeroSkillRequirement;
            if (building != null)
            {
                // The name is taken by BuildingId whether or not the dictionary has the building;
                // only the icon needs the dictionary entry.
                name = Language.Buildings.Name[building.BuildingId];
                DictionaryInfo.Building model;
                if (CoreBase.Game.Dictionary.Buildings.TryGetValue(building.BuildingId, out model))
                {
                    icon = model.StoreIcon;
                }
            }
            else if (research != null)
            {
                // Research requirements get no icon and switch to the research-level label.
                name = Language.Researches.Name[(int)research.ResearchType];
                levelText = Language.BuildingInfo.ResearchLevel;
            }
            else if (skill != null)
            {
                name = Language.Hero_Skills.Name[skill.SkillId];
                DictionaryInfo.HeroSkill model;
                if (CoreBase.Game.Dictionary.HeroSkills.TryGetValue(skill.SkillId, out model))
                {
                    icon = model.Icon;
                }
            }
            // For example, a building requirement with Level 3 becomes "<building name> (<building
            // level label> 3)".
            Text = string.Format("{0} ({1} {2})", name, levelText, _requirement.Level);
            // SetImage is called only when an icon path was found; otherwise IconImage is left
            // unset.
            if (!string.IsNullOrEmpty(icon))
            {
                SetImage(IconImageProperty, icon);
            }
        }
    }
}
