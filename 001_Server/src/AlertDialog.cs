/*
 * Builds a message dialog from its panel data. The caption comes first, then a background that
 * holds top spacing, the text-and-buttons content, the present tiles when there are any, and
 * bottom spacing. Each child is passed to AddCompactControl as it is added. AlertDialogContent
 * reads its text, button labels and handlers once, in its constructor. A button click plays the
 * click sound and then calls the stored handler, if there is one.
 */
using System.Collections.Generic;
using EZData;

/// <summary>
/// A message dialog with one or two buttons. Its data: "caption", "text", "button1Text" and
/// "button1Action", optionally "button2Text" and "button2Action", "closeButtonVisible" and
/// "presents" (shown as chest tiles under the text).
/// The buttons only run their actions; an action closes the dialog if it wants to.
/// </summary>
public class AlertDialog : CompactDialog
{
    public AlertDialog() : base(DynamicPanelsConstants.EmptyDialogWithShadingPrefab)
    {
    }

    protected override void CreateControls()
    {
        // The base builds its own part before any child below is added.
        base.CreateControls();
        DialogCaptionControl caption = new DialogCaptionControl(Data.Get<string>("caption"));
        AddCompactControl(AddChild(caption));
        caption.CloseButtonVisible = Data.Get<bool>("closeButtonVisible");

        // Everything after the caption goes inside this background, framed by the two 12-unit
        // spacings.
        DynamicControl back = AddChild(new AlertBackgroundControl());
        AddCompactControl(back.AddChild(new VBorderSpacingControl(12)));
        AddCompactControl(back.AddChild(new AlertDialogContent(Data)));
        List<Data.PresentData> presents = Data.Get<List<Data.PresentData>>("presents");
        // A null list adds no bonus block at all. An empty, non-null list still adds the block.
        if (presents != null)
        {
            ShopItemBonusBlock block = new ShopItemBonusBlock();
            // The block is attached to the background before FillItems fills it.
            AddCompactControl(back.AddChild(block));
            block.FillItems(presents, false);
        }
        AddCompactControl(back.AddChild(new VBottomBorderSpacingControl(12)));
    }
}

/// <summary>
/// The text and buttons of an AlertDialog, from its data.
/// </summary>
public class AlertDialogContent : DynamicControl
{
    private readonly Property<string> _privateTextProperty = new Property<string>();
    private readonly Property<string> _privateFirstButtonTextProperty = new Property<string>();
    private readonly Property<string> _privateSecondButtonTextProperty = new Property<string>();
    private readonly Property<bool> _privateSecondButtonVisibleProperty = new Property<bool>();
    /// <summary>
    /// Either handler may be null when the data lacks it, so the click methods check before
    /// calling.
    /// </summary>
    private readonly EmptyHandler _firstAction;
    private readonly EmptyHandler _secondAction;

    public AlertDialogContent(PanelData data) : base("Common/AlertDialogContent")
    {
        // Lets the content stretch across the dialog's width.
        IsFlexibleWidth = true;
        Text = data.Get<string>("text");
        FirstButtonText = data.Get<string>("button1Text");
        SecondButtonText = data.Get<string>("button2Text");
        // The second button shows only when its label has text. A label such as "Cancel" shows it;
        // a null or empty label hides it.
        SecondButtonVisible = !string.IsNullOrEmpty(SecondButtonText);
        // The handlers are read here once, so changing the panel data later does not change what
        // the buttons do.
        _firstAction = data.Get<EmptyHandler>("button1Action");
        _secondAction = data.Get<EmptyHandler>("button2Action");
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

    public Property<string> FirstButtonTextProperty
    {
        get { return _privateFirstButtonTextProperty; }
    }

    public string FirstButtonText
    {
        get { return FirstButtonTextProperty.GetValue(); }
        set { FirstButtonTextProperty.SetValue(value); }
    }

    public Property<string> SecondButtonTextProperty
    {
        get { return _privateSecondButtonTextProperty; }
    }

    public string SecondButtonText
    {
        get { return SecondButtonTextProperty.GetValue(); }
        set { SecondButtonTextProperty.SetValue(value); }
    }

    public Property<bool> SecondButtonVisibleProperty
    {
        get { return _privateSecondButtonVisibleProperty; }
    }

    public bool SecondButtonVisible
    {
        get { return SecondButtonVisibleProperty.GetValue(); }
        set { SecondButtonVisibleProperty.SetValue(value); }
    }

    public void FirstButtonClick()
    {
        // The sound plays even when no action is set.
        SoundManager.Instance.PlaySoundByName("click_base");
        if (_firstAction != null)
        {
            _firstAction();
        }
    }

    public void SecondButtonClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        if (_secondAction != null)
        {
            _secondAction();
        }
    }
}
