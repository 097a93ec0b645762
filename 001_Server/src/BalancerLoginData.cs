using System.Collections.Generic;
using SimpleJson;

/// <summary>
/// The balancer's answer to the login ("bal.lgn"): who the player is, the token for the game
/// server, which game server to use and the list of game servers. Built from
/// {"e":"bal.lgn","uid":int,"tn":string,"sid":int,"fb":string,"ufa":bool,
/// "srv":[{"id":int,"h":string,"p":int}]}. Missing keys read as 0, "" or false.
/// </summary>
public class BalancerLoginData
{
    private readonly List<ServerAddress> _servers = new List<ServerAddress>();

    public BalancerLoginData(JSONNode data)
    {
        if (data == null)
        {
            return;
        }

        UserId = data["uid"].AsInt;
        Token = data["tn"].Value;
        ServerId = data["sid"].AsInt;
        FbConnect = data["fb"].Value;
        UseFbAvatar = data["ufa"].AsBool;

        JSONArray servers = data["srv"].AsArray;
        if (servers != null)
        {
            foreach (JSONNode server in servers)
            {
                _servers.Add(new ServerAddress(server["id"].AsInt, server["h"].Value, server["p"].AsInt));
            }
        }
    }

    public int UserId { get; private set; }

    public string Token { get; private set; }

    /// <summary>
    /// The id of the game server this player belongs to; look it up with GetServer.
    /// </summary>
    public int ServerId { get; private set; }

    /// <summary>
    /// The Facebook id linked to the account, or "" when there is none.
    /// </summary>
    public string FbConnect { get; private set; }

    public bool UseFbAvatar { get; private set; }

    public IList<ServerAddress> Servers
    {
        get
        {
            return _servers.AsReadOnly();
        }
    }

    /// <summary>
    /// The game server with this id, or null when the list has none.
    /// </summary>
    public ServerAddress GetServer(int id)
    {
        foreach (ServerAddress server in _servers)
        {
            if (server.Id == id)
            {
                return server;
            }
        }

        return null;
    }

    /// <summary>
    /// One game server entry of the balancer's list.
    /// </summary>
    public class ServerAddress
    {
        public ServerAddress(int id, string host, int port)
        {
            Id = id;
            Host = host;
            Port = port;
        }

        public int Id { get; private set; }

        public string Host { get; private set; }

        public int Port { get; private set; }
    }
}
