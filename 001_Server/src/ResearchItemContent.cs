/*
 * Builds the detail page of one research: a scroll holding the description, improve, progress,
 * requirement and bonus blocks, with spacers around the middle group. Subclasses supply the
 * borders added before and after the scroll. The research type is stored on Data before the blocks
 * are added.
 */
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public abstract class ResearchItemContent : DynamicControl
{
    public ResearchType ResearchType { get; private set; }

    protected ResearchItemContent(ResearchType researchType)
        : base("EmptyControl")
    {
        ResearchType = researchType;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Scroll scroll;
        IsFlexibleHeight = IsFlexibleWidth = true;

        PreScrollBorder();
        scroll = AddChild<Scroll>();
        PostScrollBorder();

        Data.ResearchType = ResearchType;

        scroll.AddChild(IoCSetup.Resolve<ResearchDescriptionBlock>(true));
        scroll.AddChild(new VBorderSpacingControl(3));
        scroll.AddChild(new ResearchImproveBlock());
        scroll.AddChild(new ResearchProgressBlock());
        scroll.AddChild(new ResearchRequirementBlock());
        scroll.AddChild(new VBorderSpacingControl(3));
        scroll.AddChild(IoCSetup.Resolve<ResearchBonusBlock>());
    }

    protected abstract void PreScrollBorder();
    protected abstract void PostScrollBorder();

}
