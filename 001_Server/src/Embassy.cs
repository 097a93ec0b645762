/*
 * Shows the foreign troops in a town through three controls: a list of rows, a block for the
 * sender and a block for the surviving units. The list is filled once in CreateControls from the
 * town's ReinforceMarch. After that it grows only through additions that MarchManager reports with
 * DefenceChanged, and it stays subscribed from CreateControls until Clean. Its empty message
 * follows the number of rows in the scroll, checked after each fill and after each row's Cleaned
 * event. The two blocks read the ReinforceData given to their constructors and hold no link to the
 * list.
 */
using System.Collections.Generic;
using Data;
using EZData;

/// <summary>
/// The list of other players' troops standing in the town (Data.CityId): the assault teams, or
/// the plain reinforcements. New arrivals are added as the server tells; each row updates and
/// removes itself. Clicked gives the reinforcement of the row pressed.
/// </summary>
public class EmbassyClassListContent : DynamicControl
{
    /// <summary>
    /// Only reinforcements whose IsAssaultTeam equals this flag become rows, so one town's troops
    /// split between a list built with true and a list built with false.
    /// </summary>
    private readonly bool _isAssault;
    /// <summary>
    /// Passed to each row unchanged; the list itself never reads it.
    /// </summary>
    private readonly bool _isWonder;
    private Scroll _scroll;
    private MessageBlock _emptyMessage;

    public EmbassyClassListContent(bool isAssault, bool isWonder = false) : base(DynamicPanelsConstants.EmptyControlPrefab)
    {
        _isAssault = isAssault;
        _isWonder = isWonder;
        // Both axes report 0 as their preferred size, so the parent stretches this list to fill
        // the space it has.
        IsFlexibleWidth = true;
        IsFlexibleHeight = true;
    }

    public event ParameterHandler<ReinforceData> Clicked;

    protected override void CreateControls()
    {
        base.CreateControls();
        // Children stack top to bottom in the order they are added. The scroll is flexible in
        // height, so it takes whatever the two spacers and the message leave.
        AddChild(new VBorderSpacingControl(20));
        _emptyMessage = new MessageBlock(Language.Embassy_Dialog.NoReinforcements);
        AddChild(_emptyMessage);
        _scroll = new Scroll();
        _scroll.IsFlexibleHeight = true;
        AddChild(_scroll);
        AddChild(new VBorderSpacingControl(7));

        // A town missing from the user's cities adds no rows, so the empty message shows.
        CityData city = CoreBase.Game.User.GetCity(Data.CityId);
        if (city != null)
        {
            foreach (ReinforceData reinforce in city.ReinforceMarch.Values)
            {
                AddItem(reinforce);
            }
        }
        UpdateEmptyMessage();
        // Subscribed after the first fill. Clean unsubscribes before base.Clean destroys the rows,
        // so no later event adds rows to a list being torn down.
        CoreBase.Game.MarchManager.DefenceChanged += DefenceChangedHandler;
    }

    public override void Clean()
    {
        CoreBase.Game.MarchManager.DefenceChanged -= DefenceChangedHandler;
        base.Clean();
    }

    private void AddItem(ReinforceData reinforce)
    {
        // For example, with _isAssault false an assault team returns here and gets no row, while a
        // plain reinforcement passes.
        if (reinforce.IsAssaultTeam != _isAssault)
        {
            return;
        }
        var item = new EmbassyClassListItem(reinforce, _isWonder);
        item.Clicked += ItemClickedHandler;
        // A row's Clean removes it from the scroll before it raises Cleaned, so the count already
        // excludes it. When the last row goes, the count is 0 and the message shows again.
        item.Cleaned += UpdateEmptyMessage;
        _scroll.AddChild(item);
    }

    private void ItemClickedHandler(ReinforceData reinforce)
    {
        if (Clicked != null)
        {
            Clicked(reinforce);
        }
    }

    private void DefenceChangedHandler(UpdateTypes type, int cityId, List<string> keys)
    {
        // Other update types and other towns are ignored, and so are keys missing from
        // ReinforceMarch.
        if (type != UpdateTypes.Add || Data == null || cityId != Data.CityId)
        {
            return;
        }
        CityData city = CoreBase.Game.User.GetCity(cityId);
        foreach (string key in keys)
        {
            ReinforceData reinforce;
            if (city != null && city.ReinforceMarch.TryGetValue(key, out reinforce))
            {
                AddItem(reinforce);
            }
        }
        UpdateEmptyMessage();
    }

