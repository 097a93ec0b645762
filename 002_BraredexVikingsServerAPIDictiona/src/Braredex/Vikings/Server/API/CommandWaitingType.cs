namespace Braredex.Vikings.Server.API
{
    /// <summary>
    /// The state of a request sent with Server.BasePlugin.SendAndWait, as raised by
    /// Server.BasePlugin.Waiting. The client raises Start when the request goes out and End when
    /// the server's reply arrives. A request that the server answers with act.err ends with Start
    /// again and the error id (see BasePlugin). None and Waiting are not raised by the client
    /// code; the UI handlers ignore them. The client names the type unqualified through the
    /// global using alias in 001_Server/src/GlobalUsings.cs.
    /// </summary>
    public enum CommandWaitingType
    {
        None,
        Start,
        Waiting,
        End,
    }
}
