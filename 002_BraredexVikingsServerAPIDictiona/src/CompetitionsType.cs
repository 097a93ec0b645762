/*
 * Competition kinds numbered 0 to 10 with no aliases; Undefined, at 0, is the default of an unset
 * field.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum CompetitionsType
    {
        Undefined = 0,
        Solo = 1,
        Alliance = 2,
        Special = 3,
        Sale = 4,
        Monstr = 5,
        KingdomsBattle = 6,
        SpecialKingdomsBattle = 7,
        Kingdom = 8,
        Settlement = 9,
        Village = 10,
    }
}
