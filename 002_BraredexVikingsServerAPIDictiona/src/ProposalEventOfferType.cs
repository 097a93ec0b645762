/*
 * Event offer kinds numbered 0 to 5 with no aliases; Undefined, at 0, is the default.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum ProposalEventOfferType
    {
        Undefined = 0,
        Revange = 1,
        ReactivateVip = 2,
        VipLevelUp = 3,
        HeroPower = 4,
        OutOfGold = 5

    }
}
