/*
 * Shows the confirmation asked before a city skin boost replaces the one already active.
 * CreateControls reads the panel's "item" and the current city's BoostSkin, then fills the bound
 * Text and the two skin images, which the view reads through the Property fields. Both buttons
 * close the dialog with PanelManager.Back, and only Yes then raises YesClicked for its
 * subscribers.
 */
using System;
using EZData;
using UnityEngine;

/// <summary>
/// Body of HasAlreadyActivatedCitySkinDialog: the active skin and the one the panel's "item" would
/// put in its place, with Yes (close, then YesClicked) and No (close).
/// </summary>
public class HasAlreadyActivatedCitySkinControl : DynamicControl
{
    private readonly Property<string> _privateTextProperty = new Property<string>();
    private readonly Property<string> _privateYesButtonTextProperty = new Property<string>();
    private readonly Property<string> _privateNoButtonTextProperty = new Property<string>();
    private readonly Property<Texture2D> _privateCurrentSkinImageProperty = new Property<Texture2D>();
    private readonly Property<Texture2D> _privateNewSkinImageProperty = new Property<Texture2D>();

    public HasAlreadyActivatedCitySkinControl() : base("CitySkin/HasAlreadyActivatedCitySkinControl")
    {
        // The button captions are set once here; nothing else in the class changes them.
        YesButtonText = Language.Common.Yes;
        NoButtonText = Language.Common.Noo;
    }

    public event Action YesClicked;

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }

    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }

    public Property<string> YesButtonTextProperty
    {
        get { return _privateYesButtonTextProperty; }
    }

    public string YesButtonText
    {
        get { return YesButtonTextProperty.GetValue(); }
        set { YesButtonTextProperty.SetValue(value); }
    }

    public Property<string> NoButtonTextProperty
    {
        get { return _privateNoButtonTextProperty; }
    }

    public string NoButtonText
    {
        get { return NoButtonTextProperty.GetValue(); }
        set { NoButtonTextProperty.SetValue(value); }
    }

    public Property<Texture2D> CurrentSkinImageProperty
    {
        get { return _privateCurrentSkinImageProperty; }
    }

    public Texture2D CurrentSkinImage
    {
        get { return CurrentSkinImageProperty.GetValue(); }
        set { CurrentSkinImageProperty.SetValue(value); }
    }

    public Property<Texture2D> NewSkinImageProperty
    {
        get { return _privateNewSkinImageProperty; }
    }

    public Texture2D NewSkinImage
    {
        get { return NewSkinImageProperty.GetValue(); }
        set { NewSkinImageProperty.SetValue(value); }
    }

    public void YesClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        // Back comes before YesClicked, so subscribers run after the dialog has been asked to
        // close.
        PanelManager.Back();
        if (YesClicked != null)
        {
            YesClicked();
        }
    }

    public void NoClick()
    {
        SoundManager.Instance.PlaySoundByName("window_close");
        PanelManager.Back();
    }

    /// <summary>
    /// "You have an active boost of this category: (active skin). You sure you want to activate
    /// new boost (new item)?"
    /// </summary>
    protected override void CreateControls()
    {
        base.CreateControls();
        DictionaryInfo.Item item = GetData<DictionaryInfo.Item>("item");
        // A city with no BoostSkin gives null here, which leaves currentName empty and passes a
        // null icon to SetImage.
        DictionaryInfo.CityBoostSkin current = CoreBase.Game.User.CurrentCity.BoostSkin != null ? CoreBase.Game.User.CurrentCity.BoostSkin.Skin : null;
        // The Id is checked against the count of names so that an id past the end of the list
        // yields an empty name instead of an index error: with 4 names, Id 4 gives an empty
        // string.
        string currentName = current != null && current.Id < Language.Boosts.ActiveBoostsCitySkins.Count ? (string)Language.Boosts.ActiveBoostsCitySkins[current.Id] : string.Empty;
        string newName = item != null ? (string)Language.Items.Name[item.Id] : string.Empty;
        // With both names found, the text reads "label: current", a line break, then "label:
        // new?", so the two questions sit on separate lines.
        Text = string.Format("{0}: {1}\n{2}: {3}?", Language.Boosts.YouHaveActiveBoostOfThisCategory, currentName, Language.Boosts.YouSureYouWantToActivateNewBoost, newName);
        SetImage(CurrentSkinImageProperty, current != null ? current.CategoryIcon : null);
        // An item missing from the panel data leaves newName empty and passes a null URL for the
        // new image.
        SetImage(NewSkinImageProperty, item != null ? item.IconURL : null);
    }
}
