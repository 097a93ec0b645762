namespace Gamespace
{
    /// <summary>
    /// NGUI inline colour tags for item quality, one per material class, plus plain white.
    /// </summary>
    public interface IColorsHelper
    {
        string GetSimpleColor();

        string GetUsualColor();

        string GetUnusualColor();

        string GetMagicColor();

        string GetEpicColor();

        string GetLegendaryColor();

        string GetWhiteColor();
    }
}
