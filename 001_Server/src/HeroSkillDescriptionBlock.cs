/*
 * Fills a skill description block from the current city's hero and the skill dictionary: the
 * current level's value, the gain from the next level, an icon and a header text that subclasses
 * build from the current and maximum level. The skill id is read once from panel data when
 * controls are created. Every HeroChanged event redraws the block until Clean removes the handler.
 */
using UnityEngine;

public abstract class HeroSkillDescriptionBlock : DescriptionBlock
{
    private int SkillId;

    protected HeroSkillDescriptionBlock(string prefab = null)
        : base(!string.IsNullOrEmpty(prefab) ? prefab : "Hero/HeroSkillDescriptionBlock", false)
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        IsLock = false;
        SkillId = Data.SkillId;
        UpdateControls();
        CoreBase.Server.Hero.HeroChanged += HeroChangedHandler;
    }

    private void HeroChangedHandler(UpdateTypes type, Data.HeroEventData data)
    {
        UpdateControls();
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Server.Hero.HeroChanged -= HeroChangedHandler;
    }

    protected override void UpdateControls()
    {
        int current = 0;

        var hero = CoreBase.Game.User.CurrentCity.Hero;
        if (hero.Skills.ContainsKey(SkillId))
        {
            current = hero.Skills[SkillId];
        }

        var skillData = CoreBase.Game.Dictionary.HeroSkills[SkillId];

        float value = current > 0 ? skillData.Levels[current].Value : 0;
        int nextLevel = current + 1 < skillData.MaxLevel ? current + 1 : skillData.MaxLevel;

        AdditionalInfo = GetAdditionalInfoString(current, skillData.MaxLevel);
        AdditionalInfoVisibility = true;

        if (CoreBase.Game.Dictionary.HeroSkills[SkillId].Icon != null)
            SetImage(BuildingImageProperty, CoreBase.Game.Dictionary.HeroSkills[SkillId].Icon);

        // The second argument is the gain from the next level. For example, level 2 worth 10 and
        // level 3 worth 15 give 10 and 5. At max level, nextLevel equals current, so the gain is
        // 0.
        Description = string.Format(Language.Hero_Skills.Description[SkillId], value,
                                    skillData.Levels[nextLevel].Value - value);
    }

    protected abstract string GetAdditionalInfoString(int currentLevel, int maxLevel);
}
