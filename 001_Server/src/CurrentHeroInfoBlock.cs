/*
 * Shows a summary of the current city's hero: fixed captions, the skin icon, level, and free
 * primary and monster points. CreateControls sets the captions, fills the data once, then
 * subscribes to HeroManager's level and hero change events so UpdateData runs again. Clean removes
 * those same two handlers, so it must run when the block is discarded. UpdateData loads the icon
 * texture asynchronously and only when the skin's icon path changes, unloading the texture it
 * requested before.
 */
using EZData;
using UnityEngine;

public class CurrentHeroInfoBlock : DynamicControl
{
    /// <summary>
    /// Path of the last requested icon. It starts null, so the first UpdateData always issues a
    /// load, because the computed path is never null.
    /// </summary>
    private string _prevIconPath;
    private readonly Property<string> _privateHeroNameProperty = new Property<string>();

    private readonly Property<Texture2D> _privateIconProperty = new Property<Texture2D>();

    private readonly Property<int> _privateHeroLevelProperty = new Property<int>();

    private readonly Property<int> _privatePrimaryPointsCountProperty = new Property<int>();

    private readonly Property<string> _privatePrimaryPointsDescriptionProperty = new Property<string>();

    private readonly Property<int> _privateMonsterPointsCountProperty = new Property<int>();

    private readonly Property<string> _privateMonsterPointsDescriptionProperty = new Property<string>();

    public CurrentHeroInfoBlock()
        : base("Hero/HeroSets/CurrentHeroInfoBlock")
    {
    }

    public Property<string> HeroNameProperty
    {
        get { return _privateHeroNameProperty; }
    }

    public string HeroName
    {
        get { return HeroNameProperty.GetValue(); }
        set { HeroNameProperty.SetValue(value); }
    }

    public Property<Texture2D> IconProperty
    {
        get { return _privateIconProperty; }
    }

    public Texture2D Icon
    {
        get { return IconProperty.GetValue(); }
        set { IconProperty.SetValue(value); }
    }

    public Property<int> HeroLevelProperty
    {
        get { return _privateHeroLevelProperty; }
    }

    public int HeroLevel
    {
        get { return HeroLevelProperty.GetValue(); }
        set { HeroLevelProperty.SetValue(value); }
    }

    public Property<int> PrimaryPointsCountProperty
    {
        get { return _privatePrimaryPointsCountProperty; }
    }

    public int PrimaryPointsCount
    {
        get { return PrimaryPointsCountProperty.GetValue(); }
        set { PrimaryPointsCountProperty.SetValue(value); }
    }

    public Property<string> PrimaryPointsDescriptionProperty
    {
        get { return _privatePrimaryPointsDescriptionProperty; }
    }

    public string PrimaryPointsDescription
    {
        get { return PrimaryPointsDescriptionProperty.GetValue(); }
        set { PrimaryPointsDescriptionProperty.SetValue(value); }
    }

    public Property<int> MonsterPointsCountProperty
    {
        get { return _privateMonsterPointsCountProperty; }
    }

    public int MonsterPointsCount
    {
        get { return MonsterPointsCountProperty.GetValue(); }
        set { MonsterPointsCountProperty.SetValue(value); }
    }

    public Property<string> MonsterPointsDescriptionProperty
    {
        get { return _privateMonsterPointsDescriptionProperty; }
    }

    public string MonsterPointsDescription
    {
        get { return MonsterPointsDescriptionProperty.GetValue(); }
        set { MonsterPointsDescriptionProperty.SetValue(value); }
    }

    /// <summary>
    /// Undoes both subscriptions made in CreateControls; without this the manager would keep
    /// calling UpdateData on a dead control.
    /// </summary>
    public override void Clean()
    {
        base.Clean();

        CoreBase.Game.HeroManager.HeroLevelChanged -= HeroUpdateHandler;
        CoreBase.Game.HeroManager.HeroChanged -= HeroUpdateHandler;
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        HeroName = Language.SetHero.CurrentSetHero;
        PrimaryPointsDescription = Language.SetHero.BasicSkills;
        MonsterPointsDescription = Language.PalaceWarrior_HeroSkills_Screen.TabInvadersSkills;

        UpdateData();

        CoreBase.Game.HeroManager.HeroLevelChanged += HeroUpdateHandler;
        CoreBase.Game.HeroManager.HeroChanged += HeroUpdateHandler; 
    }

    private void UpdateData()
    {
        var hero = CoreBase.Game.User.CurrentCity.Hero;
        // With no hero, nothing is refreshed and the previously shown values stay.
        if (hero == null)
        {
            return;
        }

        // If the hero's SkinId has no dictionary entry, the path stays empty. That still differs
        // from a previously loaded path, so the old texture is released.
        var icon = string.Empty;
        DictionaryInfo.HeroSkin skin;
        if (CoreBase.Game.Dictionary.HeroSkins.TryGetValue(hero.SkinId, out skin))
        {
            icon = skin.Icon;
        }

        if (_prevIconPath != icon)
        {
            // Releases the previous texture before recording and requesting the new path, so only
            // one icon per block is held.
            Bundles.Textures.UnloadAsset(_prevIconPath);
            _prevIconPath = icon;
            // The load is asynchronous: Icon is assigned in the callback, so the old image may
            // stay visible until the texture arrives.
            Bundles.Textures.Load(new LoadWaiter<Texture2D>
            {
                Preload = false,
                sender = this,
                Callback = texture =>
                {
                    Icon = texture;
                }
            }, _prevIconPath);
        }

        HeroLevel = hero.Level;
        PrimaryPointsCount = hero.FreePoints;
        MonsterPointsCount = hero.FreePointsMonster;

        // Each points icon is dimmed to half alpha when its count is zero. For example, FreePoints
        // 0 gives alpha 0.5 and FreePoints 3 gives 1. Missing transforms or widgets are skipped.
        var primary = Instance.transform.Find("PointsBlock/PrimaryPoints");
        if (primary)
        {
            var iconPrimary = primary.GetComponent<UIWidget>();
            if (iconPrimary)
            {
                iconPrimary.alpha = hero.FreePoints == 0 ? 0.5f : 1f;
            }
        }
        var monster = Instance.transform.Find("PointsBlock/MonsterPoints");
        if (monster)
        {
            var iconMonster = monster.GetComponent<UIWidget>();
            if (iconMonster)
            {
                iconMonster.alpha = hero.FreePointsMonster == 0 ? 0.5f : 1f;
            }
        }
    }

    /// <summary>
    /// The int argument is ignored; both hero events share this handler and simply trigger a full
    /// refresh.
    /// </summary>
    private void HeroUpdateHandler(int v)
    {
        UpdateData();
    }
}
