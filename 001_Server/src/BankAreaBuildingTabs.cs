using System.Collections.Generic;
using Data;
using DictionaryInfo;

/// <summary>
/// The alliance members in the market, each with its Help button to send resources.
/// </summary>
public class AllianceMembersHelpContent : AllianceChangeInfoControl
{
    public AllianceMembersHelpContent()
        : base("EmptyControlWithBackground")
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        IsFlexibleWidth = IsFlexibleHeight = true;
        Fill();
    }

    protected override void AllianceInfoChanged(UpdateTypes type)
    {
        LockUpdate();
        CleanChilds();
        Fill();
        LockUpdate(false);
    }

    private void Fill()
    {
        List<AllianceMemberData> members = CoreBase.Game.User.AllianceMembers.List.FindAll(m => m.User != null && m.User.Id != CoreBase.Game.User.Id);
        if (CoreBase.Game.User.Alliance == null || members.Count == 0)
        {
            AddChild(new MessageBlock(Language.Alliance_PlayerNotIn_Dialog.YouCanCreateYourOwnClan)).IsFlexibleHeight = true;
            return;
        }
        Scroll scroll = (Scroll)AddChild(new Scroll());
        scroll.IsFlexibleWidth = scroll.IsFlexibleHeight = true;
        foreach (AllianceMemberData member in members)
        {
            scroll.AddChild(new AllianceMemberBlock(member));
        }
    }
}

/// <summary>
/// The tabs of this area in BuildingPanel.Tabs: the own profile and the statistics in the castle,
/// the alliance members to help in the market. Registered once at start.
/// </summary>
public static class BankAreaBuildingTabs
{
    private static bool _registered;

    [System.Runtime.CompilerServices.ModuleInitializer]
    public static void Register()
    {
        if (_registered)
        {
            return;
        }
        _registered = true;
        BuildingPanel.AddTab(BuildingType.Castle, TabButtonIcons.Player, building => new CastleProfileContainer(null));
        BuildingPanel.AddTab(BuildingType.Castle, "tab_icon_statistics", building => new CastleStatisticsContent());
        BuildingPanel.AddTab(BuildingType.Market, "tab_icon_alliance_help", building => new AllianceMembersHelpContent());
    }
}
