// Stand-in for the city/world view switch: no view is drawn, so a switch is instant.
using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// Switches the game view between the city and the world map. The stand-in engine draws neither,
/// so a switch is done at once.
/// </summary>
public class ViewSwitcher
{
    private static ViewSwitcher _instance;

    public static ViewSwitcher Instance
    {
        get { return _instance ?? (_instance = new ViewSwitcher()); }
    }

    public event EmptyHandler ViewChanged;

    public bool IsSwitching { get; private set; }

    public GUILocationType CurrentViewType { get; private set; } = GUILocationType.City;

    public void Switch(GUILocationType viewType)
    {
        if (CurrentViewType == viewType)
        {
            return;
        }
        CurrentViewType = viewType;
        if (ViewChanged != null)
        {
            ViewChanged();
        }
    }
}
