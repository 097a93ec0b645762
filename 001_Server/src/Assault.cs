/*
 * AssaultListItem wraps one AssaultData and exposes its Id along with a Title. Its Click plays a
 * sound and raises Clicked with that data, so the list's owner can react. AssaultDetailsPanel
 * shows a caption and two fixed texts inside a background framed by spacing.
 */
using EZData;

/// <summary>
/// One alliance onslaught in the military block's list; Click raises Clicked with it.
/// </summary>
public class AssaultListItem : DynamicControl
{
    private readonly AssaultData _assault;
    private readonly Property<string> _privateTitleProperty = new Property<string>();

    public AssaultListItem(AssaultData assault) : base("Assault/AssaultListItem")
    {
        _assault = assault;
    }

    public event ParameterHandler<AssaultData> Clicked;

    public string AssaultId
    {
        // Read straight from the wrapped assault data.
        get { return _assault.Id; }
    }

    public Property<string> TitleProperty
    {
        get { return _privateTitleProperty; }
    }

    public string Title
    {
        get { return TitleProperty.GetValue(); }
        set { TitleProperty.SetValue(value); }
    }

    public void Click()
    {
        // The sound plays even when nothing is subscribed to Clicked.
        SoundManager.Instance.PlaySoundByName("click_base");
        if (Clicked != null)
        {
            Clicked(_assault);
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Every item gets the same language text as its title, not text taken from its assault
        // data.
        Title = Language.OnslaughtMoreDetailed_Dialog.Win_Name;
    }
}

/// <summary>
/// An onslaught ("AssaultData") opened from the military block's list.
/// </summary>
public class AssaultDetailsPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        var texts = Language.OnslaughtMoreDetailed_Dialog;
        Caption = texts.Win_Name;
        AddChild(new VBorderSpacingControl(7));
        DynamicControl background = AddChild(new BackgroundControl());
        // The background takes the flexible height between the top and bottom spacing.
        background.IsFlexibleHeight = true;
        background.AddChild(new VBorderSpacingControl(20));
        background.AddChild(new TextInfoContent(texts.AnOnslaughtTroopHasBeenFormed));
        background.AddChild(new TextInfoContent(texts.YouCanSendYourForcesAndTakePartInJointOnslaught));
        AddChild(new VBottomBorderSpacingControl(7));
    }
}
