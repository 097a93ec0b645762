using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using UnityEngine;

/// <summary>
/// The dismiss dialog with its content: the HospitalKillControl for the data's "unitId" and
/// "count". Registered for HospitalKillDialog (ResearchBuildingTabs.Register).
/// </summary>
class HospitalKillDialogContent : HospitalKillDialog
{
    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new HospitalKillControl(Data.Get<UnitId>("unitId"), Data.Get<int>("count")));
    }
}

/// <summary>
/// The hospital's recovery in its speed-up panel: "Recovering N warriors", time left, progress.
/// </summary>
public class HospitalSpeedupBlock : SpeedupBlock
{
    protected override void Refresh()
    {
        RecoveryData queue = DataHelper.GetRecoveryQueueData(Data.CityId);
        if (queue != null)
        {
            Show(string.Format(Language.Lazaret_Dialog.RecoveringWarriors, Helper.FormatNumberWithSeparator(DataHelper.GetRecoveryQueueUnitsNumber(Data.CityId), 0, ",")),
                "BuildingsPanel/Hospital/HospitalHealImage", queue);
        }
    }
}

/// <summary>
/// The resurrection summary under the hospital's list of dead units.
/// </summary>
public class HospitalResurrectSummaryBlock : HospitalResurrectBlock
{
}

/// <summary>
/// A row of dead units whose two price labels show the competition discount hint when tapped.
/// </summary>
public class HospitalResurrectionUnitRow : HospitalUnitResurrectionItem
{
    public HospitalResurrectionUnitRow(UnitId unitId, int count) : base(unitId, count)
    {
    }

    protected override void UpdateCompetitionBonus()
    {
        base.UpdateCompetitionBonus();
        if (_hint == null || Instance == null)
        {
            return;
        }
        RegisterHint((int)_unit.Id, "UnitPrice/CompetitionBonus", BonusUnitClick);
        RegisterHint(10000 + (int)_unit.Id, "SelectedUnitsPrice/CompetitionBonus", BonusTotalClick);
    }

    private void RegisterHint(int id, string node, EmptyHandler clicked)
    {
        Transform target = Instance.transform.Find(node);
        if (CompetitionBonus && target != null)
        {
            _hint.RegisterTarget(target.gameObject, Instance, this, clicked, null, 5f, id);
        }
        else
        {
            _hint.UnregisterTarget(id);
        }
    }
}

/// <summary>
/// Base of the hospital tabs: a scroll filled again whenever the wounded or dead units or the
/// recovery queues change.
/// </summary>
public abstract class HospitalTabContent : DynamicControl
{
    protected Scroll _scroll;

    protected HospitalTabContent() : base(DynamicPanelsConstants.EmptyControlPrefab)
    {
        IsFlexibleWidth = IsFlexibleHeight = true;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        _scroll = new Scroll { IsFlexibleWidth = true, IsFlexibleHeight = true };
        AddChild(_scroll);
        CoreBase.Game.UnitsManager.RecoveryChanged += UnitsChangedHandler;
        CoreBase.Game.UnitsManager.RecoveryQueueChanged += QueueChangedHandler;
    }

    public override void Clean()
    {
        CoreBase.Game.UnitsManager.RecoveryChanged -= UnitsChangedHandler;
        CoreBase.Game.UnitsManager.RecoveryQueueChanged -= QueueChangedHandler;
        base.Clean();
    }

    protected abstract void Fill();

    /// <summary>
    /// The known unit kinds of counts with at least one unit.
    /// </summary>
    protected static List<KeyValuePair<UnitId, int>> Units(Dictionary<UnitId, int> counts)
    {
        List<KeyValuePair<UnitId, int>> units = new List<KeyValuePair<UnitId, int>>();
        foreach (KeyValuePair<UnitId, int> unit in counts)
        {
            if (unit.Value > 0 && CoreBase.Game.Dictionary.Units.ContainsKey(unit.Key))
            {
                units.Add(unit);
            }
        }
        units.Sort((a, b) => a.Key.CompareTo(b.Key));
        return units;
    }

    private void UnitsChangedHandler(UpdateTypes type, int cityId, List<UnitId> units)
    {
        Fill();
    }

