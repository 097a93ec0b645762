/*
 * Lets the player raise a skill by one level from its details screen. UpdateControls reads the
 * hero's current level and fills the caption, current and next bonus, available points and
 * description. It also sets CanLearn from the requirements, the level cap and the points pool of
 * the skill's category. ImproveClick sends the upgrade request for the panel's city and skill, and
 * the heroSkillImproveWaiting flag then holds off further clicks until a HeroChanged event or an
 * error reply arrives. Both server events are subscribed when controls are created and
 * unsubscribed in Clean.
 */
using System;

using Data;
using EZData;
using ConnectServer;
using UnityEngine;

public class HeroSkillImproveBlock : BaseBlock
{
    /// <summary>
    /// CheckHeroSkillRequirement also sets this flag just before the panel goes back, so no request
    /// is sent from a closing screen.
    /// </summary>
    private bool heroSkillImproveWaiting;
    private int SkillId;

    /// <summary>
    /// Each backing property is exposed twice below: as the Property object, and as a plain value
    /// accessor that calls GetValue and SetValue on it.
    /// </summary>
    private readonly EZData.Property<string> _privateBlockCaptionTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateCurrentLevelBonusTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateNextLevelBonusTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privatePointsPriceTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateImproveBtnTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateDescriptionProperty = new EZData.Property<string>();
    private readonly EZData.Property<bool> _privateCanLearnProperty = new EZData.Property<bool>();

    public HeroSkillImproveBlock(string prefabPath = "Hero/HeroSkillImproveBlock")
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
    public EZData.Property< string > PointsPriceTextProperty
    {
        get
        {
            return _privatePointsPriceTextProperty;
        }
    }
    public string PointsPriceText
    {
        get
        {
            return PointsPriceTextProperty.GetValue();
        }
        set
        {
            PointsPriceTextProperty.SetValue(value);
        }
    }
    public EZData.Property< string > ImproveBtnTextProperty
    {
        get
        {
            return _privateImproveBtnTextProperty;
        }
    }
    public string ImproveBtnText
    {
        get
        {
            return ImproveBtnTextProperty.GetValue();
        }
        set
        {
            ImproveBtnTextProperty.SetValue(value);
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
    public EZData.Property< bool > CanLearnProperty
    {
        get
        {
            return _privateCanLearnProperty;
        }
    }
    public bool CanLearn
    {
        get
        {
            return CanLearnProperty.GetValue();
        }
        set
        {
            CanLearnProperty.SetValue(value);
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // Cached before UpdateControls runs, because UpdateControls reads this field rather than
        // panel data.
        SkillId = Data.SkillId;

        CoreBase.Server.Hero.HeroChanged += HeroChangedHandler;
        Server.BasePlugin.Waiting += WaitingHandler;
        UpdateControls();
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Server.Hero.HeroChanged -= HeroChangedHandler;
        Server.BasePlugin.Waiting -= WaitingHandler;
    }

    /// <summary>
    /// A rejected request (an error reply) ends the wait, so Improve works again.
    /// </summary>
    private void WaitingHandler(string message, CommandWaitingType type, int error)
    {
        if (error != 0)
        {
            heroSkillImproveWaiting = false;
        }
    }

    public virtual void ImproveClick()
    {
        // The waiting flag blocks repeat clicks until the next HeroChanged event or an error reply
        // clears it.
        if (heroSkillImproveWaiting) return;
        heroSkillImproveWaiting = true;

        SoundManager.Instance.PlaySoundByName("skill_up", string.Empty);

        // Reads the ids straight from panel data rather than from the cached SkillId.
        CoreBase.Server.Hero.UpgradeHeroSkill(Data.CityId, Data.SkillId);
    }

    private void HeroChangedHandler(UpdateTypes type, HeroEventData data) {
        // Any hero change, not only one for this skill, clears the flag and redraws.
        heroSkillImproveWaiting = false;
        UpdateControls();
    }

    protected override void UpdateControls()
    {
        base.UpdateControls();

        int current = 0;
        Data.HeroData model = CoreBase.Game.User.CurrentCity.Hero;
        if (model.Skills.ContainsKey(SkillId))
        {
            current = model.Skills[SkillId];
        }

        // A learned skill counts as unlocked. At level 0, the level-1 requirements are checked
        // against the hero.
        bool requirementsDone = current > 0;

        if (!requirementsDone)
        {
            requirementsDone = !DataHelper.GetHeroSkillRequirementProblems(SkillId, 1, model);
        }

        var skillData = CoreBase.Game.Dictionary.HeroSkills[SkillId];

        float value = current > 0 ? skillData.Levels[current].Value : 0;
        // Clamped to MaxLevel: with MaxLevel 5, level 3 gives 4, and levels 4 and 5 both give 5.
        int nextLevel = current + 1 < skillData.MaxLevel ? current + 1 : skillData.MaxLevel;

        float nextValue = skillData.Levels[nextLevel].Value;

        BlockCaptionText = string.Format(Language.PalaceWarrior_AnySkill_Screen.ImprovementOfSkillUpToLevel, nextLevel);

        // Spell power types show raw numbers. Other types show percents, so a value of 12 reads
        // "12%".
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

        ImproveBtnText = Language.Common.Improve;

        // Shows the hero's points in the pool matching the skill's category: FreePointsMonster for
        // the monster category, FreePoints otherwise.
        if (skillData.Category == Braredex.Vikings.Server.API.Dictionary.HeroSkillCategory.Monster)
        {
            PointsPriceText = CoreBase.Game.User.CurrentCity.Hero.FreePointsMonster.ToString();
        }
        else
        {
            PointsPriceText = CoreBase.Game.User.CurrentCity.Hero.FreePoints.ToString();
        }

        Description = Language.Hero_Skills.Description_short[SkillId];

        // Computed first with general points, then replaced for monster skills, so each category
        // is judged only by its own pool. For example, 0 general and 2 monster points allow
        // learning a monster skill but not a general one.
        CanLearn = requirementsDone && current < skillData.MaxLevel &&
                             CoreBase.Game.User.CurrentCity.Hero.FreePoints > 0;

        if (skillData.Category == Braredex.Vikings.Server.API.Dictionary.HeroSkillCategory.Monster)
        {
            CanLearn = requirementsDone && current < skillData.MaxLevel &&
                                 CoreBase.Game.User.CurrentCity.Hero.FreePointsMonster > 0;
        }

        // Runs on every refresh, including the first, so the check can close the panel as soon as
        // the level is reached.
        CheckHeroSkillRequirement(current);
    }

    /// <summary>
    /// When panel data carries a positive requiredLevel, reaching that level sets the waiting flag
    /// and goes back to the previous panel. For example, requiredLevel 3 closes the screen once the
    /// upgrade to 3 arrives through HeroChanged. A zero or negative value leaves the screen open.
    /// </summary>
    private void CheckHeroSkillRequirement(int currentLevel)
    {
        int requiredLevel = Data.Get<int>("requiredLevel");

        if (requiredLevel > 0)
        {
            if (currentLevel >= requiredLevel)
            {
                heroSkillImproveWaiting = true;
                PanelManager.Back();
            }
        }
    }
}
