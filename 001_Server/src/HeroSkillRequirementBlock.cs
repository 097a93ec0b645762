/*
 * Lists the requirements that block learning the first level of a skill. On each HeroSkillUpdated
 * call it sets the caption and clears old rows. It then asks DataHelper for the problems of
 * upgrading the panel's skill to level 1 in the panel's city and adds one spaced row per
 * requirement. With nothing to list, it hides itself.
 */
using Data;
using EZData;
using UnityEngine;

public class HeroSkillRequirementBlock : BaseBlock
{
    private readonly EZData.Property<string> _privateRequirementsTextProperty = new EZData.Property<string>();

    public HeroSkillRequirementBlock() : base("Hero/HeroSkillRequirementBlock")
    {

    }

    public EZData.Property< string > RequirementsTextProperty
    {
        get
        {
            return _privateRequirementsTextProperty;
        }
    }
    public string RequirementsText
    {
        get
        {
            return RequirementsTextProperty.GetValue();
        }
        set
        {
            RequirementsTextProperty.SetValue(value);
        }
    }

    public override Transform ContentTransform
    {
        get { return Instance.transform.Find("Table"); }
    }

    protected override void HeroSkillUpdated()
    {
        base.HeroSkillUpdated();
        RequirementsText = string.Format(Language.PalaceWarrior_AnySkill_Screen.RequirementsForUpgradingSkillUpToLevelN, 1);

        // The caption above is set even without panel data.
        if (Data == null) return;

        // Clearing first keeps repeated updates from stacking duplicate rows.
        CleanChilds();

        int SkillId = Data.SkillId;

        var problems = DataHelper.GetHeroSkillUpgradeProblems(SkillId, 1, Data.CityId);
        if (problems == null || problems.Requirements.Count == 0)
        {
            Visible = false;
            return;
        }

        foreach (var requirement in problems.Requirements)
        {
            AddChild(new VBorderSpacingControl(6));
            AddChild(new RequirementBlockItem(requirement));
        }

        Visible = true;
    }
}
