/*
 * Captioned panel that lists items of a group named in its panel data. CreateControls adds the
 * helper's top border, sets the caption from the "captionName" entry and creates the content.
 * Reset rebuilds the items, but does nothing when "itemType" or "itemGroup" is None. Subclasses
 * can replace both the content and the rebuild through the two virtual methods.
 */
using Braredex.Vikings.Server.API.Dictionary;

public class RequirementItemPanel : CaptionPanel
{
    protected RequirementItemContent Content { get; set; }
    
    protected IRequirementItemPanelHelper PanelHelper
    {
        get
        {
            // The helper is resolved on first access and then cached, so the IoC lookup runs only
            // once per panel.
            return _requirementItemPanelHelper ?? (_requirementItemPanelHelper = IoCSetup.Resolve<IRequirementItemPanelHelper>());
        }
    }
    
    private IRequirementItemPanelHelper _requirementItemPanelHelper;
    
    public RequirementItemPanel()
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        PanelHelper.AddTopBorder(this);
        Caption = Data.Get<string>("captionName");
        CreateContent ();
    }

    protected override void Reset ()
    {
        base.Reset();
        RebuildItems();
    }

    protected virtual void CreateContent()
    {
        Content = new RequirementItemContent();
        AddChild(Content);
    }

    protected virtual void RebuildItems()
    {
        var itemType = Data.Get<ItemType> ("itemType");
        if (itemType == ItemType.None)
        {
            return;
        }

        var itemGroup = Data.Get<ItemGroup>("itemGroup");
        if (itemGroup == ItemGroup.None)
        {
            return;
        }
            
        Content.RebuildItems(itemGroup);
    }
}
