/*
 * Draft is 0, Active 1 and Archived 2; Draft is the default, so an unset status reads as Draft.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum BoElementStatus
    {
        Draft = 0,
        Active = 1,
        Archived = 2,
    }
}
