/*
 * Each of the five proposal kinds has an Offer alias with the same value; for example,
 * EventTriggerOffer equals EventOffer, 5.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum ProposalType
    {
        Undefined = 0,
        Regular = 1,
        Package = 2,
        Special = 3,
        Trigger = 4,
        EventOffer = 5,
        SimpleOffer = Regular,
        PackageOffer = Package,
        SpecialOffer = Special,
        TriggerOffer = Trigger,
        EventTriggerOffer = EventOffer
    }
}
