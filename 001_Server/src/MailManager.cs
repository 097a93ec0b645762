using System.Collections.Generic;
using Data;

/// <summary>
/// Player mail: keeps the player's letters and reports (User.Mails) from the "mal.add" pushes, and
/// tells the mail screens which bookmark the player picked.
/// </summary>
public class MailManager : BaseManager
{
    public MailManager()
    {
        CoreBase.Server.Mail.MailsAdded += data =>
        {
            Apply(User.Mails, UpdateTypes.Add, Items(data, n => new MailData(n)), m => m.Key);
            TotalCount = data.Data["c"].AsInt;
            Changed?.Invoke();
        };
    }

    /// <summary>
    /// Mails came: a part of the list, or a new one.
    /// </summary>
    public event EmptyHandler Changed;

    /// <summary>
    /// How many mails the server holds; more than User.Mails until every part is fetched.
    /// </summary>
    public int TotalCount { get; private set; }

    /// <summary>
    /// The mails held, newest first.
    /// </summary>
    public List<MailData> GetMails()
    {
        List<MailData> mails = new List<MailData>(User.Mails.Values);
        mails.Sort((a, b) => b.Date.CompareTo(a.Date));
        return mails;
    }

    /// <summary>
    /// The player picked a bookmark to put in a letter; its place.
    /// </summary>
    public event ParameterHandler<Point> BookmarkSelected;

    /// <summary>
    /// Called by the bookmarks list when the player picks a bookmark for a letter.
    /// </summary>
    public void SelectBookmark(Point point)
    {
        if (BookmarkSelected != null)
        {
            BookmarkSelected(point);
        }
    }
}
