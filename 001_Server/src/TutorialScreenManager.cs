// Stand-in for the tutorial overlay: it only keeps which screen is shown.
/// <summary>
/// The tutorial overlay screen shown over the game; EmptyTutorialScreen means none.
/// </summary>
public static class TutorialScreenManager
{
    public const string EmptyTutorialScreen = "";

    public static string CurrentScreen { get; private set; } = EmptyTutorialScreen;

    public static void Show(string screen)
    {
        CurrentScreen = screen ?? EmptyTutorialScreen;
    }
}
