using System;
using System.Collections;
using System.Collections.Generic;
using Data;
using SimpleJson;
using UnityEngine;

/// <summary>
/// A kingdom of the world map: "id", "n" name, "w" the type of its wonder.
/// </summary>
public class KingdomInfo
{
    public int Id;
    public string Name;
    public int WonderType;

    public KingdomInfo(JSONNode node)
    {
        Id = node["id"].AsInt;
        Name = node["n"];
        WonderType = node["w"].AsInt;
    }
}

/// <summary>
/// Knows the kingdoms of the world map ("kng.*" pushes, asked for with "act.kng" once each game
/// has started) and its places ("wld.add", into User.WorldLocations), and leads the world view to
/// a place.
/// </summary>
public class KingdomManager : BaseManager
{
    public KingdomManager()
    {
        KingdomsById = new Dictionary<int, KingdomInfo>();
        CoreBase.Server.Kingdom.KingdomsChanged += (type, data) => Apply(KingdomsById, type, Items(data, n => new KingdomInfo(n)), k => k.Id);
        CoreBase.Server.Kingdom.LocationsChanged += (type, data) => Apply(User.WorldLocations, type, Items(data, n => new WorldLocationData(n)), l => l.Point);
    }

    public Dictionary<int, KingdomInfo> KingdomsById { get; private set; }

    /// <summary>
    /// Raised when a screen asks the world view to show a place.
    /// </summary>
    public event ParameterHandler<Point> NavigationRequested;

    /// <summary>
    /// Starts the coroutine that asks for the kingdoms once each time a game has started.
    /// </summary>
    public void StartCoroutine()
    {
        CoreBase.Instance.StartCoroutine(KingdomsCoroutine());
    }

    /// <summary>
    /// Shows the place on the world map, first closing the open screens when asked to.
    /// </summary>
    public void NavigateToLocation(Point point, bool closePanels)
    {
        if (closePanels)
        {
            PanelManager.CloseAll();
        }
        if (NavigationRequested != null)
        {
            NavigationRequested(point);
        }
    }

    /// <summary>
    /// True when the place is the player's own and a march of that town stands there.
    /// </summary>
    public bool IsMyResourceLocation(WorldLocationData location, int cityId)
    {
        return DataHelper.IsMyResourceLocation(location) && DataHelper.GetMarchByPoint(location.Point, cityId) != null;
    }

    private IEnumerator KingdomsCoroutine()
    {
        bool requested = false;
        while (true)
        {
            if (CoreBase.Game.IsStarted && !requested)
            {
                CoreBase.Server.Kingdom.RequestKingdoms();
            }
            requested = CoreBase.Game.IsStarted;
            yield return new WaitForSeconds(1f);
        }
    }
}
