/*
 * Supplies UI controls for info screens and the world gold mine: a text block whose preferred
 * height grows by a bottom spacing, a caption wrapped in a colour tag between ornaments, and that
 * caption with a button that plays a click sound and raises Clicked. It also provides a countdown
 * of a location's remaining time and a fixed info text about the gods' gold mine. Caption, button
 * and time values live in Property<string> objects, with plain string accessors over them. The
 * countdown caches the whole seconds it last showed and reformats its text only when that number
 * changes.
 */
using Data;
using EZData;

/// <summary>
/// A line of text with some space below it (bottomSpacing).
/// </summary>
public class SimpleTextBlock : TextInfoContent
{
    private readonly int _bottomSpacing;

    public SimpleTextBlock(string text, int bottomSpacing = 0) : base(text, "Common/SimpleTextBlock")
    {
        _bottomSpacing = bottomSpacing;
    }

    public override Point PreferableSize
    {
        get
        {
            Point size = base.PreferableSize;
            // Only the height grows: a base size of 300×40 with bottomSpacing 12 gives 300×52.
            return new Point(size.X, size.Y + _bottomSpacing);
        }
    }
}

/// <summary>
/// A caption between ornaments, in the given colour tag (for example "[dca563]").
/// </summary>
public class TextWithOrnament : DynamicControl
{
    private readonly Property<string> _privateTextProperty = new Property<string>();

    public TextWithOrnament(string text, string color = null, string prefab = null)
        : base(!string.IsNullOrEmpty(prefab) ? prefab : "Common/TextWithOrnament")
    {
        // The colour tag opens the text and "[-]" closes it, so "[dca563]" and "Gold" give
        // "[dca563]Gold[-]"; a null or empty colour leaves the text unchanged.
        Text = string.IsNullOrEmpty(color) ? text : color + text + "[-]";
    }

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }

    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }
}

/// <summary>
/// A caption between ornaments with a button under it (Clicked).
/// </summary>
public class TextWithOrnamentAndButton : TextWithOrnament
{
    private readonly Property<string> _privateButtonTextProperty = new Property<string>();

    /// <summary>
    /// This variant always uses the "[dca563]" colour and its own prefab, so callers pass only the
    /// two texts.
    /// </summary>
    public TextWithOrnamentAndButton(string text, string buttonText) : base(text, "[dca563]", "Common/TextWithOrnamentAndButton")
    {
        ButtonText = buttonText;
    }

    public event EmptyHandler Clicked;

    public Property<string> ButtonTextProperty
    {
        get { return _privateButtonTextProperty; }
    }

    public string ButtonText
    {
        get { return ButtonTextProperty.GetValue(); }
        set { ButtonTextProperty.SetValue(value); }
    }

    public void ButtonClick()
    {
        // The sound plays on every click, even when nothing is subscribed to Clicked.
        SoundManager.Instance.PlaySoundByName("click_base");
        if (Clicked != null)
        {
            Clicked();
        }
    }
}

/// <summary>
/// How long a world gold mine has left before it disappears, refreshed each second.
/// </summary>
public class WorldGoldMineTimeEllapsedControl : DynamicControl
{
    private readonly LocationData _location;
    private readonly Property<string> _privateCaptionProperty = new Property<string>();
    private readonly Property<string> _privateTimeProperty = new Property<string>();
    /// <summary>
    /// Whole seconds last written to Time; it holds -1 until CreateControls first calls UpdateTime.
    /// </summary>
    private int _shownSeconds = -1;

    public WorldGoldMineTimeEllapsedControl(LocationData location) : base("World/GoldMineTimeEllapsedControl")
    {
        _location = location;
        IsFlexibleWidth = true;
    }

    public Property<string> CaptionProperty
    {
        get { return _privateCaptionProperty; }
    }

    public string Caption
    {
        get { return CaptionProperty.GetValue(); }
        set { CaptionProperty.SetValue(value); }
    }

    public Property<string> TimeProperty
    {
        get { return _privateTimeProperty; }
    }

    public string Time
    {
        get { return TimeProperty.GetValue(); }
        set { TimeProperty.SetValue(value); }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Locations_Dialog.GoldMineDisappear;
        UpdateTime();
    }

    protected override void FrameUpdate()
    {
        base.FrameUpdate();
        // Truncating to whole seconds means the text is rebuilt about once a second rather than
        // every frame: 59.9 and 59.1 both give 59.
        if ((int)_location.LeftTime != _shownSeconds)
        {
            UpdateTime();
        }
    }

    private void UpdateTime()
    {
        // Storing the seconds with the text keeps FrameUpdate's comparison in step with what is
        // shown.
        _shownSeconds = (int)_location.LeftTime;
        Time = Helper.SecondsToString(_location.LeftTime, " ");
    }
}

/// <summary>
/// What the gold of the gods mine is and how fast it is harvested.
/// </summary>
public class WorldGoldMineKvKInfoBlock : TextInfoContent
{
    public WorldGoldMineKvKInfoBlock()
        : base(Language.Locations_Dialog.InfoGoldOfGodsMine_Text + "\n" + Language.Locations_Dialog.InfoGoldOfGodsMine_SpeedText)
    {
    }
}
