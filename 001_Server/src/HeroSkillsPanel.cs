/*
 * A caption panel showing the general skill tree. Clicking a skill opens the details panel for
 * that skill in this panel's city.
 */
using UnityEngine;
using Data;

public class HeroSkillsPanel : CaptionPanel
{
    private SkillTreeItem _researchContent;

    public HeroSkillsPanel()
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        DontCleanPanel = true;
        Caption = Language.PalaceWarrior_HeroSkills_Screen.Win_Name;

        // Unlike the category panel, the tree is constructed directly rather than resolved, with
        // false as its second argument.
        _researchContent = new SkillTreeItem("Hero/HeroSkillsTree", false);
        _researchContent.Clicked += ClickedHandler;
        AddChild(_researchContent);
    }

    private void ClickedHandler(int skillId)
    {
        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<HeroSkillDetailsPanel>(),
                new PanelData
                {
					CityId = Data.CityId,
                    SkillId = skillId
                });
    }
}
