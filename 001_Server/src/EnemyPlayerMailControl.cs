/*
 * Builds the mail tab for another player's profile: a message list plus an input field whose text
 * is sent to that player, with bookmark positions insertable into the message. The constructor
 * subscribes to the mail manager's BookmarkSelected event, CreateControls wires the input's
 * events, and Clean detaches all three handlers before the base cleanup.
 */
using UnityEngine;

public class EnemyPlayerMailControl : DynamicControl
{
    public Data.UserStatistic UserStatistic;
    private MailInputFieldControl _input;
    
    public EnemyPlayerMailControl(Data.UserStatistic userStatistic) : base("EmptyControlWithBackground")
    {
        UserStatistic = userStatistic;

        CoreBase.Game.MailManager.BookmarkSelected += BookmarkSelectedHandler;
    }

    public override void Clean()
    {
        // _input is null if CreateControls never ran, so its handlers are detached only when it
        // exists.
        if (_input != null)
        {
            _input.AddMarkClicked -= AddMarkKlickedHandler;
            _input.Clicked -= SendMessageHandler;
        }

        CoreBase.Game.MailManager.BookmarkSelected -= BookmarkSelectedHandler;
        base.Clean();
    }

    private void BookmarkSelectedHandler(Point bookmarkPosition)
    {
        if (_input != null)
        {
            _input.AddMark(bookmarkPosition);
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        IsFlexibleWidth = IsFlexibleHeight = true;

        AddTopBorder();
        AddChild(IoCSetup.Resolve<PrivateMailMessageList>());
        _input = IoCSetup.Resolve<MailInputFieldControl>();
        AddChild(_input);
        _input.AddMarkClicked += AddMarkKlickedHandler;
        _input.Clicked += SendMessageHandler;
    }

    private void SendMessageHandler(string v)
    {
        // Null or empty text sends nothing; otherwise the text goes to the viewed user's id, with
        // an empty string as the second argument.
        if (string.IsNullOrEmpty(v))
        {
            return;
        }

        CoreBase.Server.Mail.SendMessage(UserStatistic.User.Id, string.Empty, v);
    }

    private void AddMarkKlickedHandler()
    {
        PanelManager.OpenBookmarksPanel(true, false);
    }

    protected virtual void AddTopBorder()
    {
    }

    protected virtual void AddBottomSpacing(DynamicControl bg)
    {
    }
}
