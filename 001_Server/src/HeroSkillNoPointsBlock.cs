/*
 * Shows a skill that could be raised but has no points left: a caption naming the next level, the
 * short description, and the current and next level bonuses. On each refresh it pulls the skill id
 * from panel data and the level from the current city's hero. It draws once after controls are
 * created and again on each HeroChanged event, and stops listening in Clean.
 * HeroSkillDetailsContent decides when it is visible.
 */
using Data;
using EZData;
using UnityEngine;

public class HeroSkillNoPointsBlock : BaseBlock
{
    private int SkillId;

    private readonly EZData.Property<string> _privateBlockCaptionTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateCurrentLevelBonusTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateNextLevelBonusTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateDescriptionProperty = new EZData.Property<string>();

    public HeroSkillNoPointsBlock(string prefabPath = "Hero/HeroSkillNoPointsBlock")
        : base(prefabPath)
    {
    }

    public EZData.Property< string > BlockCaptionTextProperty
    {
        get
        {
            return _privateBlockCaptionTextProperty;
        }
    }
    public string BlockCaptionText
    {
        get
        {
            return BlockCaptionTextProperty.GetValue();
        }
        set
        {
            BlockCaptionTextProperty.SetValue(value);
        }
    }
    public EZData.Property< string > CurrentLevelBonusTextProperty
    {
        get
        {
            return _privateCurrentLevelBonusTextProperty;
        }
    }
    public string CurrentLevelBonusText
    {
        get
        {
            return CurrentLevelBonusTextProperty.GetValue();
        }
        set
        {
            CurrentLevelBonusTextProperty.SetValue(value);
        }
    }
    public EZData.Property< string > NextLevelBonusTextProperty
    {
        get
        {
            return _privateNextLevelBonusTextProperty;
        }
    }
    public string NextLevelBonusText
    {
        get
        {
            return NextLevelBonusTextProperty.GetValue();
        }
        set
        {
            NextLevelBonusTextProperty.SetValue(value);
        }
    }
    public EZData.Property< string > DescriptionProperty
    {
        get
        {
            return _privateDescriptionProperty;
        }
    }
    public string Description
    {
        get
        {
            return DescriptionProperty.GetValue();
        }
        set
        {
            DescriptionProperty.SetValue(value);
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Filled before the HeroChanged handler is attached, so the first view does not wait for
        // an event.
        UpdateControls();

        CoreBase.Server.Hero.HeroChanged += HeroChangedHandler;
    }

    private void HeroChangedHandler(UpdateTypes type, HeroEventData data) { UpdateControls(); }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Server.Hero.HeroChanged -= HeroChangedHandler;
    }

    protected override void UpdateControls()
    {
        // Re-read on each refresh rather than cached, so the block follows the current panel data.
        SkillId = Data.SkillId;
        int current = 0;

        var hero = CoreBase.Game.User.CurrentCity.Hero;
        if (hero.Skills.ContainsKey(SkillId))
        {
            current = hero.Skills[SkillId];
        }

        var skillData = CoreBase.Game.Dictionary.HeroSkills[SkillId];

        // Level 0 shows 0 as the current bonus without indexing the level table.
        float value = current > 0 ? skillData.Levels[current].Value : 0;

        // Same clamp as the improve block: one level up, but never past MaxLevel. For example,
        // with MaxLevel 4, levels 2, 3 and 4 give 3, 4 and 4.
        int nextLevel = current + 1 < skillData.MaxLevel ? current + 1 : skillData.MaxLevel;
        float nextValue = skillData.Levels[nextLevel].Value;

        // The caption names the target level, so at level 0 it reads as an improvement up to level
        // 1.
        BlockCaptionText = string.Format(Language.PalaceWarrior_AnySkill_Screen.ImprovementOfSkillUpToLevel, nextLevel);

        Description = Language.Hero_Skills.Description_short[SkillId];

        // Spell power types show raw numbers and the rest show percents. For example, current 5
        // and next 8 read "5%" and "8%".
        if (skillData.Type == Braredex.Vikings.Server.API.Dictionary.HeroSkillsType.SpellPowerPoints ||
                skillData.Type == Braredex.Vikings.Server.API.Dictionary.HeroSkillsType.SpellPowerRegainPoints)
        {
            CurrentLevelBonusText = value.ToString();
            NextLevelBonusText = nextValue.ToString();
        }
        else
        {
            CurrentLevelBonusText = value + "%";
            NextLevelBonusText = nextValue + "%";
        }
    }
}
