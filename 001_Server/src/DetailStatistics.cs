using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using EZData;

/// <summary>
/// A statistics screen: a scrolling list of groups, each a title tile, rows of a label and a
/// value (with lines between them) and a spacing. PanelData "type" (StatisticsItemType) says what
/// the screen is about. A group without any row stays hidden (CheckVisibility).
/// </summary>
public abstract class DetailStatistics : CaptionPanel
{
    private readonly Dictionary<StatisticGroupType, List<DynamicControl>> _groups = new Dictionary<StatisticGroupType, List<DynamicControl>>();
    private readonly HashSet<StatisticGroupType> _filledGroups = new HashSet<StatisticGroupType>();

    protected Scroll _scroll;

    public StatisticsItemType Type
    {
        get { return Data != null ? Data.Get<StatisticsItemType>("type") : StatisticsItemType.Undefined; }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        DynamicControl background = AddChild(new BackgroundControl());
        background.AddChild(new VBorderSpacingControl(11));
        _scroll = background.AddChild<Scroll>();
        background.AddChild(new VBottomBorderSpacingControl(12));
        FillStatistics();
    }

    public override void Clean()
    {
        _groups.Clear();
        _filledGroups.Clear();
        base.Clean();
        _scroll = null;
    }

    /// <summary>
    /// Empties the list; subclasses then add their groups.
    /// </summary>
    protected virtual void FillStatistics()
    {
        _scroll.CleanChilds();
        _groups.Clear();
        _filledGroups.Clear();
    }

    protected void CreateSeparatorTile(StatisticGroupType groupType, string text)
    {
        AddTile(groupType, new Tile(Tile.TitlePrefab, text, null, false), false);
    }

    /// <summary>
    /// A row; negative shows the value in the colour of a loss.
    /// </summary>
    protected void CreateItemTile(StatisticGroupType groupType, string label, string value, bool negative = false)
    {
        AddTile(groupType, new Tile(Tile.ItemPrefab, label, value, negative), true);
    }

    protected void CreateLineSeparator(StatisticGroupType groupType)
    {
        AddTile(groupType, new SpacingControl(0, 2, "Statistics/LineSeparator"), false);
    }

    protected void CreateGroupSpacing(StatisticGroupType groupType)
    {
        AddTile(groupType, new SpacingControl(0, 20), false);
    }

    /// <summary>
    /// A line before every row of a group but its first; separator holds whether a row came before.
    /// </summary>
    protected void DrawSeparatorLine(StatisticGroupType groupType, ref bool separator)
    {
        if (separator)
        {
            CreateLineSeparator(groupType);
        }
        separator = true;
    }

    /// <summary>
    /// Adds a tile to a group; isRow marks the group as having something to show.
    /// </summary>
    protected void AddTile(StatisticGroupType groupType, DynamicControl tile, bool isRow)
    {
        List<DynamicControl> tiles;
        if (!_groups.TryGetValue(groupType, out tiles))
        {
            _groups[groupType] = tiles = new List<DynamicControl>();
        }
        tiles.Add(tile);
        if (isRow)
        {
            _filledGroups.Add(groupType);
        }
        _scroll.AddChild(tile);
    }

    /// <summary>
    /// Shows the groups that have a row and hides the others.
    /// </summary>
    protected void CheckVisibility()
    {
        foreach (KeyValuePair<StatisticGroupType, List<DynamicControl>> group in _groups)
        {
            bool visible = _filledGroups.Contains(group.Key);
            foreach (DynamicControl tile in group.Value)
            {
                tile.Visible = visible;
            }
        }
    }

    /// <summary>
    /// One tile of the list: a title, or a row of up to three texts (label, middle, value).
    /// </summary>
    public class Tile : DynamicControl
    {
        public const string TitlePrefab = "Statistics/SeparatorTile";
        public const string ItemPrefab = "Statistics/ItemTile";
        public const string TableRowPrefab = "Statistics/TableRowTile";

        private readonly Property<string> _privateLabelProperty = new Property<string>();
        private readonly Property<string> _privateMiddleProperty = new Property<string>();
        private readonly Property<string> _privateValueProperty = new Property<string>();
        private readonly Property<bool> _privateNegativeProperty = new Property<bool>();

        public Tile(string prefabName, string label, string value, bool negative, string middle = null) : base(prefabName)
        {
            Label = label;
            Middle = middle;
            Value = value;
            Negative = negative;
            IsFlexibleWidth = true;
        }

        public Property<string> LabelProperty
        {
            get { return _privateLabelProperty; }
        }

        public string Label
        {
            get { return LabelProperty.GetValue(); }
            set { LabelProperty.SetValue(value); }
        }

        public Property<string> MiddleProperty
        {
            get { return _privateMiddleProperty; }
        }

        public string Middle
        {
            get { return MiddleProperty.GetValue(); }
            set { MiddleProperty.SetValue(value); }
        }

        public Property<string> ValueProperty
        {
            get { return _privateValueProperty; }
        }

        public string Value
        {
            get { return ValueProperty.GetValue(); }
            set { ValueProperty.SetValue(value); }
        }

        public Property<bool> NegativeProperty
        {
            get { return _privateNegativeProperty; }
        }

        public bool Negative
        {
            get { return NegativeProperty.GetValue(); }
            set { NegativeProperty.SetValue(value); }
        }
    }
}
