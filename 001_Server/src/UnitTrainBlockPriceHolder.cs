/// <summary>
/// The training price row of the barracks: one price per resource the unit costs, red and
/// clickable (OpenResource) while the city holds less.
/// </summary>
public class UnitTrainBlockPriceHolder : BuildingImproveBlockPriceHolder
{
    private bool _food;
    private bool _ore;
    private bool _stone;
    private bool _wood;
    private bool _gold;

    /// <summary>
    /// Which resources the unit costs at all; the others are left out whatever their price.
    /// </summary>
    public void SetPriceItems(bool food, bool ore, bool stone, bool wood, bool gold)
    {
        _food = food;
        _ore = ore;
        _stone = stone;
        _wood = wood;
        _gold = gold;
    }

    /// <summary>
    /// The prices in the barracks' order (food, ore, stone, wood, gold), shown in the common order
    /// of the price row.
    /// </summary>
    public void SetPrices(int food, int ore, int stone, int wood, int gold)
    {
        SetPrices(_food ? food : 0, _wood ? wood : 0, _ore ? ore : 0, _stone ? stone : 0, _gold ? gold : 0L);
    }
}
