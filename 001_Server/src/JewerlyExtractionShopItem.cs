/*
 * Shop row for an extraction charm that switches to a warning state when the charm's class limit
 * is below the jewel's class.
 */
using Data;
using DictionaryInfo;
class JewerlyExtractionShopItem : ShopItem
{
	/// <summary>
	/// State value used when the jewel's class value is above the item's MaxMaterialClassType;
	/// otherwise State is 1. For example, class 3 against a maximum of 2 gives 5.
	/// </summary>
	public const int JEWEL_WARNING = 5;

	readonly EZData.Property<bool> _privateUseWarningVisibleProperty = new EZData.Property<bool>();
	
	public EZData.Property<bool> UseWarningVisibleProperty
	{
		get { return _privateUseWarningVisibleProperty; }
	}
	
	public bool UseWarningVisible
	{
		get { return UseWarningVisibleProperty.GetValue(); }
		set { UseWarningVisibleProperty.SetValue(value); }
	}

	private MaterialClassType _classType;
	
    public JewerlyExtractionShopItem(MaterialClassType classType) : base ("JewelGameItem")
    {
		_classType = classType;
    }

    protected override void UpdateData()
    {
		base.UpdateData();

		// The use button shows only while an item is set and at least one is owned.
		UseButtonVisible = (Item != null) && (Count > 0);
    }
	
	protected override void CreateControls()
	{
		base.CreateControls();
		if ((int)_classType > (int)Item.MaxMaterialClassType) 
		{
			State = JEWEL_WARNING;
		}
		else
		{
			State = 1;
		}

	}
	
	protected override void UpdateUserData()
	{
		base.UpdateUserData();

		UseButtonVisible = Count > 0;
	}
	
}
