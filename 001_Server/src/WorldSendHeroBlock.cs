/*
 * Drives a bindable UI block that lets the player include or exclude a city's hero, and its fantom
 * when one is active, in a send. CreateControls reads the hero from the city given by Data.CityId
 * and computes the busy flags through UpdateHeroFantom. It then listens for hero state and fantom
 * changes, and each change recomputes the same flags. Every change of the send choice goes through
 * ToggleSendHero, which also flips the effect flag and reports the choice through Changed. Clean
 * undoes both subscriptions and drops Changed listeners.
 */
using EZData;
using Braredex.Vikings.Server.API;
using UnityEngine;

/// <summary>
/// Блок - отправка героя
/// </summary>
public abstract class WorldSendHeroBlock : DynamicControl
{
    /// <summary>
    /// City whose hero this block shows. It is set in CreateControls and dereferenced by
    /// UpdateHeroFantom, the state handler and Clean, so none of them may run before
    /// CreateControls.
    /// </summary>
    protected CityData _city = null;

    protected WorldSendHeroBlock()
        : base("World/SendHeroBlock")
    { }

    /// <summary>
    /// Raised with the new send choice by ToggleSendHero, and once more at the end of
    /// CreateControls; Clean clears all listeners.
    /// </summary>
    public event ParameterHandler<bool> Changed = null;

    private readonly Property<string> _privateNameProperty = new Property<string>();
    /// <summary> Название </summary>
    public Property<string> NameProperty { get { return _privateNameProperty; } }
    /// <summary> Название </summary>
    public string Name
    {
        get { return NameProperty.GetValue(); }
        set { NameProperty.SetValue(value); }
    }

    private readonly Property<string> _privateLevelProperty = new Property<string>();
    /// <summary> Уровень </summary>
    public Property<string> LevelProperty { get { return _privateLevelProperty; } }
    /// <summary> Уровень </summary>
    public string Level
    {
        get { return LevelProperty.GetValue(); }
        set { LevelProperty.SetValue(value); }
    }

    private readonly Property<string> _privateLevelValueProperty = new Property<string>();
    /// <summary> Уровень </summary>
    public Property<string> LevelValueProperty { get { return _privateLevelValueProperty; } }
    /// <summary> Уровень </summary>
    public string LevelValue
    {
        get { return LevelValueProperty.GetValue(); }
        set { LevelValueProperty.SetValue(value); }
    }

    private readonly Property<bool> _privateHeroBusyProperty = new Property<bool>();
    /// <summary> Герой занят </summary>
    public Property<bool> HeroBusyProperty { get { return _privateHeroBusyProperty; } }
    /// <summary> Герой занят </summary>
    public bool HeroBusy
    {
        get { return HeroBusyProperty.GetValue(); }
        set { HeroBusyProperty.SetValue(value); }
    }

    private readonly Property<bool> _privateSendHeroProperty = new Property<bool>();
    /// <summary> Послать героя </summary>
    public Property<bool> SendHeroProperty { get { return _privateSendHeroProperty; } }
    /// <summary> Послать героя </summary>
    public bool SendHero
    {
        get { return SendHeroProperty.GetValue(); }
        set { SendHeroProperty.SetValue(value); }
    }

    private readonly Property<string> _privateDescriptionProperty = new Property<string>();
    /// <summary> Краткое описание </summary>
    public Property<string> DecriptionProperty { get { return _privateDescriptionProperty; } }
    /// <summary> Краткое описание </summary>
    public string Description
    {
        get { return DecriptionProperty.GetValue(); }
        set { DecriptionProperty.SetValue(value); }
    }

    private readonly Property<string> _privateHeroBusyTextProperty = new Property<string>();
    /// <summary> Причина</summary>
    public Property<string> HeroBusyTextProperty { get { return _privateHeroBusyTextProperty; } }
    /// <summary> Причина</summary>
    public string HeroBusyText
    {
        get { return HeroBusyTextProperty.GetValue(); }
        set { HeroBusyTextProperty.SetValue(value); }
    }

