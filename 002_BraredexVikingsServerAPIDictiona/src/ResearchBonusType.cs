namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// The rows of the research bonus block: the research's own bonus (Value) and, below the top
    /// level, the experience (Xp) and power (Power) the next level gives.
    /// </summary>
    public enum ResearchBonusType
    {
        Value = 0,
        Xp = 1,
        Power = 2,
    }
}
