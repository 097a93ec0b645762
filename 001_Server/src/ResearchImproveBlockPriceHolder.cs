/// <summary>
/// Research variant of the building price holder; it adds nothing.
/// </summary>
public class ResearchImproveBlockPriceHolder : BuildingImproveBlockPriceHolder
{

}
