/*
 * Shows one AllianceRequestData as a row. The constructor fills the Name, Information and Date
 * properties from the request. The avatar loads through SetContentVisible, and _avatarLoaded keeps
 * that to one load per creation. Clean clears the flag, so a row that is created again loads its
 * avatar again.
 */
using Data;

/// <summary>
/// One membership request (an application or an invitation): the player's name with alliance tag,
/// city level, the date, and the avatar, loaded when the row first becomes visible.
/// </summary>
public class AllianceRequestsControl : ControlWithAvatar
{
    private readonly AllianceRequestData _request;

    /// <summary>
    /// Set once InitAvatar has run, and cleared only by Clean.
    /// </summary>
    private bool _avatarLoaded;

    private readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateInformationProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateDateProperty = new EZData.Property<string>();

    public EZData.Property<string> NameProperty
    {
        get
        {
            return _privateNameProperty;
        }
    }

    public string Name
    {
        get
        {
            return NameProperty.GetValue();
        }
        set
        {
            NameProperty.SetValue(value);
        }
    }

    public EZData.Property<string> InformationProperty
    {
        get
        {
            return _privateInformationProperty;
        }
    }

    public string Information
    {
        get
        {
            return InformationProperty.GetValue();
        }
        set
        {
            InformationProperty.SetValue(value);
        }
    }

    public EZData.Property<string> DateProperty
    {
        get
        {
            return _privateDateProperty;
        }
    }

    public string Date
    {
        get
        {
            return DateProperty.GetValue();
        }
        set
        {
            DateProperty.SetValue(value);
        }
    }

    public AllianceRequestsControl(AllianceRequestData request)
        : base("AlliancePanel/AllianceRequestsControl")
    {
        _request = request;
        // Two-digit day and month, four-digit year, then 24-hour time.
        Date = request.Date.ToString("dd.MM.yyyy HH:mm");
        // A request without a user still shows its date, but Name and Information stay unset.
        if (request.User != null)
        {
            Name = DataHelper.GetUserNameWithAllianceTag(request.User);
            // Information holds the user's PowerTotal, with thousands separators.
            Information = Helper.FormatNumberWithSeparator(request.User.PowerTotal);
        }
    }

    public AllianceRequestData Request
    {
        get
        {
            return _request;
        }
    }

    /// <summary>
    /// The avatar loads the first time the row is shown.
    /// </summary>
    public void SetContentVisible(bool visible)
    {
        // Calls made while hidden or before the view exists leave the flag false, so a later
        // visible call still loads the avatar.
        if (visible && !_avatarLoaded && IsCreated)
        {
            _avatarLoaded = true;
            // A request without a user passes a null photo.
            InitAvatar(_request.User != null ? _request.User.Photo : null);
        }
    }

    public override void Clean()
    {
        _avatarLoaded = false;
        base.Clean();
    }
}
