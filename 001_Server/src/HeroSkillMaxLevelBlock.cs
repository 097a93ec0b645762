/*
 * Shows a skill at its top level: the short description and the bonus of the hero's current level.
 * It reads the skill id from panel data on every refresh. It draws once when controls are created
 * and redraws on each HeroChanged event until Clean removes the handler.
 */
using Data;
using EZData;
using UnityEngine;

public class HeroSkillMaxLevelBlock : BaseBlock
{
    private int SkillId;

    private readonly EZData.Property<string> _privateCurrentLevelBonusTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateDescriptionProperty = new EZData.Property<string>();

    public HeroSkillMaxLevelBlock(string prefabPath = "Hero/HeroSkillMaxLevelBlock")
        : base(prefabPath)
    {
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
        // The first draw happens before subscribing, so the block is filled even if no hero event
        // ever arrives.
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
        // Re-read on each refresh, so a change to panel data's SkillId is picked up by the next
        // update.
        SkillId = Data.SkillId;
        int current = 0;

        var hero = CoreBase.Game.User.CurrentCity.Hero;

        if (hero.Skills.ContainsKey(SkillId))
        {
            current = hero.Skills[SkillId];
        }

        var skillData = CoreBase.Game.Dictionary.HeroSkills[SkillId];

        // A skill at level 0 shows 0 instead of reading the level table.
        float value = current > 0 ? skillData.Levels[current].Value : 0;

        Description = Language.Hero_Skills.Description_short[SkillId];

        // Spell power types show the raw value. The rest get a percent sign, so 25 becomes "25%".
        if (skillData.Type == Braredex.Vikings.Server.API.Dictionary.HeroSkillsType.SpellPowerPoints ||
                skillData.Type == Braredex.Vikings.Server.API.Dictionary.HeroSkillsType.SpellPowerRegainPoints)
        {
            CurrentLevelBonusText = value.ToString();
        }
        else
        {
            CurrentLevelBonusText = value + "%";
        }
    }
}
