using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Data;
using EZData;

/// <summary>
/// The head of a march's details: a sentence on what the march does (by its type, direction and
/// whose it is), the time left and the progress bar. It follows the march through
/// MarchManager.QueueChanged and refreshes the time each second.
/// </summary>
public abstract class MarchInfoBase : DynamicControl
{
    private readonly MarchBaseData _marchBase;
    private readonly Property<string> _privateDescriptionProperty = new Property<string>();
    private readonly Property<string> _privateTimeLeftProperty = new Property<string>();
    private readonly Property<float> _privateScrollValueProperty = new Property<float>();
    private readonly Property<bool> _privateRightUnknownVisibleProperty = new Property<bool>();
    private int _shownSeconds = -1;

    protected MarchInfoBase(MarchBaseData march, string prefab) : base(prefab)
    {
        _marchBase = march;
        // Whose the march is stays hidden until the watchtower is high enough to name the sender.
        RightUnknownVisible = !IsMyMarch && !DataHelper.CanShowMarchValue(march, DataHelper.WATCHTOWER_LEVEL_MARCH_USER_NAME);
    }

    public MarchBaseData MarchBase
    {
        get { return _marchBase; }
    }

    public bool IsMyMarch
    {
        get { return _marchBase is MarchData; }
    }

    public Property<string> DescriptionProperty
    {
        get { return _privateDescriptionProperty; }
    }

    public string Description
    {
        get { return DescriptionProperty.GetValue(); }
        set { DescriptionProperty.SetValue(value); }
    }

    public Property<string> TimeLeftProperty
    {
        get { return _privateTimeLeftProperty; }
    }

    public string TimeLeft
    {
        get { return TimeLeftProperty.GetValue(); }
        set { TimeLeftProperty.SetValue(value); }
    }

    public Property<float> ScrollValueProperty
    {
        get { return _privateScrollValueProperty; }
    }

    public float ScrollValue
    {
        get { return ScrollValueProperty.GetValue(); }
        set { ScrollValueProperty.SetValue(value); }
    }

    public Property<bool> RightUnknownVisibleProperty
    {
        get { return _privateRightUnknownVisibleProperty; }
    }

    public bool RightUnknownVisible
    {
        get { return RightUnknownVisibleProperty.GetValue(); }
        set { RightUnknownVisibleProperty.SetValue(value); }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        UpdateData();
        UpdateTime();
        CoreBase.Game.MarchManager.QueueChanged += QueueChangedHandler;
    }

    public override void Clean()
    {
        CoreBase.Game.MarchManager.QueueChanged -= QueueChangedHandler;
        base.Clean();
    }

    protected override void FrameUpdate()
    {
        base.FrameUpdate();
        int seconds = (int)_marchBase.RemainingTime;
        if (seconds != _shownSeconds)
        {
            UpdateTime();
        }
    }

    /// <summary>
    /// The march of this block changed on the server (Update) or is gone (Remove).
    /// </summary>
    protected virtual void MarchChanged(UpdateTypes type, int cityId, string key)
    {
        if (type == UpdateTypes.Update)
        {
            UpdateData();
        }
    }

    protected virtual void UpdateTime()
    {
        _shownSeconds = (int)_marchBase.RemainingTime;
        bool timeKnown = DataHelper.CanShowMarchValue(_marchBase, DataHelper.WATCHTOWER_LEVEL_MARCH_ARRIVE_TIME);
        TimeLeft = timeKnown ? Helper.SecondsToString(_marchBase.RemainingTime, " ") : Language.CommandCenter_MarchMoreDetailed_Screen.TimeOfArrivalIsUnknown;
        float total = _marchBase.TotalTime;
        ScrollValue = timeKnown && total > 0 ? (total - _marchBase.RemainingTime) / total : 0f;
    }

    protected virtual void UpdateData()
    {
        switch (_marchBase.Type)
        {
            case MarchType.Spy:
                Description = GetSpyDescription();
                break;
            case MarchType.Reinforce:
                Description = GetReinforceDescription();
                break;
            case MarchType.Support:
            case MarchType.SupportSend:
            case MarchType.Trade:
                Description = GetSupportDescription();
                break;
            default:
                Description = GetAttackDescription();
                break;
        }
    }

    protected abstract string GetAttackDescription();

    protected abstract string GetReinforceDescription();

    protected abstract string GetSpyDescription();

    protected abstract string GetSupportDescription();

    /// <summary>
    /// The sentence with the names put into it highlighted.
    /// </summary>
    protected string GetDescriptionText(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        return "[FFE49C]" + text.Replace("{0}", "[-][FEDF03]{0}[-][FFE49C]").Replace("{1}", "[-][FEDF03]{1}[-][FFE49C]") + "[-]";
    }

    /// <summary>
    /// The player's own place in the march: the town it left, or the place a foreign march heads
    /// for.
    /// </summary>
    protected string GetMyLocationName()
    {
        if (IsMyMarch)
        {
            CityData city = CoreBase.Game.User.GetCity(_marchBase.CityId);
            return city != null ? Helper.CoordToUIString(city.Point, true) : string.Empty;
        }
        return GetLocationName(_marchBase.Location);
    }

    /// <summary>
    /// The other side's place: the target of an own march, the sender's town of a foreign one.
    /// </summary>
    protected string GetOtherLocationName()
    {
        if (IsMyMarch)
        {
            return GetLocationName(_marchBase.Location);
        }
        return _marchBase.User != null ? GetLocationName(_marchBase.User.Location) : string.Empty;
    }

    /// <summary>
    /// The other player: the owner of an own march's target, the sender of a foreign one.
    /// </summary>
    protected string GetOtherUserName()
    {
        UserData user = IsMyMarch ? (_marchBase.Location != null ? _marchBase.Location.User : null) : _marchBase.User;
        return user != null ? DataHelper.GetUserName(user) : Language.CommandCenter_MarchMoreDetailed_Screen.Unknown;
    }

    private static string GetLocationName(LocationData location)
    {
        if (location == null)
        {
            return string.Empty;
        }
        string name = (int)location.Type < Language.Locations.Name.Count ? (string)Language.Locations.Name[(int)location.Type] : string.Empty;
        return (string.IsNullOrEmpty(name) ? string.Empty : name + " ") + Helper.CoordToUIString(location.Point, true);
    }

    private void QueueChangedHandler(UpdateTypes type, int cityId, List<string> keys)
    {
        if (cityId == _marchBase.CityId && keys.Contains(_marchBase.TimerKey))
        {
            MarchChanged(type, cityId, _marchBase.TimerKey);
        }
    }
}
