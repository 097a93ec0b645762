/*
 * Shows a tabbed profile for the user passed in as "user" panel data, captioned with that user's
 * name. Another player's profile gets three tabs: stats, hero and mail. The current user's own
 * profile gets only stats and their own hero content. The "activeTab" data then picks which tab
 * opens.
 */
using UnityEngine;

public class EnemyPlayerPanel : CaptionPanel
{
    public enum EnemyPlayerPanelTab
    {
        Info,
        Hero,
        Mail
    }

    private TabControl _tabs;

    public EnemyPlayerPanel()
    {
    }

    protected override void CreateControls()
    {
        DontCleanPanel = true;

        Data.UserStatistic userStatistic = this.GetData<Data.UserStatistic>("user");

        // Without user data the panel goes back and returns before base.CreateControls, so nothing
        // is built.
        if (userStatistic == null)
        {
            PanelManager.Back();
            return;
        }

        Data.UserData userData = userStatistic.User;

        base.CreateControls();
        
        if (userData != null)
        {
            Caption = DataHelper.GetUserName(userData);
        }

        _tabs = AddTabControl();

        _tabs.AddTab(IoCSetup.Resolve<EnemyPlayerStatsControl>(), TabButtonIcons.Player).Text = Language.Information_AboutOtherPlayers_Dialog.Tab_Player;

        // Tab indices depend on this check: 0 is stats and 1 is hero, while 2 is mail only for
        // other players.
        if (userData.Id != CoreBase.Game.User.Id)
        {
            _tabs.AddTab(IoCSetup.Resolve<EnemyHeroTabControl>(userStatistic), TabButtonIcons.Hero).Text = Language.Information_AboutOtherPlayers_Dialog.Tab_Hero;
            _tabs.AddTab(IoCSetup.Resolve<EnemyPlayerMailControl>(userStatistic), TabButtonIcons.Mail).Text = Language.Information_AboutOtherPlayers_Dialog.Tab_Mail;
        }
        else
        {
            _tabs.AddTab(IoCSetup.Resolve<HeroContent>(), TabButtonIcons.Hero).Text = Language.Information_AboutOtherPlayers_Dialog.Tab_Hero;
        }

        EnemyPlayerPanelTab Tab = this.GetData<EnemyPlayerPanelTab>("activeTab");

        switch (Tab)
        {
            case EnemyPlayerPanelTab.Info:
                SetTab(0);
                break;
            case EnemyPlayerPanelTab.Hero:
                SetTab(1);
                break;
            case EnemyPlayerPanelTab.Mail:
                // An own profile has no tab at index 2, so a Mail request falls back to the stats
                // tab.
                if (userData.Id != CoreBase.Game.User.Id)
                {
                    SetTab(2);
                }
                else
                {
                    SetTab(0);
                }
                break;
        }
    }

    protected virtual TabControl AddTabControl()
    {
        return (TabControl)AddChild(new TabControl());
    }

    public void SetTab(int index)
    {
        _tabs.SetSelectedIndex(index, false);
    }
}
