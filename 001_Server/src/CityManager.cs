using System.Collections;
using Data;
using SimpleJson;
using UnityEngine;

/// <summary>
/// Keeps the player's towns and their resources up to date from the "cty.*" pushes.
/// </summary>
public class CityManager : BaseManager
{
    public CityManager()
    {
        CoreBase.Server.City.CityChanged += CityChangedHandler;
        CoreBase.Server.City.CityResourceChanged += CityResourceChangedHandler;
    }

    public event EmptyHandler ResourcesChanged;

    /// <summary>
    /// Starts the coroutine that tells the screens once a second that the stocks moved, while a
    /// town has a resource with a gain or a loss.
    /// </summary>
    public void Init()
    {
        CoreBase.Instance.StartCoroutine(ResourcesCoroutine());
    }

    /// <summary>
    /// Called after the game was in the background for the given seconds. The stocks follow the
    /// server clock (CityResourceData.Value), so they are right already; the screens are told.
    /// </summary>
    public void UpdateResourceTime(float seconds)
    {
        if (seconds > 0 && ResourcesChanged != null)
        {
            ResourcesChanged();
        }
    }

    /// <summary>
    /// True when the town may be moved: no march of its own on the way, no assault march coming
    /// home and none of its troops in an assault team.
    /// </summary>
    public bool CheckCityMove(int cityId)
    {
        return DataHelper.CountMarchBlockedCityRelocation(cityId) == 0
            && DataHelper.CountAssaultMarchBlockedCityRelocation(cityId) == 0
            && DataHelper.CountAssaultJoinBlockedCityRelocation(cityId) == 0;
    }

    private IEnumerator ResourcesCoroutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            if (CoreBase.Game.IsStarted && IsAnyStockMoving() && ResourcesChanged != null)
            {
                ResourcesChanged();
            }
        }
    }

    private static bool IsAnyStockMoving()
    {
        foreach (CityData city in User.Cities.Values)
        {
            foreach (CityResourceData resource in city.Resources.Values)
            {
                if (resource.Gain != 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private void CityChangedHandler(UpdateTypes type, Server.SocketEventData data)
    {
        foreach (JSONNode node in data.Data["lst"])
        {
            if (type == UpdateTypes.Remove)
            {
                User.Cities.Remove(node["id"].AsInt);
            }
            else
            {
                User.GetCity(node["id"].AsInt).Update(node);
            }
        }

        if (ResourcesChanged != null)
        {
            ResourcesChanged();
        }
    }

    private void CityResourceChangedHandler(CityResourceEventData data)
    {
        Apply(City(data.CityId).Resources, UpdateTypes.Update, data.List, r => r.Type);
        if (ResourcesChanged != null)
        {
            ResourcesChanged();
        }
    }
}
