namespace Server
{
    /// <summary>
    /// The form of a socket message: an event keyed by "e", or a call with an id and parameters.
    /// </summary>
    public enum SocketEventType
    {
        Event,
        Function,
    }
}
