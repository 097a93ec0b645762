/*
 * A caption panel with two tabs of skill trees, main skills and monster skills, both built for the
 * setId held in panel data. Clicking a skill in either tree opens a details panel. When setId is
 * zero or less, this is the editable panel; otherwise it is the set details panel, with the
 * notEditable flag and setId passed along.
 */
using UnityEngine;
using Data;

public class HeroSkillsCategoryPanel : CaptionPanel
{
    protected TabControl _tab;

    public HeroSkillsCategoryPanel()
    {
    }

    protected virtual void TopBorder(){}

    protected override void CreateControls()
    {
        base.CreateControls();

        Caption = Language.PalaceWarrior_HeroSkills_Screen.Win_Name;
        DontCleanPanel = true;

        _tab = new TabControl("HeroSKillsTabButton", "TabControl");
        AddChild(_tab);

        TopBorder();

        int setId = Data.Get<int>("setId");

        // The boolean passed with the prefab path is false here and true for the monster tree.
        SkillTreeItem heroSkills = IoCSetup.Resolve<SkillTreeItem>("Hero/Tree/HeroSkillsTree", false, setId);
        heroSkills.Clicked += ClickedHandler;
        var tabButton = CreateTab(heroSkills,
                            Language.PalaceWarrior_HeroSkills_Screen.TabMainSkills,
                            TabButtonIcons.NormalSkills,
                            "blue_1");

        heroSkills.TreeTabButton = tabButton;

        SkillTreeItem monsterSkills = IoCSetup.Resolve<SkillTreeItem>("Hero/Tree/HeroSkillsTreeMonster", true, setId);
        monsterSkills.Clicked += ClickedHandler;
        tabButton = CreateTab(monsterSkills,
                            Language.PalaceWarrior_HeroSkills_Screen.TabInvadersSkills,
                            TabButtonIcons.MonsterSkills,
                            "green_1");
        monsterSkills.TreeTabButton = tabButton;
        monsterSkills.UpdatePoints();

        // Reopens on the tab stored in panel data when one was given; otherwise TabControl's
        // default selection stays.
        if (Data.Contain("tabIndex"))
            _tab.SetSelectedIndex(Data.Get<int>("tabIndex"));
    }

    private TabButton CreateTab(DynamicControl tabContent, string tabName, string spriteIcon, string counterSpriteIcon)
    {
        // Returns null if called before the tab control exists; CreateControls builds the tab
        // control first.
        if (_tab == null) return null;

        var button = _tab.AddTab(tabContent, spriteIcon);
        button.Text = tabName;
        button.CounterSpriteIcon = counterSpriteIcon;

        return button;
    }

    /// <summary>
    /// Builds a new PanelData instead of passing this one on, so only the city and skill travel,
    /// plus the two set keys for sets.
    /// </summary>
    private void ClickedHandler(int skillId)
    {
        int setId = Data.Get<int>("setId");

        if (setId <= 0)
        {
            PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<HeroSkillDetailsPanel>(),
                new PanelData
                {
                    CityId = Data.CityId,
                    SkillId = skillId
                });
        }
        else
        {
            var data = new PanelData() { CityId = Data.CityId, SkillId = skillId };
            data.Set("notEditable", Data.Get<bool>("notEditable"));
            data.Set("setId", Data.Get<int>("setId"));

            PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<HeroSetSkillDetailsPanel>(), data);
        }
    }
}
