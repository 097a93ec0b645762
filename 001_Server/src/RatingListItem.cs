/*
 * A rating-list row with bindable nickname, information, rating, place, top-three, selection and
 * press-effect values, plus either an avatar or an alliance crest. Images are loaded lazily the
 * first time the row's Content child is shown. Clicks can request a player's statistics or an
 * alliance's info; each handler unsubscribes itself after one reply and opens the matching panel,
 * and Clean removes both subscriptions.
 */
using System;
using Data;
using EZData;
using UnityEngine;

/// <summary>
/// Base class for RatingListItem. Should be overrided with bindings adding
/// </summary>
public class RatingListItem : ControlWithAvatar
{
    #region Properties

    public Property<string> NicknameProperty
    {
        get { return _privateNicknameProperty; }
    }

    public string Nickname
    {
        get { return NicknameProperty.GetValue(); }
        set { NicknameProperty.SetValue(value); }
    }

    public Property<string> InformationProperty
    {
        get { return _privateInformationProperty; }
    }

    public string Information
    {
        get { return InformationProperty.GetValue(); }
        set { InformationProperty.SetValue(value); }
    }

    public Property<string> RatingProperty
    {
        get { return _privateRatingProperty; }
    }

    public string Rating
    {
        get { return RatingProperty.GetValue(); }
        set { RatingProperty.SetValue(value); }
    }

    public Property<string> PlaceValueProperty
    {
        get { return _privatePlaceValueProperty; }
    }

    public string PlaceValue
    {
        get { return PlaceValueProperty.GetValue(); }
        set { PlaceValueProperty.SetValue(value); }
    }

    public Property<bool> Top3Property
    {
        get { return _privateTop3Property; }
    }

    public bool Top3
    {
        get { return Top3Property.GetValue(); }
        set { Top3Property.SetValue(value); }
    }

    public Property<bool> SelectedProperty
    {
        get { return _privateSelectedProperty; }
    }

    public bool Selected
    {
        get { return SelectedProperty.GetValue(); }
        set { SelectedProperty.SetValue(value); }
    }

    public Property<bool> ClickEffectEnableProperty
    {
        get { return _privateClickEffectEnableProperty; }
    }

    public bool ClickEffectEnable
    {
        get { return ClickEffectEnableProperty.GetValue(); }
        set { ClickEffectEnableProperty.SetValue(value); }
    }

    public Property<Texture2D> FormTextureProperty
    {
        get { return _privateFormTextureProperty; }
    }

    public Texture2D FormTexture
    {
        get { return FormTextureProperty.GetValue(); }
        set { FormTextureProperty.SetValue(value); }
    }

    public Property<Texture2D> IconTextureProperty
    {
        get { return _privateIconTextureProperty; }
    }

    public Texture2D IconTexture
    {
        get { return IconTextureProperty.GetValue(); }
        set { IconTextureProperty.SetValue(value); }
    }

    public Property<bool> AvatarVisibleProperty
    {
        get { return _privateAvatarVisibleProperty; }
    }

    public bool AvatarVisible
    {
        get { return AvatarVisibleProperty.GetValue(); }
        set { AvatarVisibleProperty.SetValue(value); }
    }

    #endregion

    #region Methods

    protected RatingListItem(string prefab)
        : base(prefab)
    {
    }

    public virtual void ShowInfoClick()
    {
    }

    /// <summary>
    /// Press start and press end switch the bound click effect on and off.
    /// </summary>
    public void PressStart()
    {
        ClickEffectEnable = true;
    }

    public void PressEnd()
    {
        ClickEffectEnable = false;
    }

    public override void Clean()
    {
        base.Clean();
        // Removes both reply subscriptions in case a request is still outstanding when the row is
        // cleaned.
        CoreBase.Game.EnemyManager.StatisticReceived -= UserStatisticReceivedHandler;
        CoreBase.Server.Alliance.AllianceInfo -= EnemyAllianceInfoHandler;
    }

