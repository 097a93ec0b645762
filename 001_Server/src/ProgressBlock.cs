/*
 * A progress bar block that subclasses fill in; it computes nothing itself. Each shown value lives
 * in an EZData Property, and the plain accessors read and write through that Property.
 * UpdateProgressTime is the single hook for refreshing those values: CreateControls calls it once,
 * then FrameUpdate calls it on each frame. The four click handlers only play the click sound, and
 * the help action is off by default through IsHelpAvailable.
 */
using EZData;

/// <summary>
/// A running process (construction, training, research, healing): title, time left and a bar,
/// with buttons to speed it up, finish it for free, cancel it or ask the alliance for help. While
/// visible it refreshes every frame through UpdateProgressTime.
/// </summary>
public class ProgressBlock : BaseBlock
{
    /// <summary>
    /// The Property objects are readonly and created with the block, so a binding taken from a
    /// ...Property getter stays valid for the block's whole life. Change values through SetValue or
    /// the plain accessors; never replace the objects.
    /// </summary>
    private readonly Property<string> _privateTitleProperty = new Property<string>();
    private readonly Property<string> _privateDescriptionProperty = new Property<string>();
    private readonly Property<string> _privateTimeLeftProperty = new Property<string>();
    private readonly Property<float> _privateScrollValueProperty = new Property<float>();
    private readonly Property<bool> _privateFreeBoostEnabledProperty = new Property<bool>();
    private readonly Property<bool> _privateHelpEnabledProperty = new Property<bool>();
    private readonly Property<string> _privateBoostTextProperty = new Property<string>();
    private readonly Property<string> _privateFreeBoostTextProperty = new Property<string>();
    private readonly Property<string> _privateCancelTextProperty = new Property<string>();
    private readonly Property<string> _privateHelpTextProperty = new Property<string>();

    /// <summary>
    /// Subclasses can pass another prefab, and "Blocks/Progress" is the default. The four button
    /// captions start as the common localized texts, and a subclass may overwrite any of them.
    /// </summary>
    public ProgressBlock(string prefabName = "Blocks/Progress") : base(prefabName)
    {
        BoostText = Language.Common.SpeedUp;
        FreeBoostText = Language.Common.FreeOfCharge;
        CancelText = Language.Common.Cancel;
        HelpText = Language.Common.Help;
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

    public Property<string> DescriptionProperty
    {
        get { return _privateDescriptionProperty; }
    }

    public string Description
    {
        get { return DescriptionProperty.GetValue(); }
        set { DescriptionProperty.SetValue(value); }
    }

    public Property<string> TimeLeftProperty
    {
        get { return _privateTimeLeftProperty; }
    }

    /// <summary>
    /// Already formatted text: the block does no time formatting of its own.
    /// </summary>
    public string TimeLeft
    {
        get { return TimeLeftProperty.GetValue(); }
        set { TimeLeftProperty.SetValue(value); }
    }

    /// <summary>
    /// The share of the process already done, 0..1.
    /// </summary>
    public Property<float> ScrollValueProperty
    {
        get { return _privateScrollValueProperty; }
    }

    /// <summary>
    /// Not clamped here, so a value outside 0..1 is passed on unchanged.
    /// </summary>
    public float ScrollValue
    {
        get { return ScrollValueProperty.GetValue(); }
        set { ScrollValueProperty.SetValue(value); }
    }

    public Property<bool> FreeBoostEnabledProperty
    {
        get { return _privateFreeBoostEnabledProperty; }
    }

    /// <summary>
    /// Nothing in this class sets FreeBoostEnabled or HelpEnabled, so it is up to code outside this
    /// class to set them.
    /// </summary>
    public bool FreeBoostEnabled
    {
        get { return FreeBoostEnabledProperty.GetValue(); }
        set { FreeBoostEnabledProperty.SetValue(value); }
    }

    public Property<bool> HelpEnabledProperty
    {
        get { return _privateHelpEnabledProperty; }
    }

    public bool HelpEnabled
    {
        get { return HelpEnabledProperty.GetValue(); }
        set { HelpEnabledProperty.SetValue(value); }
    }

    public Property<string> BoostTextProperty
    {
        get { return _privateBoostTextProperty; }
    }

    public string BoostText
    {
        get { return BoostTextProperty.GetValue(); }
        set { BoostTextProperty.SetValue(value); }
    }

    public Property<string> FreeBoostTextProperty
    {
        get { return _privateFreeBoostTextProperty; }
    }

    public string FreeBoostText
    {
        get { return FreeBoostTextProperty.GetValue(); }
        set { FreeBoostTextProperty.SetValue(value); }
    }

    public Property<string> CancelTextProperty
    {
        get { return _privateCancelTextProperty; }
    }

    public string CancelText
    {
        get { return CancelTextProperty.GetValue(); }
        set { CancelTextProperty.SetValue(value); }
    }

    public Property<string> HelpTextProperty
    {
        get { return _privateHelpTextProperty; }
    }

    public string HelpText
    {
        get { return HelpTextProperty.GetValue(); }
        set { HelpTextProperty.SetValue(value); }
    }

    /// <summary>
    /// Whether the alliance may still be asked to help with this process.
    /// </summary>
    public virtual bool IsHelpAvailable
    {
        // The base block never offers help, and a subclass must override this to allow it.
        get { return false; }
    }

    /// <summary>
    /// Each click handler here only plays "click_base". An override that does the real action
    /// should call base to keep the sound.
    /// </summary>
    public virtual void BoostClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
    }

    public virtual void FreeBoostClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
    }

    public virtual void CancelClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
    }

    public virtual void HelpClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
    }

    /// <summary>
    /// An empty hook. An override should refresh TimeLeft, ScrollValue and the button states from
    /// its process, and it must stay cheap because it runs on each visible frame.
    /// </summary>
    protected virtual void UpdateProgressTime()
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // This runs right after the base creates the controls, so the first shown frame already
        // holds current values rather than empty ones.
        UpdateProgressTime();
    }

    protected override void FrameUpdate()
    {
        base.FrameUpdate();
        // The refresh is skipped while the block is hidden or while IsPanelCleaning is true.
        // Hidden blocks then cost nothing per frame, and no refresh writes into controls during
        // IsPanelCleaning.
        if (Visible && !IsPanelCleaning)
        {
            UpdateProgressTime();
        }
    }
}
