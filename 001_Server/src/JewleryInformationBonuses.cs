/*
 * Block that lists a jewel's boosts, with one JewleryInformationBonus row for each JewelBoost in
 * the list given to the constructor. ContentTransform points at the instance's "Table" child.
 * PreferableSize passes the boost count to the size controller before measuring.
 */
using System.Collections.Generic;
using Data;
using DictionaryInfo;

public class JewleryInformationBonuses : DynamicControl
{
	/// <summary>
	/// Held by reference from the caller. JewelryInformationContent passes jewel.JewelsBoosts for
	/// the chosen class, and counts the same list for its 34-per-boost height.
	/// </summary>
	private readonly List<JewelBoost> _boosts;
	
	readonly EZData.Property<bool> _privateOneButtonModeProperty = new EZData.Property<bool>();
	readonly EZData.Property<bool> _privateRedButtonDisabledProperty = new EZData.Property<bool>();
	readonly EZData.Property<string> _privateRedButtonLabelProperty = new EZData.Property<string>();
	
	public EZData.Property<bool> OneButtonModeProperty
	{
		get { return _privateOneButtonModeProperty; }
	}
	
	public bool OneButtonMode
	{
		get { return OneButtonModeProperty.GetValue(); }
		set { OneButtonModeProperty.SetValue(value); }
	}
	
	public EZData.Property<bool> RedButtonDisabledProperty
	{
		get { return _privateRedButtonDisabledProperty; }
	}
	
	public bool RedButtonDisabled
	{
		get { return RedButtonDisabledProperty.GetValue(); }
		set { RedButtonDisabledProperty.SetValue(value); }
	}
	
	public EZData.Property<string> RedButtonLabelProperty
	{
		get { return _privateRedButtonLabelProperty; }
	}
	
	public string RedButtonLabel
	{
		get { return RedButtonLabelProperty.GetValue(); }
		set { RedButtonLabelProperty.SetValue(value); }
	}
	
	public JewleryInformationBonuses(List<JewelBoost> boosts) : base("BuildingsPanel/Jewelry/JewelInfo/JewelryStoneDetailsBonusBlock")
	{
		_boosts = boosts;
	}
	
	public override UnityEngine.Transform ContentTransform
	{
		get { return Instance.transform.Find("Table"); }
	}
	
	public override Point PreferableSize
	{
		get
		{
			// Set on every read, so the measured size follows the current count; for example, 3
			// boosts give boostCount 3.
			_preferableSizeController.SetParameter("boostCount", _boosts.Count);
			return base.PreferableSize;
		}
	}
	
	protected override void CreateControls()
	{
		base.CreateControls();

		foreach (JewelBoost boost in _boosts)
		{
			AddChild(new JewleryInformationBonus(boost.Type, boost.Value));
		}
	}
}
