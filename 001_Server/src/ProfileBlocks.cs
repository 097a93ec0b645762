/*
 * Builds the player-profile blocks of the castle screen and the container that spaces them. Each
 * block keeps its texts in EZData properties, each exposed as the property object and as a plain
 * value wrapper, and fills them in CreateControls. The town and hero blocks read the user's
 * current city directly. ProfileInfoBlock shows the statistics it was given at once; without them
 * it subscribes to EnemyManager.StatisticReceived, asks for the own user's statistics and fills
 * itself on the first matching reply. It unsubscribes then or in Clean. CastleProfileContainer
 * only overrides ProfileContainer's spacing hooks and sizing.
 */
using System;
using System.Collections.Generic;
using Data;
using DictionaryInfo;

/// <summary>
/// The player part of a profile: name with alliance tag, power, castle level, VIP level and the
/// avatar. Without statistics (the own profile) it asks the server for the player's own.
/// </summary>
public class ProfileInfoBlock : ControlWithAvatar
{
    /// <summary>
    /// Null when the block was built without statistics, until the own reply arrives; Show reads
    /// it, so Show only runs once it is set.
    /// </summary>
    private UserStatistic _statistic;

    /// <summary>
    /// Every text of the block follows this pattern: a private property, a public accessor
    /// returning the same property object, and a string wrapper that gets and sets its value.
    /// </summary>
    private readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privatePowerProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateLevelProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateVipLevelProperty = new EZData.Property<string>();

    public EZData.Property<string> NameProperty
    {
        get
        {
            return _privateNameProperty;
        }
    }

    public string Name
    {
        get
        {
            return NameProperty.GetValue();
        }
        set
        {
            NameProperty.SetValue(value);
        }
    }

    public EZData.Property<string> PowerProperty
    {
        get
        {
            return _privatePowerProperty;
        }
    }

    public string Power
    {
        get
        {
            return PowerProperty.GetValue();
        }
        set
        {
            PowerProperty.SetValue(value);
        }
    }

    public EZData.Property<string> LevelProperty
    {
        get
        {
            return _privateLevelProperty;
        }
    }

    public string Level
    {
        get
        {
            return LevelProperty.GetValue();
        }
        set
        {
            LevelProperty.SetValue(value);
        }
    }

    public EZData.Property<string> VipLevelProperty
    {
        get
        {
            return _privateVipLevelProperty;
        }
    }

    public string VipLevel
    {
        get
        {
            return VipLevelProperty.GetValue();
        }
        set
        {
            VipLevelProperty.SetValue(value);
        }
    }

    public ProfileInfoBlock(UserStatistic statistic)
        : base("BuildingsPanel/Castle/ProfileInfoBlock")
    {
        // Null is allowed here and makes CreateControls fetch the player's own statistics instead.
        _statistic = statistic;
    }

    public override void Clean()
    {
        // Unsubscribing here keeps a reply that comes after cleaning from filling this block;
        // removing a handler that was never added does nothing.
        CoreBase.Game.EnemyManager.StatisticReceived -= StatisticReceivedHandler;
        base.Clean();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Given statistics are shown at once and no request is sent.
        if (_statistic != null)
        {
            Show();
            return;
        }
        // Removing before adding keeps a repeated CreateControls from subscribing twice, which
        // would run the handler twice for one reply.
        CoreBase.Game.EnemyManager.StatisticReceived -= StatisticReceivedHandler;
        CoreBase.Game.EnemyManager.StatisticReceived += StatisticReceivedHandler;
        // The reply is not returned here; it comes back through StatisticReceived and
        // StatisticReceivedHandler.
        CoreBase.Game.EnemyManager.RequestStatistic(CoreBase.Game.User.Id);
    }

    private void StatisticReceivedHandler(UserStatistic statistic)
    {
        // The event also carries statistics of other players, so only a reply for the own user id
        // is taken. For example, with own id 7, a reply for user 42 is ignored and the handler
        // stays subscribed.
        if (statistic == null || statistic.User == null || statistic.User.Id != CoreBase.Game.User.Id)
        {
            return;
        }
        // Only the first matching reply fills the block; later ones no longer reach it.
        CoreBase.Game.EnemyManager.StatisticReceived -= StatisticReceivedHandler;
        _statistic = statistic;
        Show();
    }

    private void Show()
    {
        // Show needs _statistic.User to be non-null: the handler checks it, but a statistic passed
        // to the constructor is used unchecked.
        UserData user = _statistic.User;
        Name = DataHelper.GetUserNameWithAllianceTag(user);
        Power = Helper.FormatNumberWithSeparator(user.PowerTotal);
        Level = user.CityLevel.ToString();
        VipLevel = user.VipLevel.ToString();
        InitAvatar(user.Photo);
    }
}

/// <summary>
/// The player's current city: its kingdom and place (the phantom city's when there is one) and
/// its castle level.
/// </summary>
public class TownInfoBlock : DynamicControl
{
    private readonly EZData.Property<string> _privateCoordinatesProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateKingdomProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateCastleLevelProperty = new EZData.Property<string>();

