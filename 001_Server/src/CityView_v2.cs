// Stand-in for the city scene's view: no city is drawn, so the city counts as loaded once the game has started.
/// <summary>
/// The city view. CityLoaded is raised in the frame after a handler is added while the game is
/// started (the stand-in city is loaded at once), so a handler added on GameStarted still gets it.
/// </summary>
public class CityView_v2
{
    private static CityView_v2 _instance;

    private EmptyHandler _cityLoaded;

    public static CityView_v2 Instance
    {
        get
        {
            return _instance ?? (_instance = new CityView_v2());
        }
    }

    public event EmptyHandler CityLoaded
    {
        add
        {
            _cityLoaded += value;
            if (CoreBase.Game != null && CoreBase.Game.IsStarted)
            {
                Helper.Wait1Frame(RaiseCityLoaded, "CityView_v2.CityLoaded");
            }
        }
        remove
        {
            _cityLoaded -= value;
        }
    }

    private void RaiseCityLoaded()
    {
        if (_cityLoaded != null && CoreBase.Game != null && CoreBase.Game.IsStarted)
        {
            _cityLoaded();
        }
    }
}
