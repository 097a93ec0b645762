/// <summary>
/// Texts of the market (resource sending) window.
/// Its ids are new ones, numbered after the highest id that the other X classes use.
/// Each property reads the table on every access.
/// </summary>
public class XMarket_Dialog
{
    public string ReachedMaxNumberOfTradingCaravansSentAtTheSameTime => (string)Language.listId["id12270"];

    public string Tab_ResoursesHelp => (string)Language.listId["id12271"];
}
