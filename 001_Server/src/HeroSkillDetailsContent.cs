/*
 * Builds the scrolling body of the skill details screen and decides which status blocks are
 * visible. A description block always comes first. With the notEditable flag in panel data, only a
 * set-info block and a max-level block follow; otherwise requirement, improve, max-level and
 * no-points blocks follow. On creation and on every HeroChanged event, UpdateControls recomputes
 * visibility from the skill's current level, its maximum and the free points of the pool its
 * category uses. Blocks not created in the chosen mode stay null and are skipped.
 */
using UnityEngine;
using Data;

public class HeroSkillDetailsContent : DynamicControl
{
    public int SkillId;
    private Scroll _scroll;
    private HeroSetSkillInfoBlock _blockInfo;
    private HeroSkillImproveBlock _blockImprove;
    private HeroSkillNoPointsBlock _blockNoPoints;
    private HeroSkillMaxLevelBlock _blockMaxLevel;
    private HeroSkillRequirementBlock _blockRequirement;

    public HeroSkillDetailsContent()
        : base("EmptyControlWithBackground")
    {
        _layoutType = LayoutType.Vertical;
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        IsFlexibleHeight = IsFlexibleWidth = true;

        _scroll = new Scroll();

        AddTopSpacing();
        AddChild(_scroll);
        AddBottomSpacing();

        bool notEditable = Data.Get<bool>("notEditable");

        _scroll.AddChild(IoCSetup.Resolve<HeroSkillDescriptionBlock>());

        if (notEditable)
        {
            _blockInfo = _scroll.AddChild<HeroSetSkillInfoBlock>();
            _blockMaxLevel = (HeroSkillMaxLevelBlock)_scroll.AddChild(
                new HeroSkillMaxLevelBlock());
        }
        else
        {
            _blockRequirement = _scroll.AddChild<HeroSkillRequirementBlock>();

            _blockImprove = (HeroSkillImproveBlock)_scroll.AddChild(
                new HeroSkillImproveBlock());

            _blockMaxLevel = (HeroSkillMaxLevelBlock)_scroll.AddChild(
                new HeroSkillMaxLevelBlock());

            _blockNoPoints = (HeroSkillNoPointsBlock)_scroll.AddChild(
                new HeroSkillNoPointsBlock());
        }

        UpdateControls();
        CoreBase.Server.Hero.HeroChanged += HeroChangedHandler;
    }

    /// <summary>
    /// These are overridable so subclasses can change the gaps. They are called before and after
    /// the scroll is added, so the scroll sits between them.
    /// </summary>
    protected virtual void AddTopSpacing()
    {
        AddChild(new VBorderSpacingControl(11));
    }

    protected virtual void AddBottomSpacing()
    {
        AddChild(new VBottomBorderSpacingControl(12));
    }

    protected override void UpdateControls()
    {
        SkillId = Data.SkillId;

        int current = 0;

        var hero = CoreBase.Game.User.CurrentCity.Hero;
        if (hero.Skills.ContainsKey(SkillId))
        {
            current = hero.Skills[SkillId];
        }

        var skillData = CoreBase.Game.Dictionary.HeroSkills[SkillId];

        int freePoints = CoreBase.Game.User.CurrentCity.Hero.FreePoints;
        if (skillData.Category == Braredex.Vikings.Server.API.Dictionary.HeroSkillCategory.Monster)
        {
            freePoints = CoreBase.Game.User.CurrentCity.Hero.FreePointsMonster;
        }

        // Any learned level counts as requirements met. Only at level 0 are the level-1
        // requirements checked against the hero.
        bool requirementsDone = current > 0;

        if (!requirementsDone)
        {
            requirementsDone = !DataHelper.GetHeroSkillRequirementProblems(SkillId, 1, hero);
        }

        // For example, with max 3, at level 3 only the max-level block shows. At level 2 with no
        // free points, the no-points block shows instead of improve.
        if (_blockImprove != null)
            _blockImprove.Visible = current < skillData.MaxLevel && freePoints > 0;

        if (_blockNoPoints != null)
            _blockNoPoints.Visible = requirementsDone && current < skillData.MaxLevel && freePoints < 1;

        if (_blockMaxLevel != null)
            _blockMaxLevel.Visible = requirementsDone && current == skillData.MaxLevel;

        if (_blockRequirement != null)
            _blockRequirement.Visible = !requirementsDone;

        // In read-only mode the info block shows whenever the max-level block is hidden, so
        // exactly one of the two is visible.
        if (_blockInfo != null)
            _blockInfo.Visible = _blockMaxLevel != null && !_blockMaxLevel.Visible;
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Server.Hero.HeroChanged -= HeroChangedHandler;
    }

    private void HeroChangedHandler(UpdateTypes type, HeroEventData data) { UpdateControls(); }
}