    private readonly Property<bool> _privateEffectEnableProperty = new Property<bool>();
    /// <summary> Hero effect enable </summary>
    public Property<bool> EffectEnableProperty { get { return _privateEffectEnableProperty; } }
    /// <summary> Hero effect enable </summary>
    public bool EffectEnable
    {
        get { return EffectEnableProperty.GetValue(); }
        set { EffectEnableProperty.SetValue(value); }
    }

    private readonly Property<Texture2D> _privateHeroImageProperty = new Property<Texture2D>();
    /// <summary> Hero image </summary>
    public Property<Texture2D> HeroImageProperty { get { return _privateHeroImageProperty; } }
    /// <summary> Hero image </summary>
    public Texture2D HeroImage
    {
        get { return HeroImageProperty.GetValue(); }
        set { HeroImageProperty.SetValue(value); }
    }

    private readonly Property<bool> _privateHeroAndFantomPictogramVisibleProperty = new Property<bool>();
    /// <summary> Should be pictogram visible? </summary>
    public Property<bool> HeroAndFantomPictogramVisibleProperty { get { return _privateHeroAndFantomPictogramVisibleProperty; } }
    /// <summary> Should pictogram visible? </summary>
    public bool HeroAndFantomPictogramVisible
    {
        get { return HeroAndFantomPictogramVisibleProperty.GetValue(); }
        set { HeroAndFantomPictogramVisibleProperty.SetValue(value); }
    }

    private readonly Property<bool> _privateFantomActivatedProperty = new Property<bool>();
    /// <summary> Is fantom is activated? </summary>
    public Property<bool> FantomActivatedProperty { get { return _privateFantomActivatedProperty; } }
    /// <summary> Is fantom is activated? </summary>
    public bool FantomActivated
    {
        get { return FantomActivatedProperty.GetValue(); }
        set { FantomActivatedProperty.SetValue(value); }
    }

    private readonly Property<string> _privateFantomActivatedTextProperty = new Property<string>();
    /// <summary> Fantom activated text</summary>
    public Property<string> FantomActivatedTextProperty { get { return _privateFantomActivatedTextProperty; } }
    /// <summary> Fantom activated text</summary>
    public string FantomActivatedText
    {
        get { return FantomActivatedTextProperty.GetValue(); }
        set { FantomActivatedTextProperty.SetValue(value); }
    }

    private readonly Property<bool> _privateFantomBusyProperty = new Property<bool>();
    /// <summary> Is Fantom is busy? </summary>
    public Property<bool> FantomBusyProperty { get { return _privateFantomBusyProperty; } }
    /// <summary> Is Fantom is busy? </summary>
    public bool FantomBusy
    {
        get { return FantomBusyProperty.GetValue(); }
        set { FantomBusyProperty.SetValue(value); }
    }

    /// <summary>
    /// Отправить / убрать героя
    /// </summary>
    public void SendClick()
    {
        // A busy hero cannot be toggled by click, and the sound is skipped too; with a fantom,
        // busy means hero and fantom are both away.
        if (HeroBusy == true)
            return;

        ToggleSendHero(!SendHero);

        SoundManager.Instance.PlaySoundByName("click_base", false, string.Empty);
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        _city = CoreBase.Game.User.GetCity(this.Data.CityId);

        Name = _city.Hero.Name;

        UpdateHeroFantom();

        DictionaryInfo.HeroSkin heroSkin;
        // The skin is looked up for the hero of the user's current city; an unknown skin id leaves
        // HeroImage unchanged.
        if (CoreBase.Game.Dictionary.HeroSkins.TryGetValue(CoreBase.Game.User.CurrentCity.Hero.SkinId, out heroSkin))
            SetImage(HeroImageProperty, heroSkin.Icon);

        // Reports the choice UpdateHeroFantom settled on; listeners may already have received it
        // from ToggleSendHero inside that call.
        if (Changed != null)
            Changed(SendHero);

        // Subscribed after the initial state is computed, so only later changes trigger the
        // handlers.
        _city.Hero.HeroStateChangeEvent += HeroOnHeroStateChangeHandler;
        CoreBase.Game.HeroManager.FantomChanged += HeroManagerOnFantomChanged;
    }