    private void QueueChangedHandler(UpdateTypes type, int cityId, List<string> keys)
    {
        Fill();
    }
}

/// <summary>
/// The hospital's recovery tab: the running recovery, then a row for each kind of wounded unit
/// (each can be dismissed), or "no wounded warriors".
/// </summary>
public class HospitalHealContent : HospitalTabContent
{
    protected override void CreateControls()
    {
        base.CreateControls();
        Fill();
    }

    protected override void Fill()
    {
        _scroll.CleanChilds();
        _scroll.AddChild(new HospitalHealImageBlock());
        RecoveryData queue = DataHelper.GetRecoveryQueueData(Data.CityId);
        if (queue != null)
        {
            Data.QueueKey = queue.Key;
            _scroll.AddChild(new HospitalOverProgressBlock());
        }
        List<KeyValuePair<UnitId, int>> units = Units(CoreBase.Game.User.RecoveryUnits);
        foreach (KeyValuePair<UnitId, int> unit in units)
        {
            _scroll.AddChild(new HospitalUnitItem(unit.Key, unit.Value));
        }
        if (units.Count == 0)
        {
            _scroll.AddChild(new HospitalMessageBlock(Language.Lazaret_Dialog.JarlYouDontHaveWoundedWarriors));
        }
    }
}

/// <summary>
/// The hospital's resurrection tab: a row with a slider for each kind of dead unit and the summary
/// that resurrects the selection for gold; select all / remove all set every row.
/// </summary>
public class HospitalResurrectionContent : HospitalTabContent
{
    private readonly Dictionary<UnitId, int> _selected = new Dictionary<UnitId, int>();
    private readonly List<HospitalUnitResurrectionItem> _rows = new List<HospitalUnitResurrectionItem>();
    private HospitalResurrectBlock _summary;
    private HintControl _hint;

    protected override void CreateControls()
    {
        _hint = new HintControl(Instance, 1000);
        Data.Set("hint", _hint);
        base.CreateControls();
        _summary = IoCSetup.Resolve<HospitalResurrectBlock>();
        _summary.SelectAllUnitsChanged += () => SelectAll(true);
        _summary.RemoveAllUnitsChanged += () => SelectAll(false);
        AddChild(_summary);
        Fill();
    }

    public override void Clean()
    {
        base.Clean();
        _rows.Clear();
        if (_hint != null)
        {
            _hint.Clean();
            _hint = null;
        }
    }

    /// <summary>
    /// All dead units of the rows: the most that can be selected.
    /// </summary>
    public int Capacity
    {
        get
        {
            int capacity = 0;
            foreach (HospitalUnitResurrectionItem row in _rows)
            {
                capacity += row.MaxRecoverUnitsNumber;
            }
            return capacity;
        }
    }

    protected override void Fill()
    {
        _scroll.CleanChilds();
        _rows.Clear();
        _selected.Clear();
        _scroll.AddChild(new HospitalResurrectionTitleBlock());
        List<KeyValuePair<UnitId, int>> units = Units(CoreBase.Game.User.ResurrectionUnits);
        foreach (KeyValuePair<UnitId, int> unit in units)
        {
            HospitalResurrectionUnitRow row = new HospitalResurrectionUnitRow(unit.Key, unit.Value);
            _rows.Add(row);
            row.UnitsValueChanged += UnitsValueChangedHandler;
            _scroll.AddChild(row);
        }
        if (units.Count == 0)
        {
            _scroll.AddChild(new HospitalMessageBlock(Language.Lazaret_Dialog.EmptyResurrectionTabText));
        }
        _summary.Visible = units.Count > 0;
        _summary.UpdateBlock(_selected, Capacity);
    }

    private void SelectAll(bool all)
    {
        foreach (HospitalUnitResurrectionItem row in _rows)
        {
            row.SelectedUnitsNumber = all ? row.MaxRecoverUnitsNumber : 0;
        }
    }

    private void UnitsValueChangedHandler(UnitId unitId, int count)
    {
        _selected[unitId] = count;
        _summary.UpdateBlock(_selected, Capacity);
    }
}
