using Data;

/// <summary>
/// Another alliance ("alliance", "allianceId"): "[Tag] Name" as the caption, its statistics and
/// its wall.
/// </summary>
public class EnemyAlliancePanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        AllianceData alliance = Data.Get<AllianceData>("alliance");
        int allianceId = alliance != null ? alliance.Id : Data.Get<int>("allianceId");
        Caption = alliance != null ? string.Format("[{0}] {1}", alliance.Tag, alliance.Name) : Language.AnotherAlliance_Information_Dialog.Tab_Info;
        TabControl tabs = (TabControl)AddChild(new TabControl());
        tabs.AddTab(new AllianceStatisticsPanelContent(allianceId, true), "tab_icon_alliance_statistics");
        if (alliance != null)
        {
            tabs.AddTab(AlliancePanel.WithBackground(new AllianceWallPanelContent(alliance)), "tab_icon_alliance_wall");
        }
        tabs.SetSelectedIndex(0, false);
    }
}
