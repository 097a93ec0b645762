/*
 * Holds the hero-skill UI blocks: a description block with a "current/max" level line, a read-only
 * block showing a skill's level and bonus from a saved hero set, and a row naming one unmet skill
 * requirement. HeroSetSkillInfoBlock reads SkillId, CityId and "setId" from its panel data in
 * UpdateInfo. It runs UpdateInfo once at creation and again on each HeroSetChanged event, and
 * unsubscribes in Clean.
 */
using Braredex.Vikings.Server.API.Dictionary;
using EZData;
using UnityEngine;

/// <summary>
/// The skill details' description block; its level line reads "Level current/max".
/// </summary>
public class HeroSkillLevelDescriptionBlock : HeroSkillDescriptionBlock
{
    /// <summary>
    /// With current level 3 of 10 this gives the localized level word followed by "3/10".
    /// </summary>
    protected override string GetAdditionalInfoString(int currentLevel, int maxLevel)
    {
        return string.Format("{0} {1}/{2}", Language.PalaceWarrior_AnySkill_Screen.Level, currentLevel, maxLevel);
    }
}

/// <summary>
/// The skill's level and bonus as saved in the hero set "setId" (for the set's read-only skill
/// details).
/// </summary>
public class HeroSetSkillInfoBlock : BaseBlock
{
    private readonly Property<string> _privateLevelTextProperty = new Property<string>();
    private readonly Property<string> _privateBonusTextProperty = new Property<string>();
    private readonly Property<string> _privateDescriptionProperty = new Property<string>();

    public HeroSetSkillInfoBlock() : base("Hero/HeroSetSkillInfoBlock")
    {
    }

    public Property<string> LevelTextProperty
    {
        get { return _privateLevelTextProperty; }
    }

    public string LevelText
    {
        get { return LevelTextProperty.GetValue(); }
        set { LevelTextProperty.SetValue(value); }
    }

    public Property<string> BonusTextProperty
    {
        get { return _privateBonusTextProperty; }
    }

    public string BonusText
    {
        get { return BonusTextProperty.GetValue(); }
        set { BonusTextProperty.SetValue(value); }
    }

    public Property<string> DescriptionProperty
    {
        get { return _privateDescriptionProperty; }
    }

    public string Description
    {
        get { return DescriptionProperty.GetValue(); }
        set { DescriptionProperty.SetValue(value); }
    }

    public override void Clean()
    {
        CoreBase.Game.HeroManager.HeroSetChanged -= HeroSetChangedHandler;
        base.Clean();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Filling the texts before subscribing means they are set even if no set change ever
        // arrives.
        UpdateInfo();
        CoreBase.Game.HeroManager.HeroSetChanged += HeroSetChangedHandler;
    }

    private void UpdateInfo()
    {
        int skillId = Data.SkillId;
        // The skill is read by indexer, not TryGetValue, so the panel data's SkillId is expected
        // to exist in the dictionary.
        DictionaryInfo.HeroSkill skill = CoreBase.Game.Dictionary.HeroSkills[skillId];
        // Level stays 0 when the city has no set under "setId" or the set has no entry for this
        // skill, since a missed TryGetValue leaves its out value at default.
        int level = 0;
        HeroSetData set;
        if (CoreBase.Game.User.GetCity(Data.CityId).Hero.Sets.TryGetValue(Data.Get<int>("setId"), out set))
        {
            set.Skills.TryGetValue(skillId, out level);
        }
        // Level 0 skips Levels entirely and shows 0; level 2 reads Levels[2].Value.
        float value = level > 0 ? skill.Levels[level].Value : 0;
        LevelText = string.Format("{0} {1}/{2}", Language.PalaceWarrior_AnySkill_Screen.Level, level, skill.MaxLevel);
        // Points bonuses show the bare number and others add a percent sign, so a value of 5 shows
        // as "5" or "5%".
        BonusText = HeroHelper.IsPointsBonus(skill.Type) ? value.ToString() : value + "%";
        Description = Language.Hero_Skills.Description_short[skillId];
    }

    /// <summary>
    /// Any update type and any set ids trigger a refresh, with no check that this block's set is
    /// among them.
    /// </summary>
    private void HeroSetChangedHandler(UpdateTypes type, System.Collections.Generic.List<int> setIds)
    {
        UpdateInfo();
    }
}

/// <summary>
/// The details of a skill as saved in a hero set; its data also holds "setId" and "notEditable".
/// </summary>
public class HeroSetSkillDetailsPanel : HeroSkillDetailsPanel
{
}

/// <summary>
/// One unmet requirement of a skill: a skill, research or building with the level it needs, and
/// the skill's icon.
/// </summary>
public class RequirementBlockItem : BaseBlock
{
    private readonly DictionaryInfo.RequirementBase _requirement;
    private readonly Property<Texture2D> _privateIconImageProperty = new Property<Texture2D>();
    private readonly Property<string> _privateTextProperty = new Property<string>();

    public RequirementBlockItem(DictionaryInfo.RequirementBase requirement) : base("Hero/HeroSkillRequirementItem")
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
        // If the requirement matches none of the three kinds, the name stays empty and the text
        // begins with the bracketed level.
        string name = string.Empty;
        DictionaryInfo.HeroSkillRequirement skill = _requirement as DictionaryInfo.HeroSkillRequirement;
        DictionaryInfo.ResearchRequirement research = _requirement as DictionaryInfo.ResearchRequirement;
        DictionaryInfo.BuildingRequirement building = _requirement as DictionaryInfo.BuildingRequirement;
        // Each "as" cast yields null for other types, so at most one branch runs, checked in the
        // order skill, research, building.
        if (skill != null)
        {
            name = Language.Hero_Skills.Name[skill.SkillId].Value;
            DictionaryInfo.HeroSkill info;
            // Only skill requirements can get an icon, and only when the skill is in the
            // dictionary with a non-empty icon name.
            if (CoreBase.Game.Dictionary.HeroSkills.TryGetValue(skill.SkillId, out info) && !string.IsNullOrEmpty(info.Icon))
            {
                SetImage(IconImageProperty, info.Icon);
            }
        }
        else if (research != null)
        {
            name = Language.Researches.Name[(int)research.ResearchType].Value;
        }
        else if (building != null)
        {
            name = Language.Buildings.Name[building.BuildingId].Value;
        }
        // A level-5 requirement named N reads "N (5 Level)", with the level word localized.
        Text = string.Format("{0} ({1} {2})", name, _requirement.Level, Language.PalaceWarrior_AnySkill_Screen.Level);
    }
}
