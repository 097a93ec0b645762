/*
 * One bonus row that shows the saved set's value next to the hero's current value. The saved
 * column is coloured and, when the two values differ, also shows the gap in green or red.
 */
using System;

public class HeroSetCharacteristicsItem : HeroCharacteristicsItem
{	
	const string BonusColor = "[dca563]";
	const string BonusPlusColor = "[199B0F]";
	const string BonusMinusColor = "[ff1301]";

	private readonly double _valueCurrent;
    private readonly EZData.Property<string> _privateValueFromSaveProperty = new EZData.Property<string>();
	
	public HeroSetCharacteristicsItem(Enum keyEnum, double value, double valueCurrent, string prefab = DynamicPanelsConstants.HeroSetCharacteristicsItemPrefab) : base(keyEnum, value, prefab) 
	{
		_valueCurrent = valueCurrent;
	}
	
	public EZData.Property<string> ValueFromSaveProperty
    {
        get { return _privateValueFromSaveProperty; }
    }
    
    public string ValueFromSave
    {
        get { return ValueFromSaveProperty.GetValue(); }
        set { ValueFromSaveProperty.SetValue(value); }
    }
	
	/// <summary>
	/// Measures the height of the "Text" child and passes it to the size controller as
	/// messageHeight before the base computes the size.
	/// </summary>
	public override Point PreferableSize 
	{
		get
        {
			var textControl = Instance.transform.Find("Text");
            var bounds = NGUIMath.CalculateRelativeWidgetBounds(textControl);
            var height = (int)bounds.size.y;
			
            _preferableSizeController.SetParameter("messageHeight", height);

            return base.PreferableSize;
        }  
    }
	
	protected override void CreateControls()
	{
		base.CreateControls();
		
		// For a saved value of 12 and a current value of 10, with empty sign and suffix, this
		// gives "[dca563]12 ([-][199B0F]+2[-][dca563])[-]". Equal values show no bracket, and 0.##
		// keeps at most two decimals.
		if (_value > _valueCurrent)
		{
			ValueFromSave = string.Format("{4}{0}{1:0.##}{2} ([-]{5}+{3:0.##}[-]{4})[-]", _sign, _value, _suffix, _value - _valueCurrent, BonusColor, BonusPlusColor);
		}
		else if (_value < _valueCurrent)
		{
			ValueFromSave = string.Format("{4}{0}{1:0.##}{2} ([-]{5}-{3:0.##}[-]{4})[-]", _sign, _value, _suffix, _valueCurrent - _value, BonusColor, BonusMinusColor);
		}
		else
			ValueFromSave = string.Format("{0}{1}{2:0.##}{3}[-]", BonusColor, _sign, _value, _suffix);

		// The current column shows the current value with its own sign.
		Value = string.Format("{0}{1:0.##}{2}", _valueCurrent > 0 ? "+" : "", _valueCurrent, _suffix);	
	}
}
