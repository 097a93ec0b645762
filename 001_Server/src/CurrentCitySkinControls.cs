/*
 * Shows the current town's active boost skin across three stacked controls. The description
 * control and the bonus block each call CurrentSkin when their controls are built, so both show
 * the same skin. When there is none, they stay empty. The description control fills its title,
 * description and picture once, then calls UpdateTime again from FrameUpdate whenever _nextUpdate
 * has passed. The close button only plays a sound and steps back through PanelManager.
 */
using Braredex.Vikings.Server.API.Dictionary;
using EZData;
using UnityEngine;

/// <summary>
/// Top of ActiveCitySkinBoostDialog: the active skin's picture, name, description and the time its
/// boosts have left, refreshed every second.
/// </summary>
public class CurrentCitySkinDescriptionControl : DynamicControl
{
    private readonly Property<string> _privateTitleProperty = new Property<string>();
    private readonly Property<string> _privateDescriptionProperty = new Property<string>();
    private readonly Property<string> _privateRemainingTimeProperty = new Property<string>();
    private readonly Property<Texture2D> _privateImageProperty = new Property<Texture2D>();
    /// <summary>
    /// Time.time after which FrameUpdate refreshes the remaining time; UpdateTime sets it one
    /// second ahead.
    /// </summary>
    private float _nextUpdate;

    public CurrentCitySkinDescriptionControl() : base("CitySkin/CurrentCitySkinDescription")
    {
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

    public Property<string> RemainingTimeProperty
    {
        get { return _privateRemainingTimeProperty; }
    }

    public string RemainingTime
    {
        get { return RemainingTimeProperty.GetValue(); }
        set { RemainingTimeProperty.SetValue(value); }
    }

    public Property<Texture2D> ImageProperty
    {
        get { return _privateImageProperty; }
    }

    public Texture2D Image
    {
        get { return ImageProperty.GetValue(); }
        set { ImageProperty.SetValue(value); }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        DictionaryInfo.CityBoostSkin skin = CurrentSkin();
        if (skin == null)
        {
            // With no active skin nothing here is filled, and the remaining time is never
            // refreshed from here, though FrameUpdate will still refresh it once a second.
            return;
        }
        // The skin id indexes the localized names, so an id past the end gives an empty title: a
        // list of 5 names covers ids 0 to 4, and id 5 yields string.Empty.
        Title = skin.Id < Language.Boosts.ActiveBoostsCitySkins.Count ? (string)Language.Boosts.ActiveBoostsCitySkins[skin.Id] : string.Empty;
        // The description comes from the first city-skin item whose Value equals the skin id; if
        // none matches, Description keeps whatever it held.
        foreach (DictionaryInfo.Item item in CoreBase.Game.Dictionary.Items.Values)
        {
            if (item.Type == ItemType.CitySkin && item.Value == skin.Id)
            {
                Description = Language.Items.Description_tech[item.Id];
                break;
            }
        }
        SetImage(ImageProperty, skin.CategoryIcon);
        UpdateTime();
    }

    /// <summary>
    /// Runs every frame, but the time text changes at most once per second.
    /// </summary>
    protected override void FrameUpdate()
    {
        if (Time.time >= _nextUpdate)
        {
            UpdateTime();
        }
    }

    internal static DictionaryInfo.CityBoostSkin CurrentSkin()
    {
        Data.CityBoostSkinData boostSkin = CoreBase.Game.User.CurrentCity.BoostSkin;
        return boostSkin != null ? boostSkin.Skin : null;
    }

    /// <summary>
    /// The time left of the first boost of the skin category, as ActiveSkinBoostItem shows it.
    /// </summary>
    private void UpdateTime()
    {
        // Rescheduled before the search so that both the early return and the fallback wait
        // another second.
        _nextUpdate = Time.time + 1f;
        foreach (Data.BoostData boost in CoreBase.Game.User.Boosts.Values)
        {
            BoostCategory category;
            // Boosts missing from BoostCategories are skipped, and the first skin boost met in
            // dictionary order wins.
            if (CoreBase.Game.Dictionary.BoostCategories.TryGetValue(boost.Id, out category) && category == BoostCategory.Skin)
            {
                RemainingTime = Helper.SecondsToString(boost.RemainingTime);
                return;
            }
        }
        // No skin boost is running, so the time line is cleared.
        RemainingTime = string.Empty;
    }
}

/// <summary>
/// Middle of ActiveCitySkinBoostDialog: the boosts of the active skin.
/// </summary>
public class CurrentCitySkinBonusBlockControl : ShopItemBonusBlock
{
    protected override void CreateControls()
    {
        base.CreateControls();
        DictionaryInfo.CityBoostSkin skin = CurrentCitySkinDescriptionControl.CurrentSkin();
        if (skin != null)
        {
            // With no active skin the block keeps only what the base CreateControls built.
            FillBoosts(skin.Boosts, true);
        }
    }
}

/// <summary>
/// Bottom of ActiveCitySkinBoostDialog: the Close button.
/// </summary>
public class CurrentCitySkinInfoCloseButton : DynamicControl
{
    private readonly Property<string> _privateTextProperty = new Property<string>();

    public CurrentCitySkinInfoCloseButton() : base("CitySkin/CurrentCitySkinInfoCloseButton")
    {
        Text = Language.Common.Close;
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

    /// <summary>
    /// Plays the close sound before PanelManager.Back is called.
    /// </summary>
    public void Click()
    {
        SoundManager.Instance.PlaySoundByName("window_close");
        PanelManager.Back();
    }
}
