using System.Collections.Generic;
using Data;
using SimpleJson;

/// <summary>
/// Keeps the player's alliance and the alliance store's stock up to date from the "aln.*" and
/// "ami.upd" pushes, and asks for other alliances' info.
/// </summary>
public class AllianceManager : BaseManager
{
    public AllianceManager()
    {
        CoreBase.Server.Alliance.AllianceChanged += AllianceChangedHandler;
        CoreBase.Server.Alliance.AllianceItemsChanged += AllianceItemsChangedHandler;
    }

    public event ParameterHandler<UpdateTypes> AllianceChanged;

    /// <summary>
    /// The store's stock changed; the item ids.
    /// </summary>
    public event ParameterHandler<List<int>> AllianceItemsChanged;

    /// <summary>
    /// Asks for an alliance's info; it comes as Server.Alliance.AllianceInfo.
    /// </summary>
    public void GetAllianceInfo(int allianceId)
    {
        CoreBase.Server.Alliance.GetAllianceInfo(allianceId);
    }

    private void AllianceChangedHandler(UpdateTypes type, Server.SocketEventData data)
    {
        foreach (JSONNode node in data.Data["lst"])
        {
            User.Alliance = type == UpdateTypes.Remove ? null : new AllianceData(node);
            // The player's alliance comes with its members ("mb": [{usr, r}]).
            User.AllianceMembers.List.Clear();
            if (type != UpdateTypes.Remove)
            {
                User.AllianceMembers.List.AddRange(Json.ToList(node["mb"], n => new AllianceMemberData(n)));
            }
        }

        if (AllianceChanged != null)
        {
            AllianceChanged(type);
        }
    }

    private void AllianceItemsChangedHandler(Server.SocketEventData data)
    {
        List<int> ids = Apply(User.AllianceMarketItems, UpdateTypes.Update, Items(data, n => new ItemData(n)), i => i.Id);
        if (AllianceItemsChanged != null)
        {
            AllianceItemsChanged(ids);
        }
    }
}
