namespace Server
{
    /// <summary>
    /// The bank: the offers (proposals) shown to the player and completed purchases.
    /// Requests: none.
    /// Pushes: "prp.add" / "prp.upd" / "prp.del" {lst [offers]} raise ProposalChanged; "prp.shw"
    /// {pid offer id} (show this offer now) raises ShowProposal; "bnk.pur" (a purchase went through)
    /// raises PurchaseCompleted.
    /// </summary>
    public class BankPlugin : BasePlugin
    {
        public const string PROPOSAL_ADD = "prp.add";
        public const string PROPOSAL_UPDATE = "prp.upd";
        public const string PROPOSAL_DELETE = "prp.del";
        public const string PROPOSAL_SHOW = "prp.shw";
        public const string PURCHASE_COMPLETED = "bnk.pur";

        public BankPlugin(ServerController server)
        {
            server.AddServerEventListener(PROPOSAL_ADD, d => ProposalChanged?.Invoke(UpdateTypes.Add, d));
            server.AddServerEventListener(PROPOSAL_UPDATE, d => ProposalChanged?.Invoke(UpdateTypes.Update, d));
            server.AddServerEventListener(PROPOSAL_DELETE, d => ProposalChanged?.Invoke(UpdateTypes.Remove, d));
            server.AddServerEventListener(PROPOSAL_SHOW, d => ShowProposal?.Invoke(d.GetInt("pid")));
            server.AddServerEventListener(PURCHASE_COMPLETED, d => PurchaseCompleted?.Invoke(d));
        }

        public event UpdateHandler<SocketEventData> ProposalChanged;
        public event ParameterHandler<int> ShowProposal;
        public event ParameterHandler<SocketEventData> PurchaseCompleted;
    }
}
