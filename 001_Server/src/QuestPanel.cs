/*
 * Builds a captioned quest panel from a helper resolved from the IoC container. A background gets
 * the helper's top border and a scroll holding the helper's description, spacing and an award
 * block. A 12-unit bottom spacer closes the layout.
 */
using Data;
using DictionaryInfo;


public class QuestPanel : CaptionPanel
{
    public QuestPanel()
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        _helper = IoCSetup.Resolve<IQuestPanelHelper>();

        Caption = Language.Quests_Dialog.Connected_Win_Name;
        
        var bg = AddChild(new BackgroundControl());
        
        _helper.AddTopBorder(bg);
        
        var scroll = bg.AddChild(new Scroll());

        _helper.AddDescription(scroll);
        _helper.AddSpacing(scroll);

        scroll.AddChild(new QuestAwardBlock());

        //Spacing
        bg.AddChild(new VBottomBorderSpacingControl(12));
    }

    private IQuestPanelHelper _helper;
}
