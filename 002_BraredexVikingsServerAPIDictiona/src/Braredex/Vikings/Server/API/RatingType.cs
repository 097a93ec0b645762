namespace Braredex.Vikings.Server.API
{
    /// <summary>
    /// A rating category. The client names no member: it only casts the value to int to index the
    /// ranking screen's six category texts, so the values the server sends run from 0 to 5.
    /// </summary>
    public enum RatingType
    {
    }
}
