using Braredex.Vikings.Server.API;
using Data;

/// <summary>
/// The player's alliance: its buttons open the alliance's wall, statistics and store, and for the
/// leaders (Leader, ViceLeader, Assistant) it holds the membership applications. Without an
/// alliance it says so.
/// </summary>
public class AlliancePanel : CaptionPanel
{
    /// <summary>
    /// The tree does not name the request kinds; the applications are taken to come as this kind.
    /// </summary>
    public const MessageType ApplicationsType = MessageType.ClanMail4;

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Alliance_PlayerIn_Dialog.Tab_MyClan;
        AllianceData alliance = CoreBase.Game.User.Alliance;
        if (alliance == null || alliance.Id == 0)
        {
            AddChild(new MessageBlock(Language.Alliance_PlayerNotIn_Dialog.YouCanCreateYourOwnClan)).IsFlexibleHeight = true;
            return;
        }
        TabControl tabs = (TabControl)AddChild(new TabControl());
        AllianceMemberRoleType role = CoreBase.Game.User.AllianceRole;
        if (role == AllianceMemberRoleType.Leader || role == AllianceMemberRoleType.ViceLeader || role == AllianceMemberRoleType.Assistant)
        {
            tabs.AddTab(new AllianceRequestsPanelContent(ApplicationsType), "tab_icon_alliance_requests");
        }
        tabs.SetSelectedIndex(Data != null ? Data.Get<int>("tab") : 0, false);
    }

    public void WallClick()
    {
        PanelManager.OpenAllianceWall(CoreBase.Game.User.Alliance);
    }

    public void StatisticsClick()
    {
        PanelManager.OpenAllianceStatistics(CoreBase.Game.User.Alliance.Id);
    }

    public void StoreClick()
    {
        PanelManager.OpenAllianceStore();
    }
}