    /// <summary>
    /// Recomputes the busy flags and the default send choice from hero and fantom state; whenever
    /// either of them is Free, sending is preselected.
    /// </summary>
    protected virtual void UpdateHeroFantom()
    {
        // A FantomId of 0 means no fantom: only the hero's own state counts, and HeroBusyText
        // keeps its previous value.
        if (_city.Hero.FantomId == 0)
        {
            HeroBusy = _city.Hero.State != HeroStateType.Free;

            ToggleSendHero(!HeroBusy);

            HeroAndFantomPictogramVisible = false;
            FantomActivated = false;
        }
        else
        {
            HeroAndFantomPictogramVisible = true;
            FantomActivated = true;
            FantomActivatedText = Language.Attack_Dialog.FantomItemActivated;

            // HeroBusy here means hero and fantom are both away. Example: hero on a march and
            // fantom Free gives HeroBusy false, FantomBusy false and send true. Both away gives
            // HeroBusy true and send false, and SendClick then does nothing.
            HeroBusy = _city.Hero.State != HeroStateType.Free && _city.Hero.FantomState != HeroStateType.Free;

            FantomBusy = _city.Hero.FantomState != HeroStateType.Free;

            ToggleSendHero(!HeroBusy || !FantomBusy);

            HeroBusyText = Language.Attack_Dialog.HeroOrFantomNotInTown;
        }
    }

    /// <summary>
    /// Switches every UISprite under the component, inactive ones included, to the Unlit/BW shader,
    /// or, with make false, sets each sprite's shader to null.
    /// </summary>
    protected static void MakeTransformBw(Component transform, bool make = true)
    {
        var sprites = transform.GetComponentsInChildren<UISprite>(true);
        var blackAndWhite = Shader.Find("Unlit/BW");

        for (var i = 0; i < sprites.Length; i++)
        {
            var sprite = sprites[i];

            if (make)
            {
                // Meeting a sprite that already uses the grey shader ends the whole loop, so
                // sprites after it are left as they are.
                if (sprite.shader && sprite.shader.name == blackAndWhite.name)
                    break;

                sprites[i].shader = blackAndWhite;
            }
            else
                sprites[i].shader = null;
        }
    }

    public override void Clean()
    {
        // _city must still be non-null here, because Clean dereferences it to unsubscribe.
        _city.Hero.HeroStateChangeEvent -= HeroOnHeroStateChangeHandler;
        CoreBase.Game.HeroManager.FantomChanged -= HeroManagerOnFantomChanged;

        base.Clean();

        Changed = null;
    }

    /// <summary>
    /// This is the single path for changing the send choice. EffectEnable is always the inverse of
    /// SendHero, so the effect shows while the hero is not selected. Changed is raised even when
    /// the value is unchanged.
    /// </summary>
    public void ToggleSendHero(bool send)
    {
        SendHero = send;

        EffectEnable = !send;

        if (Changed != null)
            Changed(send);
    }

    /// <summary>
    /// First computes a hero-only result, then calls UpdateHeroFantom. That call repeats the result
    /// when there is no fantom and overrides HeroBusy and the send choice when there is one, so
    /// Changed can fire twice per state change.
    /// </summary>
    private void HeroOnHeroStateChangeHandler(HeroStateType heroStateType)
    {
        HeroBusy = _city.Hero.State != HeroStateType.Free;

        ToggleSendHero(!HeroBusy);

        UpdateHeroFantom();
    }

    /// <summary>
    /// Activating or removing a fantom changes which branch UpdateHeroFantom takes, so the flags
    /// are rebuilt.
    /// </summary>
    private void HeroManagerOnFantomChanged()
    {
        UpdateHeroFantom();
    }
}
