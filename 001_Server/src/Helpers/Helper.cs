namespace Helpers
{
    /// <summary>
    /// The name under which the notification popup reaches the global Helper's number formatting.
    /// </summary>
    public static class Helper
    {
        public static string FormatNumberWithSeparator(long value, int decimals = 0, string separator = ",")
        {
            return global::Helper.FormatNumberWithSeparator(value, decimals, separator);
        }
    }
}
