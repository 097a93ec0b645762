using System.Collections.Generic;
using Data;
using SimpleJson;

/// <summary>
/// Keeps the bank's offers up to date from the "prp.*" pushes and passes on the server's wish to
/// show one ("prp.shw" {pid}).
/// </summary>
public class BankManager : BaseManager
{
    public BankManager()
    {
        CoreBase.Server.Bank.ProposalChanged += ProposalChangedHandler;
        CoreBase.Server.Bank.ShowProposal += ShowProposalHandler;
    }

    public event EmptyHandler Changed;
    public event ParameterHandler<ProposalData> ShowProposal;

    /// <summary>
    /// The offers as the bank showed them, for the statistics: one entry per sorted offer with
    /// "id", "pos" its place in the list and "v" 1 when the player saw it.
    /// </summary>
    public JSONArray InitOffersArray(List<int> visibleIds, List<ProposalData> sortedOffers)
    {
        JSONArray offers = new JSONArray();
        for (int i = 0; i < sortedOffers.Count; i++)
        {
            JSONClass offer = new JSONClass();
            offer["id"] = sortedOffers[i].ProposalId;
            offer["pos"] = i;
            offer["v"] = visibleIds.Contains(sortedOffers[i].ProposalId) ? 1 : 0;
            offers.Add(offer);
        }
        return offers;
    }

    private void ProposalChangedHandler(UpdateTypes type, Server.SocketEventData data)
    {
        foreach (ProposalData proposal in Items(data, n => new ProposalData(n)))
        {
            User.Proposals.RemoveAll(p => p.ProposalId == proposal.ProposalId);
            if (type != UpdateTypes.Remove)
            {
                User.Proposals.Add(proposal);
            }
        }

        if (Changed != null)
        {
            Changed();
        }
    }

    private void ShowProposalHandler(int proposalId)
    {
        ProposalData proposal = User.Proposals.Find(p => p.ProposalId == proposalId);
        if (proposal != null && ShowProposal != null)
        {
            ShowProposal(proposal);
        }
    }
}
