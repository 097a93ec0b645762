/*
 * Fills a dialog block about the user who owns the world location in Data. UpdateControls checks
 * the location and sets the marker flags from the Z coordinates of cities and city phantoms. It
 * hides the block for locations without a user and for the player's own resource locations, and
 * otherwise fills avatar, name, power, alliance and title. The detail button makes a one-shot
 * subscription to the enemy statistic reply, whose handler opens the enemy player panel; the title
 * click opens the world wonder panel. Subclasses can change the prefab and the text patterns.
 */
using EZData;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class WorldUserInfoBlock : DialogControl
{
    /// <summary>
    /// Last statistic received; it is passed to the enemy player panel.
    /// </summary>
    private Data.UserStatistic _userStatistic;

    public WorldUserInfoBlock() : this(null) { }

    /// <summary>
    /// A null or empty prefab falls back to the default block prefab.
    /// </summary>
    protected WorldUserInfoBlock(string prefab) : base(string.IsNullOrEmpty(prefab) ? "World/UserInfoBlock" : prefab)
    {
    }

    private readonly Property<string> _privateNameProperty = new Property<string>();
    public Property<string> NameProperty { get { return _privateNameProperty; } }
    public string Name
    {
        get { return NameProperty.GetValue(); }
        set { NameProperty.SetValue(value); }
    }

    private readonly Property<string> _privateLevelProperty = new Property<string>();
    public Property<string> LevelProperty { get { return _privateLevelProperty; } }
    public string Level
    {
        get { return LevelProperty.GetValue(); }
        set { LevelProperty.SetValue(value); }
    }

    private readonly Property<Texture2D> _privateImageProperty = new Property<Texture2D>();
    public Property<Texture2D> ImageProperty { get { return _privateImageProperty; } }
    public Texture2D Image
    {
        get { return ImageProperty.GetValue(); }
        set { ImageProperty.SetValue(value); }
    }

    private readonly Property<bool> _privateDignityIconVisibleProperty = new Property<bool>();
    public Property<bool> DignityIconVisibleProperty { get { return _privateDignityIconVisibleProperty; } }
    public bool DignityIconVisible
    {
        get { return DignityIconVisibleProperty.GetValue(); }
        set { DignityIconVisibleProperty.SetValue(value); }
    }

    private readonly Property<Texture2D> _privateDignityImageProperty = new Property<Texture2D>();
    public Property<Texture2D> DignityImageProperty { get { return _privateDignityImageProperty; } }
    public Texture2D DignityImage
    {
        get { return DignityImageProperty.GetValue(); }
        set { DignityImageProperty.SetValue(value); }
    }

    private readonly Property<string> _privateDignityCaptionProperty = new Property<string>();
    public Property<string> DignityCaptionProperty { get { return _privateDignityCaptionProperty; } }
    public string DignityCaption
    {
        get { return DignityCaptionProperty.GetValue(); }
        set { DignityCaptionProperty.SetValue(value); }
    }

    private readonly Property<string> _privateDignityNameProperty = new Property<string>();
    public Property<string> DignityNameProperty { get { return _privateDignityNameProperty; } }
    public string DignityName
    {
        get { return DignityNameProperty.GetValue(); }
        set { DignityNameProperty.SetValue(value); }
    }

    private readonly Property<string> _privateAllianceProperty = new Property<string>();
    public Property<string> AllianceProperty { get { return _privateAllianceProperty; } }
    public string Alliance
    {
        get { return AllianceProperty.GetValue(); }
        set { AllianceProperty.SetValue(value); }
    }

    private readonly Property<string> _privatePowerProperty = new Property<string>();
    public Property<string> PowerProperty { get { return _privatePowerProperty; } }
    public string Power
    {
        get { return PowerProperty.GetValue(); }
        set { PowerProperty.SetValue(value); }
    }

    private readonly Property<bool> _privateMarkerIsEnabledProperty = new Property<bool>();
    public Property<bool> MarkerIsEnabledProperty { get { return _privateMarkerIsEnabledProperty; } }
    public bool MarkerIsEnabled
    {
        get { return MarkerIsEnabledProperty.GetValue(); }
        set { MarkerIsEnabledProperty.SetValue(value); }
    }

    private readonly Property<bool> _privateIsEnemyProperty = new Property<bool>();
    public Property<bool> IsEnemyProperty { get { return _privateIsEnemyProperty; } }
    public bool IsEnemy
    {
        get { return IsEnemyProperty.GetValue(); }
        set { IsEnemyProperty.SetValue(value); }
    }

    /// <summary>
    /// Нажатие на кнопку "Детально..." Соединяемся с сервером
    /// И запрашиваем статистику по юзеру.
    /// </summary>
    public void DetailBtnClick()
    {
        // Subscribing before the request means the handler is in place however soon the reply
        // arrives; the handler unsubscribes itself.
        CoreBase.Game.EnemyManager.StatisticReceived += EnemyManager_StatisticReceived;

        CoreBase.Game.EnemyManager.RequestStatistic(Data.WorldLocation.Data.User.Id);
    }

    /// <summary>
    /// Открываем панель "Титул"
    /// </summary>
    public void DignityClick()
    {
        int z;

        // Z comes from the owner's city phantom when there is one, otherwise from the location's
        // own point.
        if (Data.WorldLocation.Data != null && Data.WorldLocation.Data.User != null && Data.WorldLocation.Data.User.CityPhantom != null)
            z = Data.WorldLocation.Data.User.CityPhantom.Point.Z;
        else
            z = Data.WorldLocation.Point.Z;

        PanelManager.ShowWorldWonderPanel(null, z, true);
    }

    public override void Clean()
    {
        base.Clean();

        // Also removes the statistic handler in case no reply arrived before the block was
        // cleaned.
        CoreBase.Game.EnemyManager.StatisticReceived -= EnemyManager_StatisticReceived;
    }

    protected override void UpdateControls()
    {
        base.UpdateControls();

        if (Data == null || Data.WorldLocation == null)
            return;

        var mapLocation = Data.WorldLocation;
        if (mapLocation == null)
            return;

        if (mapLocation.Data == null)
            return;

        var user = mapLocation.Data.User;
        // Both flags are reset on every update and are only set for another user who has a city
        // phantom.
        MarkerIsEnabled = false;
        IsEnemy = false;
        if (user != null && user.Id != CoreBase.Game.User.Id && user.CityPhantom != null)
        {
            // Example: an own city without a phantom at Z 2 and a location at Z 2 give a marker
            // flagged as enemy. If the own city has a phantom, the marker shows without the enemy
            // flag when both phantoms share a Z.
            if (CoreBase.Game.User.CurrentCity.CityPhantom == null)
            {
                if (CoreBase.Game.User.CurrentCity.Point.Z == mapLocation.Point.Z)
                {
                    MarkerIsEnabled = true;
                    IsEnemy = true;
                }
            }
            else
            {
                if (CoreBase.Game.User.CurrentCity.CityPhantom.Point.Z == user.CityPhantom.Point.Z)
                {
                    MarkerIsEnabled = true;
                    IsEnemy = false;
                }
            }
        }

        // Hidden when no user owns the location or when it is the player's own resource location
        // for Data.CityId. In both remaining cases, own user or another, the block shows and the
        // title is refreshed.
        if (user == null)
            Visible = false;
        else if (CoreBase.Game.KingdomManager.IsMyResourceLocation(mapLocation, Data.CityId))
            Visible = false;
        else if (user.Id == CoreBase.Game.User.Id)
        {
            Visible = true;
            UpdateDignity();
        }
        else
        {
            Visible = true;
            UpdateDignity();
        }

        if (!Visible)
            return;

        // These lines run only for a visible block, so the user is non-null here.
        Helper.LoadUserAvatar(mapLocation.Data.User.Photo, ImageProperty);
        Name = DataHelper.GetUserName(mapLocation.Data.User);
        Power = string.Format(PowerStringPattern, Helper.FormatNumberWithSeparator(mapLocation.Data.User.PowerTotal));
        // An empty alliance name is shown as the missing text.
        Alliance = string.Format(AllianceStringPattern, GetLocationAlliance().Name != string.Empty ? GetLocationAlliance().Name : Language.Locations_Dialog.IsMissing);
    }

    /// <summary>
    /// NGUI colour tags give the label one colour and the value another; {0} receives the formatted
    /// value.
    /// </summary>
    protected virtual string PowerStringPattern { get { return "[dca563]" + Language.Locations_Dialog.Power + "[-] [FFe49c]{0}[-]"; } }
    protected virtual string AllianceStringPattern { get { return "[dca563]" + Language.Bookmarks_Dialog.Alliance + ": [-] [FFe49c]{0}[-]"; } }

    private void UpdateDignity()
    {
        // HasDignity requires a title other than None with time left. An expired title is
        // therefore hidden and its texts and image are cleared.
        DignityIconVisible = HasDignity;

        if (HasDignity)
        {
            DignityCaption = Language.Locations_Dialog.Title;
            // The title's enum value indexes the localized title names, and the name is underlined
            // with NGUI's [u] tag.
            DignityName = string.Format("[u]{0}[-]", Language.PlaceOfPower_Title_Dialog.Titles_Name[(int) Data.WorldLocation.Data.DignityId].Value);

            SetImage(DignityImageProperty, CoreBase.Game.Dictionary.Dignities[Data.WorldLocation.Data.DignityId].Image);
        }
        else
        {
            DignityCaption = string.Empty;
            DignityName = string.Empty;

            DignityImage = null;
        }
    }

    protected Data.AllianceData GetLocationAlliance()
    {
        var user = Data.WorldLocation.Data.User;
        // Null when the location has no user.
        return user != null ? user.Alliance : null;
    }

    protected bool HasDignity { get { return Data.WorldLocation.Data.DignityId != DignityId.None && Data.WorldLocation.Data.DignityLeftTime > 0; } }

    /// <summary>
    /// Unsubscribes first, so the handler runs once per subscription.
    /// </summary>
    private void EnemyManager_StatisticReceived(Data.UserStatistic v)
    {
        CoreBase.Game.EnemyManager.StatisticReceived -= EnemyManager_StatisticReceived;

        _userStatistic = v;

        var data = new PanelData();
        data.Set("user", _userStatistic);

        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<EnemyPlayerPanel>(), data, -1f);
    }
}