    private void UpdateEmptyMessage()
    {
        // These guards cover calls made before CreateControls has built the children, and rows
        // cleaning while this list is itself cleaning.
        if (_emptyMessage != null && !IsCleaning && _scroll != null)
        {
            _emptyMessage.Visible = _scroll.GetChilds<EmbassyClassListItem>().Count == 0;
        }
    }
}

/// <summary>
/// Who sent the reinforcement: avatar, name, power and alliance.
/// </summary>
public class ReinforceInfoBlock : DynamicControl
{
    private readonly ReinforceData _reinforce;
    private readonly Property<string> _privateNameProperty = new Property<string>();
    private readonly Property<string> _privatePowerProperty = new Property<string>();
    private readonly Property<string> _privateAllianceProperty = new Property<string>();
    private readonly Property<UnityEngine.Texture2D> _privateAvatarProperty = new Property<UnityEngine.Texture2D>();

    public ReinforceInfoBlock(ReinforceData reinforce) : base("BuildingsPanel/Embassy/ReinforceInfoBlock")
    {
        _reinforce = reinforce;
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

    public Property<string> PowerProperty
    {
        get { return _privatePowerProperty; }
    }

    public string Power
    {
        get { return PowerProperty.GetValue(); }
        set { PowerProperty.SetValue(value); }
    }

    public Property<string> AllianceProperty
    {
        get { return _privateAllianceProperty; }
    }

    public string Alliance
    {
        get { return AllianceProperty.GetValue(); }
        set { AllianceProperty.SetValue(value); }
    }

    public Property<UnityEngine.Texture2D> AvatarProperty
    {
        get { return _privateAvatarProperty; }
    }

    public UnityEngine.Texture2D Avatar
    {
        get { return AvatarProperty.GetValue(); }
        set { AvatarProperty.SetValue(value); }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Without a user, the texts and the avatar stay unset.
        UserData user = _reinforce.User;
        if (user == null)
        {
            return;
        }
        Name = DataHelper.GetUserName(user);
        Power = Language.Embassy_Dialog.Power + " " + Helper.FormatNumberWithSeparator(user.PowerTotal, 0, ",");
        // Falls back to the missing text when the user has no alliance or the alliance name is
        // empty.
        Alliance = user.Alliance != null && !string.IsNullOrEmpty(user.Alliance.Name) ? user.Alliance.Name : Language.Locations_Dialog.IsMissing;
        Helper.LoadUserAvatar(user.Photo, AvatarProperty);
    }
}

/// <summary>
/// The units of a reinforcement (they come without a hero).
/// </summary>
public class ReinforceArmyBlock : ArmyBaseBlock
{
    private readonly ReinforceData _reinforce;
    private readonly bool _isInMyCity;

    /// <summary>
    /// isInMyCity: the troops stand in the player's town, so the player sees their exact numbers.
    /// </summary>
    public ReinforceArmyBlock(ReinforceData reinforce, bool isInMyCity, string prefab) : base(prefab)
    {
        _reinforce = reinforce;
        _isInMyCity = isInMyCity;
    }

    protected override bool CanShowHero
    {
        get { return false; }
    }

    protected override BaseData ArmyData
    {
        get { return null; }
    }

    protected override int FantomId
    {
        get { return 0; }
    }

    protected override HeroData Hero
    {
        get { return null; }
    }

    protected override int UnitsCount
    {
        // Counts survivors, which matches the Count each entry gets in Units.
        get { return _reinforce.SurvivedUnitCount; }
    }

    protected override List<UnitData> Units
    {
        get
        {
            // Builds a new list on every read. Each entry keeps the unit id and carries Survived
            // as its Count, so the base block shows only the troops still standing.
            var list = new List<UnitData>();
            foreach (Data.UnitData unit in _reinforce.Units.List)
            {
                list.Add(new UnitData { Id = unit.Id, Count = unit.Survived });
            }
            return list;
        }
    }

    protected override bool IsMyMarch
    {
        get { return _isInMyCity; }
    }

    protected override int UserId
    {
        // 0 when the reinforcement has no user.
        get { return _reinforce.User != null ? _reinforce.User.Id : 0; }
    }
}
