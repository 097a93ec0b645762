using EZData;

/// <summary>
/// The player's own hero tab: the hero equipment screen.
/// </summary>
public class HeroContent : DynamicControl
{
    public HeroContent() : base(DynamicPanelsConstants.EmptyControlWithBackgroundPrefab)
    {
        IsFlexibleWidth = IsFlexibleHeight = true;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new HeroEquipmentBlock());
    }
}

/// <summary>
/// Another player's hero tab of EnemyPlayerPanel (EnemyPlayerHeroControl under the name the panel
/// resolves).
/// </summary>
internal class EnemyHeroTabControl : EnemyPlayerHeroControl
{
    public EnemyHeroTabControl(Data.UserStatistic userStatistic) : base(userStatistic)
    {
    }
}

/// <summary>
/// The player tab of EnemyPlayerPanel: name, alliance, power, town level and VIP level of the
/// panel's "user".
/// </summary>
public class EnemyPlayerStatsControl : DynamicControl
{
    private readonly Property<string> _privateNameProperty = new Property<string>();
    private readonly Property<string> _privateAllianceProperty = new Property<string>();
    private readonly Property<string> _privatePowerProperty = new Property<string>();
    private readonly Property<string> _privateCityLevelProperty = new Property<string>();
    private readonly Property<string> _privateVipLevelProperty = new Property<string>();

    public EnemyPlayerStatsControl() : base("EnemyPlayerPanel/StatsTabController")
    {
        IsFlexibleWidth = IsFlexibleHeight = true;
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

    public Property<string> AllianceProperty
    {
        get { return _privateAllianceProperty; }
    }

    public string Alliance
    {
        get { return AllianceProperty.GetValue(); }
        set { AllianceProperty.SetValue(value); }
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

    public Property<string> CityLevelProperty
    {
        get { return _privateCityLevelProperty; }
    }

    public string CityLevel
    {
        get { return CityLevelProperty.GetValue(); }
        set { CityLevelProperty.SetValue(value); }
    }

    public Property<string> VipLevelProperty
    {
        get { return _privateVipLevelProperty; }
    }

    public string VipLevel
    {
        get { return VipLevelProperty.GetValue(); }
        set { VipLevelProperty.SetValue(value); }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Data.UserStatistic statistic = GetData<Data.UserStatistic>("user");
        Data.UserData user = statistic != null ? statistic.User : null;
        if (user == null)
        {
            return;
        }
        Name = DataHelper.GetUserName(user);
        Alliance = user.Alliance != null && user.Alliance.Id != 0 ? string.Format("[{0}] {1}", user.Alliance.Tag, user.Alliance.Name) : "-";
        Power = Helper.FormatNumberWithSeparator(user.PowerTotal);
        CityLevel = user.CityLevel.ToString();
        VipLevel = user.VipLevel.ToString();
    }
}

/// <summary>
/// The letters exchanged with the viewed player. The client keeps no store of letters, so the
/// list starts empty.
/// </summary>
public class PrivateMailMessageList : Scroll
{
    public PrivateMailMessageList()
    {
        IsFlexibleWidth = IsFlexibleHeight = true;
    }
}

/// <summary>
/// The field to write a letter in: Send raises Clicked with the text and clears it; the mark
/// button raises AddMarkClicked, and AddMark appends a place's coordinates to the text.
/// </summary>
public class MailInputFieldControl : DynamicControl
{
    private readonly Property<string> _privateTextProperty = new Property<string>();

    public MailInputFieldControl() : base("Mail/MailInputFieldControl")
    {
        IsFlexibleWidth = true;
    }

    public event EmptyHandler AddMarkClicked;

    public event ParameterHandler<string> Clicked;

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }

    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }

    public void AddMark(Point point)
    {
        Text = string.Format("{0}{1}X:{2} Y:{3}", Text, string.IsNullOrEmpty(Text) ? string.Empty : " ", point.X, point.Y);
    }

    public void SendClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        string text = Text;
        Text = string.Empty;
        if (Clicked != null)
        {
            Clicked(text);
        }
    }

    public void AddMarkClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        if (AddMarkClicked != null)
        {
            AddMarkClicked();
        }
    }
}
