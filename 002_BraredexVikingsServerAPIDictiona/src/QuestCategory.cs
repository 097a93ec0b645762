/*
 * Quest categories numbered 0 to 7 with no aliases; Undefined, at 0, is the default.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum QuestCategory
    {
        Undefined = 0,
        Train = 1,
        Construct = 2,
        Other = 3,
        Battle = 4,
        Research = 5,
        Production = 6,
        Craft = 7,
    }
}
