/*
 * Provides the news window's text. Plain labels are looked up in Language.listId on every read.
 * Title, Date, Content and Image instead each build a two-element JSONArray from two keys on first
 * access and cache it. Later reads return that cached array without consulting the table again, so
 * these four reflect the table as it was at first access.
 */
using SimpleJson;

public class XNews {
    /// <summary>
    /// These are backing caches for the four array properties. Each stays null until its matching
    /// getter first runs.
    /// </summary>
    private JSONArray _Title;
    private JSONArray _Date;
    private JSONArray _Content;
    private JSONArray _Image;

    public string BackToTop {
        get { return Language.listId["id8232"]; }
    }

    public string LatestNews {
        get { return Language.listId["id3415"]; }
    }

    public string ReadAll {
        get { return Language.listId["id8236"]; }
    }

    public string Win_Name {
        get { return Language.listId["id3296"]; }
    }

    public string BreakingNews {
        get { return Language.listId["id8225"]; }
    }

    public string PreviousNews {
        get { return Language.listId["id3416"]; }
    }

    public string ShowNextNews {
        get { return Language.listId["id8235"]; }
    }

    public string NoNews {
        get { return Language.listId["id8374"]; }
    }

    public JSONArray Title {
        get {
            // A non-null cache means the array was already built. Returning the same instance
            // means any change a caller makes to it shows up in later reads.
            if (_Title != null)
            {
                return _Title;
            }
            _Title = new JSONArray();
            // Order matters: the first key becomes element 0 and the second becomes element 1.
            _Title.Add(Language.listId["id3297"]);
            _Title.Add(Language.listId["id3298"]);
            return _Title;
        }
    }

    public JSONArray Date {
        get {
            if (_Date != null)
            {
                return _Date;
            }
            _Date = new JSONArray();
            _Date.Add(Language.listId["id3411"]);
            _Date.Add(Language.listId["id3412"]);
            return _Date;
        }
    }

    public JSONArray Content {
        get {
            if (_Content != null)
            {
                return _Content;
            }
            _Content = new JSONArray();
            _Content.Add(Language.listId["id3413"]);
            _Content.Add(Language.listId["id3414"]);
            return _Content;
        }
    }

    public JSONArray Image {
        get {
            if (_Image != null)
            {
                return _Image;
            }
            _Image = new JSONArray();
            _Image.Add(Language.listId["id3299"]);
            _Image.Add(Language.listId["id3410"]);
            return _Image;
        }
    }
}
