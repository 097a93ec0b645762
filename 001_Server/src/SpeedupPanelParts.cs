using Braredex.Vikings.Server.API.Dictionary;
using Data;
using EZData;
using UnityEngine;

/// <summary>
/// The spacing of a speed-up panel, apart so a layout for another screen shape can replace it.
/// </summary>
public interface ISpeedupPanelHelper
{
    void BeforeBackgroundSpacing(CaptionPanel panel);

    void BackgroundTopSpacing(DynamicControl background);

    void AfterScrollSpacing(CaptionPanel panel);

    void ListItemSpacing(Scroll scroll);
}

/// <summary>
/// The common speed-up panel layout: thin borders around the background and between the items.
/// </summary>
public class SpeedupPanelHelper : ISpeedupPanelHelper
{
    public void BeforeBackgroundSpacing(CaptionPanel panel)
    {
        panel.AddChild(new VBorderSpacingControl(7));
    }

    public void BackgroundTopSpacing(DynamicControl background)
    {
        background.AddChild(new VBorderSpacingControl(20));
    }

    public void AfterScrollSpacing(CaptionPanel panel)
    {
        panel.AddChild(new VBottomBorderSpacingControl(7));
    }

    public void ListItemSpacing(Scroll scroll)
    {
        scroll.AddChild(new VBorderSpacingControl(7));
    }
}

/// <summary>
/// The head of a speed-up panel: what is being sped up, its time left and progress bar, refreshed
/// every frame from the panel data (QueueKey, CityId).
/// </summary>
public abstract class SpeedupBlock : DynamicControl
{
    private readonly Property<string> _privateTitleProperty = new Property<string>();
    private readonly Property<string> _privateTimeLeftProperty = new Property<string>();
    private readonly Property<float> _privateScrollValueProperty = new Property<float>();
    private readonly Property<Texture2D> _privateImageProperty = new Property<Texture2D>();
    private string _image;

    protected SpeedupBlock() : base("SpeedUp/SpeedupBlock")
    {
    }

    public Property<string> TitleProperty
    {
        get { return _privateTitleProperty; }
    }

    public string Title
    {
        get { return TitleProperty.GetValue(); }
        set { TitleProperty.SetValue(value); }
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

    public Property<Texture2D> ImageProperty
    {
        get { return _privateImageProperty; }
    }

    public Texture2D Image
    {
        get { return ImageProperty.GetValue(); }
        set { ImageProperty.SetValue(value); }
    }

    /// <summary>
    /// Reads the sped-up entry again: its title and picture, and its times.
    /// </summary>
    protected abstract void Refresh();

    protected override void CreateControls()
    {
        base.CreateControls();
        Refresh();
    }

    protected override void FrameUpdate()
    {
        base.FrameUpdate();
        if (Data != null && !IsPanelCleaning)
        {
            Refresh();
        }
    }

    protected void Show(string title, string image, BaseData timer)
    {
        Title = title;
        if (image != _image)
        {
            _image = image;
            SetImage(ImageProperty, image);
        }
        if (timer == null)
        {
            return;
        }
        TimeLeft = Helper.SecondsToString(timer.RemainingTime, " ");
        ScrollValue = timer.TotalTime > 0 ? (timer.TotalTime - timer.RemainingTime) / timer.TotalTime : 1f;
    }
}

/// <summary>
/// The building under construction or demolition ("isDestroy") that the panel speeds up.
/// </summary>
public class BuildingSpeedupBlock : SpeedupBlock
{
    protected override void Refresh()
    {
        bool isDestroy = Data.Get<bool>("isDestroy");
        BuildingData building = isDestroy
            ? DataHelper.GetBuildingDestroyData(Data.QueueKey, Data.CityId)
            : DataHelper.GetBuildingQueueData(Data.QueueKey, Data.CityId);
        if (building == null || building.Building == null)
        {
            return;
        }
        string title = isDestroy
            ? Language.Buildings.Name[building.Id] + " - " + Language.BuildingInfo.BuildingsRemovalInProgress
            : Language.Buildings.Name[building.Id] + " (" + Language.BuildingInfo.BuildingLevel + " " + building.Level + ")";
        DictionaryInfo.BuildingLevel level;
        string icon = building.Building.Levels.TryGetValue(System.Math.Max(1, building.Level), out level) ? level.Icon : building.Building.StoreIcon;
        Show(title, icon, building);
    }
}

/// <summary>
/// The units in training that the panel speeds up.
/// </summary>
public class UnitTrainingSpeedupBlock : SpeedupBlock
{
    protected override void Refresh()
    {
        UnitData data = DataHelper.GetUnitQueueData(Data.CityId, Data.QueueKey);
        if (data == null || data.Unit == null)
        {
            return;
        }
        Show(Helper.FormatNumberWithSeparator(data.Count) + " " + Language.Units.Name[(int)data.Id], data.Unit.Icon, data);
    }
}

/// <summary>
/// The march that the panel speeds up. DirectionEvent tells what the march is doing whenever that
/// changes: moving out or coming back.
/// </summary>
public class MarchSpeedupBlock : SpeedupBlock
{
    private MarchDirection _direction = MarchDirection.None;

    public event ParameterHandler<MarchDirection> DirectionEvent;

    protected override void Refresh()
    {
        MarchData march = DataHelper.GetMarchData(Data.CityId, Data.QueueKey);
        if (march == null)
        {
            return;
        }
        Show(GetTitle(march), null, march);

        MarchDirection direction;
        switch (march.Direction)
        {
            case MarchDirection.Return:
                direction = MarchDirection.MovingToHome;
                break;
            case MarchDirection.Assault:
                direction = MarchDirection.FinishCollecting;
                break;
            default:
                direction = MarchDirection.MovingToDestination;
                break;
        }
        if (direction != _direction)
        {
            _direction = direction;
            if (DirectionEvent != null)
            {
                DirectionEvent(direction);
            }
        }
    }

    private static string GetTitle(MarchData march)
    {
        string target = march.Location != null ? Helper.CoordToUIString(march.Location.Point, true) : string.Empty;
        return Language.CommandCenter_MarchMoreDetailed_Screen.Troop + " " + target;
    }
}
