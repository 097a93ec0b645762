// Stand-in for the tutorial: this build has no tutorial steps.
/// <summary>
/// The state of the forced tutorial. This build has no tutorial steps, so it counts as finished
/// unless set otherwise; finishing raises TutorialFinished.
/// </summary>
public class TutorialManager
{
    private static TutorialManager _instance;
    private bool _forceTutorialFinished = true;

    public static event EmptyHandler TutorialFinished;

    public static TutorialManager Instance
    {
        get { return _instance ?? (_instance = new TutorialManager()); }
    }

    public bool ForceTutorialFinished
    {
        get { return _forceTutorialFinished; }
        set
        {
            bool finished = value && !_forceTutorialFinished;
            _forceTutorialFinished = value;
            if (finished && TutorialFinished != null)
            {
                TutorialFinished();
            }
        }
    }
}
