namespace SafeLog
{
    /// <summary>
    /// Target of the alias <c>using Log = SafeLog.Log;</c> in several X files. None of them calls a
    /// member, so the class is empty; add members here only when a caller appears.
    /// </summary>
    public static class Log
    {
    }
}
