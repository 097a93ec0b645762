using Braredex.Vikings.Server.API;
using Data;

/// <summary>
/// The player's alliance: its wall, statistics and store, and for the leaders (Leader, ViceLeader,
/// Assistant) the membership applications. Without an alliance it says so.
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
        tabs.AddTab(WithBackground(new AllianceWallPanelContent(alliance)), "tab_icon_alliance_wall");
        tabs.AddTab(new AllianceStatisticsPanelContent(alliance.Id, true), "tab_icon_alliance_statistics");
        tabs.AddTab(new AllianceMarketContent(), "tab_icon_alliance_store");
        AllianceMemberRoleType role = CoreBase.Game.User.AllianceRole;
        if (role == AllianceMemberRoleType.Leader || role == AllianceMemberRoleType.ViceLeader || role == AllianceMemberRoleType.Assistant)
        {
            tabs.AddTab(new AllianceRequestsPanelContent(ApplicationsType), "tab_icon_alliance_requests");
        }
        tabs.SetSelectedIndex(Data != null ? Data.Get<int>("tab") : 0, false);
    }

    public static DynamicControl WithBackground(DynamicControl content)
    {
        BackgroundControl background = new BackgroundControl();
        background.IsFlexibleWidth = background.IsFlexibleHeight = true;
        background.AddChild(content);
        return background;
    }
}
