namespace Server
{
    /// <summary>
    /// Player mail.
    /// Requests: "act.mls" SendMessage {uid addressee, s subject, t text}, answered by a reply with
    /// its own key.
    /// Pushes: none.
    /// </summary>
    public class MailPlugin : BasePlugin
    {
        public const string SEND_MESSAGE = "act.mls";

        public MailPlugin(ServerController server)
        {
        }

        public void SendMessage(int userId, string subject, string text)
        {
            SendAndWait(RequestBuilder.Build(SEND_MESSAGE).AddParam("uid", userId).AddParam("s", subject).AddParam("t", text));
        }
    }
}