    public EZData.Property<string> CoordinatesProperty
    {
        get
        {
            return _privateCoordinatesProperty;
        }
    }

    public string Coordinates
    {
        get
        {
            return CoordinatesProperty.GetValue();
        }
        set
        {
            CoordinatesProperty.SetValue(value);
        }
    }

    public EZData.Property<string> KingdomProperty
    {
        get
        {
            return _privateKingdomProperty;
        }
    }

    public string Kingdom
    {
        get
        {
            return KingdomProperty.GetValue();
        }
        set
        {
            KingdomProperty.SetValue(value);
        }
    }

    public EZData.Property<string> CastleLevelProperty
    {
        get
        {
            return _privateCastleLevelProperty;
        }
    }

    public string CastleLevel
    {
        get
        {
            return CastleLevelProperty.GetValue();
        }
        set
        {
            CastleLevelProperty.SetValue(value);
        }
    }

    public TownInfoBlock()
        : base("BuildingsPanel/Castle/TownInfoBlock")
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        CityData city = CoreBase.Game.User.CurrentCity;
        // When the city has a phantom, its point is shown instead of the city's own point.
        Point point = city.CityPhantom != null ? city.CityPhantom.Point : city.Point;
        Coordinates = Helper.CoordToUIString(point, false);
        KingdomInfo kingdom;
        // The point's Z is the kingdom id looked up here. When KingdomsById isn't loaded or lacks
        // it, the generic kingdom word is used: for Z = 12, a known kingdom named North gives
        // "North #12", otherwise the common Kingdom text followed by " #12".
        Kingdom = CoreBase.Game.KingdomManager.KingdomsById != null && CoreBase.Game.KingdomManager.KingdomsById.TryGetValue(point.Z, out kingdom)
            ? kingdom.Name + " #" + point.Z
            : Language.Common.Kingdom + " #" + point.Z;
        BuildingData castle = city.Castle;
        // A city without a castle shows level "0".
        CastleLevel = castle != null ? castle.Level.ToString() : "0";
    }
}

/// <summary>
/// The hero of the player's current city: name, level and experience.
/// </summary>
public class ProfileHeroBlock : DynamicControl
{
    private readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateLevelProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateXpProperty = new EZData.Property<string>();

    private readonly EZData.Property<bool> _privateHasHeroProperty = new EZData.Property<bool>();

    public EZData.Property<string> NameProperty
    {
        get
        {
            return _privateNameProperty;
        }
    }

    public string Name
    {
        get
        {
            return NameProperty.GetValue();
        }
        set
        {
            NameProperty.SetValue(value);
        }
    }

    public EZData.Property<string> LevelProperty
    {
        get
        {
            return _privateLevelProperty;
        }
    }

    public string Level
    {
        get
        {
            return LevelProperty.GetValue();
        }
        set
        {
            LevelProperty.SetValue(value);
        }
    }

    public EZData.Property<string> XpProperty
    {
        get
        {
            return _privateXpProperty;
        }
    }

    public string Xp
    {
        get
        {
            return XpProperty.GetValue();
        }
        set
        {
            XpProperty.SetValue(value);
        }
    }

    public EZData.Property<bool> HasHeroProperty
    {
        get
        {
            return _privateHasHeroProperty;
        }
    }

    public bool HasHero
    {
        get
        {
            return HasHeroProperty.GetValue();
        }
        set
        {
            HasHeroProperty.SetValue(value);
        }
    }

    public ProfileHeroBlock()
        : base("BuildingsPanel/Castle/ProfileHeroBlock")
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        HeroData hero = CoreBase.Game.User.CurrentCity.Hero;
        // Without a hero, HasHero is false, the name falls back to the common hero word, and level
        // and experience stay empty.
        HasHero = hero != null;
        Name = hero != null ? hero.Name : Language.Common.Hero;
        Level = hero != null ? hero.Level.ToString() : string.Empty;
        Xp = hero != null ? Helper.FormatNumberWithSeparator(hero.Xp) : string.Empty;
    }
}

/// <summary>
/// The own profile in the castle: the profile blocks with even gaps.
/// </summary>
public class CastleProfileContainer : ProfileContainer
{
    public CastleProfileContainer(UserStatistic userStatistic)
        : base(userStatistic)
    {
        // The container may stretch in both directions to fill its parent.
        IsFlexibleWidth = IsFlexibleHeight = true;
    }

    /// <summary>
    /// Each hook adds one spacer: 12 at the top, 8 for the info, town and hero blocks, and a 12
    /// bottom-border spacer for the alliance block.
    /// </summary>
    protected override void TopSpacing()
    {
        AddChild(new VBorderSpacingControl(12));
    }

    protected override void ProfileInfoBlockSpacing()
    {
        AddChild(new VBorderSpacingControl(8));
    }

    protected override void TownInfoBlockSpacing()
    {
        AddChild(new VBorderSpacingControl(8));
    }

    protected override void ProfileHeroBlockSpacing()
    {
        AddChild(new VBorderSpacingControl(8));
    }

    protected override void ProfileAllianceBlockSpacing()
    {
        AddChild(new VBottomBorderSpacingControl(12));
    }
}
