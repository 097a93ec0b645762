/*
 * Shows how many units are selected against a capacity, as two formatted numbers and a fill ratio
 * for a bound scroll or bar. UpdateBlock adds a delta to the running count and replaces the
 * capacity. ResetCount zeroes the count but keeps the capacity. Both refresh all three bound
 * values through UpdateData.
 */
using EZData;

public class ReinforcementUnitsContent : DynamicControl
{
    /// <summary>
    /// Running total built from UpdateBlock deltas; only ResetCount sets it back to zero.
    /// </summary>
    private int _unitsCount;
    private int _capacity;

    private readonly Property<string> _privateSelectedUnitsTextProperty = new Property<string>();

    private readonly Property<string> _privateTotalUnitsTextProperty = new Property<string>();

    private readonly Property<string> _privateCapacityTextProperty = new Property<string>();

    private readonly Property<float> _privateSelectedScrollValueProperty = new Property<float>();

    public ReinforcementUnitsContent(string prefab = null, string caption = "") 
        : base(!string.IsNullOrEmpty(prefab) ? prefab : "BuildingsPanel/Embassy/UnitsCapacity")
    {
        // The caption is split at '/' and rejoined with spaces, so "A/B" becomes "A / B". A
        // caption without '/' is used unchanged, and parts after a second '/' are dropped.
        var arr = caption.Split('/');
        CapacityText = arr[0] + (arr.Length > 1 ? " / " + arr[1] : string.Empty);
    }

    public Property<string> SelectedUnitsTextProperty
    {
        get { return _privateSelectedUnitsTextProperty; }
    }

    public string SelectedUnitsText
    {
        get { return SelectedUnitsTextProperty.GetValue(); }
        set { SelectedUnitsTextProperty.SetValue(value); }
    }

    public Property<string> TotalUnitsTextProperty
    {
        get { return _privateTotalUnitsTextProperty; }
    }

    public string TotalUnitsText
    {
        get { return TotalUnitsTextProperty.GetValue(); }
        set { TotalUnitsTextProperty.SetValue(value); }
    }

    public Property<string> CapacityTextProperty
    {
        get { return _privateCapacityTextProperty; }
    }

    public string CapacityText
    {
        get { return CapacityTextProperty.GetValue(); }
        set { CapacityTextProperty.SetValue(value); }
    }

    public Property<float> SelectedScrollValueProperty
    {
        get { return _privateSelectedScrollValueProperty; }
    }

    public float SelectedScrollValue
    {
        get { return SelectedScrollValueProperty.GetValue(); }
        set { SelectedScrollValueProperty.SetValue(value); }
    }

    public void ResetCount()
    {
        _unitsCount = 0;
        UpdateData();
    }

    public void UpdateBlock(int unitsCount, int capacity)
    {
        // unitsCount is added, not assigned, so callers pass the change; a negative value lowers
        // the total.
        _unitsCount += unitsCount;
        _capacity = capacity;

        UpdateData();
    }

    private void UpdateData()
    {
        // For example, 250 units against a capacity of 1000 give 0.25. Because of the float cast,
        // a zero capacity yields NaN or infinity instead of throwing.
        SelectedScrollValue = (float)_unitsCount / _capacity;
        // The selected count gets a trailing space and the total a leading one.
        SelectedUnitsText = Helper.FormatNumberWithSeparator(_unitsCount, 0, ",") + " ";
        TotalUnitsText = " " + Helper.FormatNumberWithSeparator(_capacity, 0, ",");
    }
}
