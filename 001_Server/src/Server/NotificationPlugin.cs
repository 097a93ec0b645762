namespace Server
{
    /// <summary>
    /// The server's notification popups.
    /// Requests: none.
    /// Pushes: "usr.ntf" {t PopupMessageType, and the ids its text names} raises NotificationReceived
    /// with the popup's text built by PopupEventData.
    /// </summary>
    public class NotificationPlugin : BasePlugin
    {
        public const string NOTIFICATION = "usr.ntf";

        public NotificationPlugin(ServerController server)
        {
            server.AddServerEventListener(NOTIFICATION, d => NotificationReceived?.Invoke(new PopupEventData(d)));
        }

        public event ParameterHandler<PopupEventData> NotificationReceived;
    }
}
