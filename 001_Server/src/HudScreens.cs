using Braredex.Vikings.Server.API.Dictionary;
using EZData;

/// <summary>
/// The player's active boosts, one row each, with the town's skin first when it has one; the
/// skin's row opens its boosts (ActiveCitySkinBoostDialog).
/// </summary>
public class ActiveBoostsPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Boosts.BoostsWinName;
        DynamicControl background = AddChild(new BackgroundControl());
        background.IsFlexibleHeight = true;
        Scroll scroll = new Scroll();
        scroll.IsFlexibleHeight = true;
        background.AddChild(scroll);
        if (CoreBase.Game.User.CurrentCity.BoostSkin != null)
        {
            scroll.AddChild(new ActiveSkinBoostItem());
        }
        foreach (BoostType type in CoreBase.Game.User.Boosts.Keys)
        {
            if (CoreBase.Game.Dictionary.BoostCategories[type] != BoostCategory.Skin)
            {
                scroll.AddChild(new ActiveBoostItem(type));
            }
        }
    }
}

/// <summary>
/// The language choice of the settings: one row per language that LanguageInitializer names.
/// </summary>
public class LanguagePanel : CaptionPanel
{
    private static readonly string[] Languages = { "en", "ru", "de", "fr", "it", "sp", "jp", "kr" };

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Settings_Dialog.ChangeLanguage_WinName;
        DynamicControl background = AddChild(new BackgroundControl());
        background.IsFlexibleHeight = true;
        Scroll scroll = new Scroll();
        scroll.IsFlexibleHeight = true;
        background.AddChild(scroll);
        foreach (string lang in Languages)
        {
            scroll.AddChild(new LanguageItem(lang));
        }
    }

    /// <summary>
    /// One language: its name and flag; a click saves the choice and restarts the game in it.
    /// </summary>
    public class LanguageItem : DynamicControl
    {
        private readonly string _lang;
        private readonly Property<string> _privateNameProperty = new Property<string>();
        private readonly Property<string> _privateIconProperty = new Property<string>();

        public LanguageItem(string lang) : base("Settings/LanguageItem")
        {
            _lang = lang;
            Name = LanguageInitializer.getLanguageName(lang);
            Icon = LanguageInitializer.getLanguageIcons(lang);
        }

        public Property<string> NameProperty
        {
            get { return _privateNameProperty; }
        }

        public string Name
        {
            get { return NameProperty.GetValue(); }
            set { NameProperty.SetValue(value); }
        }

        public Property<string> IconProperty
        {
            get { return _privateIconProperty; }
        }

        public string Icon
        {
            get { return IconProperty.GetValue(); }
            set { IconProperty.SetValue(value); }
        }

        public void Click()
        {
            SoundManager.Instance.PlaySoundByName("click_base");
            LanguageInitializer.ChangeLanguage(_lang);
        }
    }
}
