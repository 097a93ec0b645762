/*
 * Header row of the set bonus table. It labels the bonus name, saved set and current columns with
 * localized text set in the constructor, and its preferred height follows its tallest label.
 */
using EZData;
using UnityEngine;

public class HeroSetCharacteristicsTabs : DynamicControl
{
    private readonly EZData.Property<string> _privateTextProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateValueFromSaveProperty = new EZData.Property<string>();
    private readonly EZData.Property<string> _privateValueCurrentProperty = new EZData.Property<string>();
    
    /// <summary>
    /// The three labels are fixed here; nothing later in this class changes them.
    /// </summary>
    public HeroSetCharacteristicsTabs() : base(DynamicPanelsConstants.HeroSetCharacteristicsTabsPrefab) 
    {
        Text = Language.Common.Bonuses;
		ValueFromSave = Language.SetHero.BonusesSet;
        ValueCurrent = Language.SetHero.Current;
    }

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }
    
    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }
    
    public Property<string> ValueFromSaveProperty
    {
        get { return _privateValueFromSaveProperty; }
    }
    
    public string ValueFromSave
    {
        get { return ValueFromSaveProperty.GetValue(); }
        set { ValueFromSaveProperty.SetValue(value); }
    }
	
    public Property<string> ValueCurrentProperty
    {
        get { return _privateValueCurrentProperty; }
    }
    
    public string ValueCurrent
    {
        get { return ValueCurrentProperty.GetValue(); }
        set { ValueCurrentProperty.SetValue(value); }
    }
	
	/// <summary>
	/// Measured each time it is read, so the height follows the labels' current text.
	/// </summary>
	public override Point PreferableSize 
	{
        get
        {
			// визуально подделываю высоту до высоты вложенных контролов
			var textControl = Instance.transform.Find("Text");
            var bounds = NGUIMath.CalculateRelativeWidgetBounds(textControl);
            var height = (int)bounds.size.y;
			
			// Children are looked up by name, so these names must match the child objects in the
			// prefab.
			var valueFromSaveControl = Instance.transform.Find("ValueFromSave");
            bounds = NGUIMath.CalculateRelativeWidgetBounds(valueFromSaveControl);
            var valueFromSaveHeight = (int)bounds.size.y;
			
			var valueCurrentControl = Instance.transform.Find("ValueCurrent");
            bounds = NGUIMath.CalculateRelativeWidgetBounds(valueCurrentControl);
            var valueCurrentHeight = (int)bounds.size.y;
			
			// Keeps the largest height: labels of 20, 34 and 28 give 34, which is passed as
			// messageHeight before the base size is computed.
			if (height < valueFromSaveHeight)
				height = valueFromSaveHeight;
			
			if (height < valueCurrentHeight)
				height = valueCurrentHeight;
			
            _preferableSizeController.SetParameter("messageHeight", height);

            return base.PreferableSize;
        }  
    }
}
