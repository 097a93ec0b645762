namespace Braredex.Vikings.Server.API
{
    /// <summary>
    /// The period a rating covers. The client names no member: it only casts the value to int to
    /// index the ranking screen's four period texts, so the values the server sends run from 0 to 3.
    /// </summary>
    public enum RatingPeriodType
    {
    }
}
