/*
 * Implements IColorsHelper with fixed tag strings, each six hex digits in square brackets; every
 * method returns a constant literal and the class keeps no state.
 */
namespace Gamespace
{
    public class ColorsHelper : IColorsHelper
    {
        public string GetSimpleColor()
        {
            return "[7d7d7d]";
        }

        public string GetUsualColor()
        {
            // GetUsualColor and GetWhiteColor return identical strings, so editing one leaves the
            // other unchanged.
            return "[ffffff]";
        }

        public string GetUnusualColor()
        {
            return "[46870d]";
        }

        public string GetMagicColor()
        {
            return "[1860aa]";
        }

        public string GetEpicColor()
        {
            return "[84268f]";
        }

        public string GetLegendaryColor()
        {
            return "[efba00]";
        }

        public string GetWhiteColor()
        {
            return "[ffffff]";
        }
    }
}