    /// <summary>
    /// The avatar is hidden first, so a row with a crest shows no avatar. The crest string must
    /// have exactly four non-empty ';'-separated parts (crest, form, background colour, order
    /// colour), or nothing is loaded. Each number is used as a dictionary index plus one: "2;0;1;3"
    /// gives icon index 3, colour set index 2 and form index 1.
    /// </summary>
    protected void InitGerb(AllianceData alliance)
    {
        AvatarVisible = false;

        var gerbArr = alliance.Gerb.Split(';');
        if (gerbArr.Length != 4)
            return;

        string stubGerb = gerbArr[0];
        string stubForm = gerbArr[1];
        string stubBackColor = gerbArr[2];
        string stubOrderColor = gerbArr[3];

        if (stubGerb.Length > 0 && stubForm.Length > 0 && stubBackColor.Length > 0 && stubOrderColor.Length > 0)
        {
            string iconPath = CoreBase.Game.Dictionary.AllianceCrestsIcons[Convert.ToInt32(stubGerb) + 1].AssetId;
            SetImage(IconTextureProperty, iconPath);

            var allianceCrestColors = (CrestColor)CoreBase.Game.Dictionary.AllianceCrestsColors[Convert.ToInt32(stubBackColor) + 1];

            string formPath = allianceCrestColors.Forms[Convert.ToInt32(stubForm) + 1].AssetId;
            SetImage(FormTextureProperty, formPath);
        }
    }

    protected override void InitAvatar(string avatarUrl)
    {
        AvatarVisible = true;
        base.InitAvatar(avatarUrl);
    }

    /// <summary>
    /// Looks up the Content child once and caches it. Images are loaded on the first show, and are
    /// loaded again on later shows only if an override of SetImages does not call the base method.
    /// </summary>
    public void SetContentVisible(bool visible)
    {
        if (!Instance)
            return;

        if (!_content)
            _content = Instance.transform.Find("Content");

        if (!_content)
            return;

        _content.gameObject.SetActive(visible);

        if (visible && _firstTimeContentVisible)
        {
            SetImages();
        }
    }

    /// <summary>
    /// Overrides load images and must call this base method to clear the first-show flag.
    /// </summary>
    protected virtual void SetImages()
    {
        _firstTimeContentVisible = false;
    }

    /// <summary>
    /// Subscribes before sending the request, so the reply cannot arrive unheard.
    /// </summary>
    protected void ShowUserStatistics(int userId)
    {
        CoreBase.Game.EnemyManager.StatisticReceived += UserStatisticReceivedHandler;
        CoreBase.Game.EnemyManager.RequestStatistic(userId);
    }

    protected void ShowAlliancePanel(int allianceId)
    {
        CoreBase.Server.Alliance.AllianceInfo += EnemyAllianceInfoHandler;
        CoreBase.Game.AllianceManager.GetAllianceInfo(allianceId);
    }

    #endregion

    #region Fields

    private UnityEngine.Transform _content;
    private readonly Property<string> _privateNicknameProperty = new Property<string>();
    private readonly Property<string> _privateInformationProperty = new Property<string>();
    private readonly Property<string> _privateRatingProperty = new Property<string>();
    private readonly Property<string> _privatePlaceValueProperty = new Property<string>();
    private readonly Property<bool> _privateTop3Property = new Property<bool>();
    private readonly Property<bool> _privateSelectedProperty = new Property<bool>();
    private readonly Property<bool> _privateClickEffectEnableProperty = new Property<bool>();
    private readonly Property<Texture2D> _privateFormTextureProperty = new Property<Texture2D>();
    private readonly Property<Texture2D> _privateIconTextureProperty = new Property<Texture2D>();
    private readonly Property<bool> _privateAvatarVisibleProperty = new Property<bool>();
    private bool _firstTimeContentVisible = true;

    #endregion

    #region Event handlers

    private void UserStatisticReceivedHandler(UserStatistic user)
    {
        // Unsubscribes first, so only one panel opens for each request.
        CoreBase.Game.EnemyManager.StatisticReceived -= UserStatisticReceivedHandler;
        var parameter = new PanelData();
        parameter.Set("user", user);
        PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<EnemyPlayerPanel>(), parameter, -1);
    }

    private void EnemyAllianceInfoHandler(AllianceData alliance)
    {
        // As with statistics, the handler removes itself before opening the alliance panel, which
        // gets both the id and the full data.
        CoreBase.Server.Alliance.AllianceInfo -= EnemyAllianceInfoHandler;

        var parameter = new PanelData();
        parameter.Set("allianceId", alliance.Id);
        parameter.Set("alliance", alliance);
        PanelManager.Instance.OpenPanel(typeof (EnemyAlliancePanel), parameter, -1);
        SoundManager.Instance.PlaySoundByName("alliance", string.Empty);
    }

    #endregion
}
