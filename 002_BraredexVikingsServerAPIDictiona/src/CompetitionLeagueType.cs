/*
 * Leagues League1 to League6 equal their own numbers 1 to 6; Undefined is 0.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum CompetitionLeagueType
    {
        Undefined = 0,
        League1 = 1,
        League2 = 2,
        League3 = 3,
        League4 = 4,
        League5 = 5,
        League6 = 6
    }
}
