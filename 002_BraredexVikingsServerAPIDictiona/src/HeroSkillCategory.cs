/*
 * Economy is 0 and so the default; Monster aliases Monstr, and both are 3.
 */
namespace Braredex.Vikings.Server.API.Dictionary
{
    public enum HeroSkillCategory
    {
        Economy = 0,
        Boost = 1,
        Military = 2,
        Monstr = 3,
        Monster = Monstr
    }
}
