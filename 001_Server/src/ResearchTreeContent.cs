/*
 * Shows the research tree of one ResearchClass by loading the matching prefab into a
 * ResearchTreeItem. It relays the item's Clicked events with the chosen ResearchType. Subclasses
 * add the top spacing. An unknown class is logged and leaves the content without an item.
 */
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public abstract class ResearchTreeContent : DynamicControl
{
    public event ParameterHandler<ResearchType> Clicked;

    public ResearchClass ResearchClass { get; private set; }

    private ResearchTreeItem _researchContent;

    protected ResearchTreeContent(ResearchClass researchClass, string prefab) : base(prefab)
    {
        ResearchClass = researchClass;
    }

    public override void Clean()
    {
        // Unsubscribes from the item created in CreateControls before base cleanup.
        if (_researchContent != null)
        {
            _researchContent.Clicked -= ClickedHandler;
        }
        base.Clean();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        IsFlexibleHeight = IsFlexibleWidth = true;

        TopSpacing();

        switch (ResearchClass)
        {
            case ResearchClass.Economic:
                _researchContent = new ResearchTreeItem("Research/ResearchEconomy");
                break;
            case ResearchClass.Forces:
                _researchContent = new ResearchTreeItem("Research/ResearchForces");
                break;
            case ResearchClass.Spy:
                _researchContent = new ResearchTreeItem("Research/ResearchSpy");
                break;
            case ResearchClass.Learning:
                _researchContent = new ResearchTreeItem("Research/ResearchLearning");
                break;
            case ResearchClass.Hero:
                _researchContent = new ResearchTreeItem("Research/ResearchHero");
                break;
            default:
                CoreBase.LogError("UNKNOWN RESEARCH CLASS: " + ResearchClass);
                break;
        }

        if (_researchContent != null)
        {
            _researchContent.Clicked += ClickedHandler;
            AddChild(_researchContent);
        }
    }

    protected abstract void TopSpacing();

    private void ClickedHandler(ResearchType researchType)
    {
        // Forwards only when someone listens.
        if (Clicked != null)
        {
            Clicked(researchType);
        }
    }

    protected override void VisibleChanged()
    {
        base.VisibleChanged();

        // Visibility is pushed to the item's GameObject, which may not exist yet.
        if (_researchContent == null || _researchContent.Instance == null)
        {
            return;
        }

        _researchContent.Instance.SetActive(Visible);
    }
}
