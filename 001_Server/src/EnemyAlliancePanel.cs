using Data;

/// <summary>
/// Another alliance ("alliance", "allianceId"): "[Tag] Name" as the caption; its buttons open the
/// alliance's statistics and wall.
/// </summary>
public class EnemyAlliancePanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        AllianceData alliance = Data.Get<AllianceData>("alliance");
        Caption = alliance != null ? string.Format("[{0}] {1}", alliance.Tag, alliance.Name) : Language.AnotherAlliance_Information_Dialog.Tab_Info;
    }

    public void StatisticsClick()
    {
        PanelManager.OpenAllianceStatistics(Data.Get<int>("allianceId"));
    }

    public void WallClick()
    {
        PanelManager.OpenAllianceWall(Data.Get<AllianceData>("alliance"));
    }
}
