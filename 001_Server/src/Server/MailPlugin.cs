namespace Server
{
    /// <summary>
    /// Player mail.
    /// Requests: "act.mls" SendMessage {uid addressee, s subject, t text}, answered by a reply with
    /// its own key; "act.mlg" GetMails {o how many the client holds}, answered by "mal.add" with
    /// the next part, then a reply with its own key.
    /// Pushes: "mal.add" {lst [mails], c how many the server holds} raises MailsAdded: the first
    /// part at login, the next parts, and each new letter or report while the game runs.
    /// </summary>
    public class MailPlugin : BasePlugin
    {
        public const string SEND_MESSAGE = "act.mls";
        public const string GET_MAILS = "act.mlg";

        public const string MAILS_ADD = "mal.add";

        public MailPlugin(ServerController server)
        {
            server.AddServerEventListener(MAILS_ADD, d => MailsAdded?.Invoke(d));
        }

        public event ParameterHandler<SocketEventData> MailsAdded;

        public void SendMessage(int userId, string subject, string text)
        {
            SendAndWait(RequestBuilder.Build(SEND_MESSAGE).AddParam("uid", userId).AddParam("s", subject).AddParam("t", text));
        }

        public void GetMails(int offset)
        {
            SendAndWait(RequestBuilder.Build(GET_MAILS).AddParam("o", offset));
        }
    }
}
