using System;

/// <summary>
/// Conversions of the server's Unix times.
/// </summary>
public static class DateTimeExtensions
{
    /// <summary>
    /// Unix seconds (UTC) to the machine's local time.
    /// </summary>
    public static DateTime ConvertUnixTimeToLocalDateTime(this uint seconds)
    {
        return Data.Json.UnixToLocal(seconds);
    }
}
