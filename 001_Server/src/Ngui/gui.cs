namespace Ngui
{
    /// <summary>
    /// The screens that live outside the panel stack: the loading screen, the hero level-up popup
    /// and the HUD.
    /// </summary>
    public static class gui
    {
        public static LoadScreenPanel LoadScreenPanel { get; } = new LoadScreenPanel();

        public static NewHeroLevelPopup NewHeroLevel { get; } = new NewHeroLevelPopup();

        public static Common Common { get; } = new Common();
    }
}
