/*
 * Shows one list row whose texts are set in the constructor and whose images load only when its
 * controls are created. ForArmor builds a row from a dictionary armour entry, and it gets a class
 * background only when an owned piece is passed. Click plays a sound and then raises Clicked,
 * which the owning screen handles.
 */
using EZData;
using UnityEngine;

/// <summary>
/// A list row of the hero, forge and building-store screens: an icon on its class background, a
/// title, a line of text and one button. A click on the row or the button raises Clicked.
/// </summary>
public class HeroIconListItem : DynamicControl
{
    private readonly Property<Texture2D> _privateIconProperty = new Property<Texture2D>();
    private readonly Property<Texture2D> _privateClassBackgroundProperty = new Property<Texture2D>();
    private readonly Property<string> _privateTitleProperty = new Property<string>();
    private readonly Property<string> _privateTextProperty = new Property<string>();
    private readonly Property<string> _privateButtonTextProperty = new Property<string>();
    private readonly Property<bool> _privateSelectedProperty = new Property<bool>();
    /// <summary>
    /// Both paths are kept until CreateControls, because the images are loaded there and not in the
    /// constructor.
    /// </summary>
    private readonly string _iconUrl;
    private readonly string _classBackground;

    public HeroIconListItem(string iconUrl, string title, string text, string buttonText, string classBackground = null)
        : base("Hero/HeroIconListItem")
    {
        _iconUrl = iconUrl;
        _classBackground = classBackground;
        Title = title;
        Text = text;
        ButtonText = buttonText;
        IsFlexibleWidth = true;
    }

    /// <summary>
    /// Raised only by Click; the row has no action of its own.
    /// </summary>
    public event EmptyHandler Clicked;

    public Property<Texture2D> IconProperty
    {
        get { return _privateIconProperty; }
    }

    public Texture2D Icon
    {
        get { return IconProperty.GetValue(); }
        set { IconProperty.SetValue(value); }
    }

    public Property<Texture2D> ClassBackgroundProperty
    {
        get { return _privateClassBackgroundProperty; }
    }

    public Texture2D ClassBackground
    {
        get { return ClassBackgroundProperty.GetValue(); }
        set { ClassBackgroundProperty.SetValue(value); }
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

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }

    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }

    public Property<string> ButtonTextProperty
    {
        get { return _privateButtonTextProperty; }
    }

    public string ButtonText
    {
        get { return ButtonTextProperty.GetValue(); }
        set { ButtonTextProperty.SetValue(value); }
    }

    public Property<bool> SelectedProperty
    {
        get { return _privateSelectedProperty; }
    }

    /// <summary>
    /// The row stores this flag but never sets it itself; the screens that build it mark the worn
    /// or current choice.
    /// </summary>
    public bool Selected
    {
        get { return SelectedProperty.GetValue(); }
        set { SelectedProperty.SetValue(value); }
    }

    /// <summary>
    /// A row for a piece of armour: its icon, class background, name and slot type.
    /// </summary>
    public static HeroIconListItem ForArmor(DictionaryInfo.Armor armor, Data.ArmorData owned, string buttonText)
    {
        // The name is read from Armors_Name by armor.Id. An owned piece whose ClassType is 3 as an
        // int gives "materialClassBackground/material_background3"; with no owned piece the path
        // is null, so ClassBackground stays unset.
        return new HeroIconListItem(armor.IconURL, Language.Armors.Armors_Name[armor.Id].Value,
            Helper.GetLocalizedProtectionType((int)armor.ProtectionType), buttonText,
            owned != null ? "materialClassBackground/material_background" + (int)owned.ClassType : null);
    }

    public void Click()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        // With no subscribers the click still plays its sound and then does nothing more.
        if (Clicked != null)
        {
            Clicked();
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // The icon is loaded by URL with SetImage, while the class background comes from a
        // resource path; a null path skips the background.
        SetImage(IconProperty, _iconUrl);
        if (_classBackground != null)
        {
            SetImageFromResource(ClassBackgroundProperty, _classBackground);
        }
    }
}
