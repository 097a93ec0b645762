/// <summary>
/// A caption panel for one skill: it titles itself with the skill's localized name from
/// Data.SkillId, runs the overridable TopBorder hook, then adds the resolved details content.
/// </summary>
public class HeroSkillDetailsPanel : CaptionPanel
{
    private int SkillId;

    public HeroSkillDetailsPanel()
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        IsFlexibleHeight = IsFlexibleWidth = true;

        SkillId = Data.SkillId;
        Caption = Language.Hero_Skills.Name[SkillId];

        TopBorder();
        AddChild(IoCSetup.Resolve<HeroSkillDetailsContent>());
    }

    protected virtual void TopBorder(){}
}
