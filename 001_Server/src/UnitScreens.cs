/*
 * Builds the unit screens: the unit page with its description, requirement, training and dismiss
 * blocks, the dismiss confirmation, and the barracks' Forces and Training tabs. The unit page
 * chooses its blocks from flags in the panel data, and the description fills its text on
 * UnitsUpdated. Forces lists every dictionary unit sorted by Id and recounts the rows on each
 * UnitsChanged push. Training rebuilds its rows from the town's UnitsQueue when entries are added
 * or removed, and each row looks up its own entry by queue key. Both tabs subscribe in
 * CreateControls and unsubscribe in Clean, so the two calls must stay paired.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using EZData;

/// <summary>
/// The unit page (UnitPanel): what the unit is and how many the town has, and, as the panel data
/// asks ("showTrain", "showRemove"), its requirements, the training block and the dismiss block.
/// </summary>
public class CommonUnitContent : DynamicControl
{
    public CommonUnitContent() : base(DynamicPanelsConstants.EmptyControlPrefab)
    {
        IsFlexibleWidth = true;
        IsFlexibleHeight = true;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new VBorderSpacingControl(7));
        DynamicControl background = AddChild(new BackgroundControl());
        background.IsFlexibleHeight = true;
        background.AddChild(new VBorderSpacingControl(20));
        // The scroll takes the remaining height inside the background, so a page with every block
        // shown scrolls rather than overflowing.
        Scroll scroll = new Scroll();
        scroll.IsFlexibleHeight = true;
        background.AddChild(scroll);

        scroll.AddChild(new UnitDescriptionBlock());
        // The requirements and training blocks are added as a pair, each after a spacer, and only
        // when the panel data sets "showTrain".
        if (Data.Get<bool>("showTrain"))
        {
            scroll.AddChild(new VBorderSpacingControl(8));
            scroll.AddChild(new BarrackRequirementsBlock());
            scroll.AddChild(new VBorderSpacingControl(8));
            scroll.AddChild(new BarrackTrainBlock());
        }
        if (Data.Get<bool>("showRemove"))
        {
            scroll.AddChild(new VBorderSpacingControl(8));
            scroll.AddChild(new BarrackRemoveUnitBlock());
        }
        scroll.AddChild(new VBorderSpacingControl(20));
        AddChild(new VBottomBorderSpacingControl(7));
    }
}

/// <summary>
/// The unit's picture and description, with its capacity, upkeep and the count: the one given in
/// the panel data ("count", when "showCount"), else the town's.
/// </summary>
public class UnitDescriptionBlock : DescriptionBlock
{
    public UnitDescriptionBlock() : base(null, true)
    {
    }

    /// <summary>
    /// Returns early without data or when the unit id is not in the dictionary, so the previous
    /// text stays in place.
    /// </summary>
    protected override void UnitsUpdated()
    {
        base.UnitsUpdated();
        if (Data == null)
        {
            return;
        }
        UnitId unitId = Data.Get<UnitId>("unitId");
        DictionaryInfo.Unit unit;
        if (!CoreBase.Game.Dictionary.Units.TryGetValue(unitId, out unit))
        {
            return;
        }
        var texts = Language.Units_Dialog;
        // The count from the panel data is used only when "showCount" is true and "count" is
        // present. For example, showCount true with count 50 shows 50, while showCount true
        // without "count" falls back to the town's count.
        int count = Data.Get<bool>("showCount") && Data.Contain("count") ? Data.Get<int>("count") : GetCityCount(unitId);
        Description = Language.Units.Description_full[(int)unitId];
        // This gives three lines: capacity, food per hour, and the "there is" text followed by the
        // count with separators.
        AdditionalInfo = string.Format("{0}: {1}\n{2}: {3}\n{4} {5}", texts.Capacity, unit.Capacity, texts.FoodPerHour, unit.Upkeep,
            Language.Barracks_Dialog.There_Is, Helper.FormatNumberWithSeparator(count));
        SetImage(BuildingImageProperty, unit.Icon);
    }

    private int GetCityCount(UnitId unitId)
    {
        // A missing city, or a unit the city has no entry for, counts as 0.
        CityData city = CoreBase.Game.User.GetCity(Data.CityId);
        UnitData unitData;
        return city != null && city.Units.TryGetValue(unitId, out unitData) ? unitData.Count : 0;
    }
}

/// <summary>
/// Asks whether to dismiss the chosen troops; Yes runs the "yesClick" action of the panel data.
/// Data: "unitId", "count", "yesClick".
/// </summary>
public class BarrackRemoveDialog : CompactDialog
{
    protected override void CreateControls()
    {
        base.CreateControls();
        AddCompactControl(AddChild(new DialogCaptionControl(Language.Units_Dialog.DismissTroop)));
        DynamicControl back = AddChild(new ModalBackground());
        AddCompactControl(back.AddChild(new VBorderSpacingControl(7)));
        // The caption repeats the dismiss title, then the count with separators and the unit's
        // name, indexed by the unit id cast to int.
        string text = Language.Units_Dialog.DismissTroop + ": " + Helper.FormatNumberWithSeparator(Data.Get<int>("count")) + " "
            + Language.Units.Name[(int)Data.Get<UnitId>("unitId")];
        AddCompactControl(back.AddChild(new TextInfoContent(text)));
        AddCompactControl(back.AddChild(new VBottomBorderSpacingControl(20)));
    }

    public string YesText
    {
        get { return Language.Common.Yes; }
    }

    public string NoText
    {
        get { return Language.Common.Noo; }
    }

    public void NoClick()
    {
        PanelManager.Close(this);
    }

    public void YesClick()
    {
        // The action is read before the dialog closes and run after it, so the dialog is already
        // closed when the action runs. A missing action makes Yes simply close the dialog.
        System.Action yes = Data.Get<System.Action>("yesClick");
        PanelManager.Close(this);
        if (yes != null)
        {
            yes();
        }
    }
}

/// <summary>
/// The barracks' Forces tab: every kind of unit with the town's count; a row opens the unit page
/// to train or dismiss.
/// </summary>
public class BarrackUnitsContent : BuildingContentControl
{
    private readonly int _cityId;
    private Scroll _scroll;

    public BarrackUnitsContent(int cityId)
    {
        _cityId = cityId;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new VBorderSpacingControl(20));
        _scroll = new Scroll();
        AddChild(_scroll);
        _scroll.IsFlexibleHeight = true;
        AddChild(new VBorderSpacingControl(7));
        // The dictionary's values are copied and sorted by Id, so the row order does not depend on
        // the dictionary's own ordering.
        var units = new List<DictionaryInfo.Unit>(CoreBase.Game.Dictionary.Units.Values);
        units.Sort((a, b) => a.Id.CompareTo(b.Id));
        foreach (DictionaryInfo.Unit unit in units)
        {
            _scroll.AddChild(new BarrackUnitItem(_cityId, unit));
        }
        // The subscription is made after the rows exist and is removed in Clean. A tab that is
        // cleaned without unsubscribing would keep receiving pushes.
        CoreBase.Server.Unit.UnitsChanged += UnitsChangedHandler;
    }

    public override void Clean()
    {
        CoreBase.Server.Unit.UnitsChanged -= UnitsChangedHandler;
        base.Clean();
    }

    /// <summary>
    /// The update type and data are ignored: any units push makes every row recount from the town's
    /// current data.
    /// </summary>
    private void UnitsChangedHandler(UpdateTypes type, UnitEventData data)
    {
        if (_scroll == null)
        {
            return;
        }
        foreach (BarrackUnitItem item in _scroll.GetChilds<BarrackUnitItem>())
        {
            item.UpdateCount();
        }
    }
}

/// <summary>
/// One unit of the barracks list: picture, name and the town's count; Click opens its page.
/// </summary>
public class BarrackUnitItem : DynamicControl
{
    private readonly int _cityId;
    private readonly DictionaryInfo.Unit _unit;
    private readonly Property<string> _privateNameProperty = new Property<string>();
    private readonly Property<string> _privateCountProperty = new Property<string>();
    private readonly Property<UnityEngine.Texture2D> _privateImageProperty = new Property<UnityEngine.Texture2D>();

    public BarrackUnitItem(int cityId, DictionaryInfo.Unit unit) : base("BuildingsPanel/Barrack/UnitItem")
    {
        _cityId = cityId;
        _unit = unit;
    }

    public DictionaryInfo.Unit Unit
    {
        get { return _unit; }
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

    public Property<string> CountProperty
    {
        get { return _privateCountProperty; }
    }

    public string Count
    {
        get { return CountProperty.GetValue(); }
        set { CountProperty.SetValue(value); }
    }

    public Property<UnityEngine.Texture2D> ImageProperty
    {
        get { return _privateImageProperty; }
    }

    public UnityEngine.Texture2D Image
    {
        get { return ImageProperty.GetValue(); }
        set { ImageProperty.SetValue(value); }
    }

    public void Click()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        // The page opens for this row's city and unit. The boolean flags go to
        // PanelManager.OpenUnitDetails as they stand.
        PanelManager.OpenUnitDetails(_cityId, _unit.Id, true, false, true, true);
    }

    public void UpdateCount()
    {
        CityData city = CoreBase.Game.User.GetCity(_cityId);
        UnitData unitData;
        // A missing city or unit shows a count of 0, formatted like any other count.
        Count = Helper.FormatNumberWithSeparator(city != null && city.Units.TryGetValue(_unit.Id, out unitData) ? unitData.Count : 0);
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // The name, picture and count are set once on creation. Later only the count is refreshed,
        // through UpdateCount.
        Name = Language.Units.Name[(int)_unit.Id];
        SetImage(ImageProperty, _unit.Icon);
        UpdateCount();
    }
}

/// <summary>
/// The barracks' Training tab: the units in training with their progress and speed-up, or a note
/// that none are.
/// </summary>
public class BarrackTrainingContent : BuildingContentControl
{
    private readonly int _cityId;
    private Scroll _scroll;
    private MessageBlock _emptyMessage;

    public BarrackTrainingContent(int cityId)
    {
        _cityId = cityId;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new VBorderSpacingControl(20));
        // The empty message sits above the scroll, and Fill decides each time whether it shows.
        _emptyMessage = AddChild(new MessageBlock(Language.Barracks_Dialog.NoForcesToTrain)) as MessageBlock;
        _scroll = new Scroll();
        AddChild(_scroll);
        _scroll.IsFlexibleHeight = true;
        AddChild(new VBorderSpacingControl(7));
        Fill();
        CoreBase.Server.Unit.QueueChanged += QueueChangedHandler;
    }

    public override void Clean()
    {
        CoreBase.Server.Unit.QueueChanged -= QueueChangedHandler;
        base.Clean();
    }

    private void QueueChangedHandler(UpdateTypes type, UnitEventData data)
    {
        // Update pushes do not rebuild the rows, because each row looks up its entry by key
        // whenever UpdateProgressTime runs. Other change types can add or remove entries, so those
        // rebuild the list.
        if (type != UpdateTypes.Update && _scroll != null)
        {
            Fill();
        }
    }

    private void Fill()
    {
        // The old rows are removed first so that a rebuild does not add duplicates.
        _scroll.CleanChilds();
        CityData city = CoreBase.Game.User.GetCity(_cityId);
        if (city != null)
        {
            foreach (KeyValuePair<string, UnitData> queue in city.UnitsQueue)
            {
                _scroll.AddChild(new UnitTrainingProgressBlock(_cityId, queue.Key));
            }
        }
        // The message shows when no rows were added, which includes the case where the city is not
        // found.
        _emptyMessage.Visible = _scroll.ChildCount == 0;
    }
}

/// <summary>
/// Units in training: count and kind, time left, and the speed-up.
/// </summary>
public class UnitTrainingProgressBlock : ProgressBlock
{
    private readonly int _cityId;
    private readonly string _queueKey;

    public UnitTrainingProgressBlock(int cityId, string queueKey)
    {
        _cityId = cityId;
        _queueKey = queueKey;
    }

    public override void BoostClick()
    {
        base.BoostClick();
        PanelManager.ShowUnitTrainingSpeedup(_cityId, _queueKey);
    }

    /// <summary>
    /// The row keeps only the city id and queue key and reads the entry afresh each time, so it
    /// never holds stale UnitData.
    /// </summary>
    protected override void UpdateProgressTime()
    {
        UnitData data = DataHelper.GetUnitQueueData(_cityId, _queueKey);
        if (data == null)
        {
            // The row hides itself once its queue entry is gone, until the next Fill removes it.
            Visible = false;
            return;
        }
        Title = Helper.FormatNumberWithSeparator(data.Count) + " " + Language.Units.Name[(int)data.Id];
        Description = Language.Units_Dialog.UnitsTrainingInProgress;
        TimeLeft = Helper.SecondsToString(data.RemainingTime, " ");
        // The bar shows the share of the total time already spent. A TotalTime of 0 or less shows
        // the bar as full (1).
        ScrollValue = data.TotalTime > 0 ? (data.TotalTime - data.RemainingTime) / data.TotalTime : 1f;
    }
}
