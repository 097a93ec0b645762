/// <summary>
/// Player mail: tells the mail screens which bookmark the player picked.
/// </summary>
public class MailManager : BaseManager
{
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
