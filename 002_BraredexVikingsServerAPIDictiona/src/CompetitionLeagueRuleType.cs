/*
 * League rule kinds: Power is 1, CastleLevel is 2, and Undefined is 0.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum CompetitionLeagueRuleType
    {
        Undefined = 0,
        Power = 1,
        CastleLevel = 2
    }
}
