/*
 * A progress bar for the hero's spell power in the current city. UpdateData sets the fill fraction
 * and the label from SpellPower and SpellPowerMax. It runs once when controls are created and
 * again on every HeroSpellPowerChanged event from the hero manager, which Clean unsubscribes. The
 * title is set once from localized text.
 */
using EZData;
using UnityEngine;
using Data;

public class HeroSpellPowerBarControl : DynamicControl
{
    private readonly EZData.Property<string> _privateCaptionProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateProgressValueProperty = new EZData.Property<string>();
    private readonly EZData.Property<float> _privateScrollValueProperty = new EZData.Property<float>();
    private readonly EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();

    public HeroSpellPowerBarControl(string prefabName = "Hero/HeroSpellPowerBarControl")
        : base(prefabName)
    {
    }

    public EZData.Property< string > CaptionProperty
    {
        get
        {
            return _privateCaptionProperty;
        }
    }
    public string Caption
    {
        get
        {
            return CaptionProperty.GetValue();
        }
        set
        {
            CaptionProperty.SetValue(value);
        }
    }
    public EZData.Property< string > ProgressValueProperty
    {
        get
        {
            return _privateProgressValueProperty;
        }
    }
    public string ProgressValue
    {
        get
        {
            return ProgressValueProperty.GetValue();
        }
        set
        {
            ProgressValueProperty.SetValue(value);
        }
    }
    public EZData.Property< float > ScrollValueProperty
    {
        get
        {
            return _privateScrollValueProperty;
        }
    }
    public float ScrollValue
    {
        get
        {
            return ScrollValueProperty.GetValue();
        }
        set
        {
            ScrollValueProperty.SetValue(value);
        }
    }
    public EZData.Property< string > TitleProperty
    {
        get
        {
            return _privateTitleProperty;
        }
    }
    public string Title
    {
        get
        {
            return TitleProperty.GetValue();
        }
        set
        {
            TitleProperty.SetValue(value);
        }
    }

    public override void Clean()
    {
        base.Clean();

        CoreBase.Game.HeroManager.HeroSpellPowerChanged -= HeroSpellPowerChanged;
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        Title = Language.PalaceWarrior_Dialog.EnergyOfHero;
        UpdateData();

        // Attached after the first draw. Clean detaches it, so a cleaned bar stops updating.
        CoreBase.Game.HeroManager.HeroSpellPowerChanged += HeroSpellPowerChanged;
    }

    /// <summary>
    /// Virtual so subclasses can show the values differently.
    /// </summary>
    protected virtual void UpdateData()
    {
        var hero = CoreBase.Game.User.CurrentCity.Hero;
        // The cast makes this a float division: 30 of 120 gives 0.25, not the 0 that integer
        // division would give.
        ScrollValue = (float)hero.SpellPower / hero.SpellPowerMax;

        // At or above the cap, the label shows only the formatted maximum inside the MaxHeroEnergy
        // text. Below the cap, it shows current and maximum separated by a slash, both passed
        // through Helper.FormatNumberWithSeparator with a comma.
        ProgressValue = hero.SpellPower >= hero.SpellPowerMax ?
                            string.Format(Language.PalaceWarrior_Dialog.MaxHeroEnergy,
                            Helper.FormatNumberWithSeparator(hero.SpellPowerMax, 0, ","))
                          :
                            string.Format("{0}/{1}",
                            Helper.FormatNumberWithSeparator(hero.SpellPower, 0, ","),
                            Helper.FormatNumberWithSeparator(hero.SpellPowerMax, 0, ","));
    }

    private void HeroSpellPowerChanged()
    {
        UpdateData();
    }
}
