/*
 * Icon block for one jewel at one material class. The constructor sets the bound image, name,
 * class name and colored count label, and decides whether the count block is hidden.
 * PreferableSize passes HideCountBlock to the size controller before measuring, so hiding the
 * count changes the reported size. CreateControls tints the class sprite with the class color,
 * which needs the instance that the base call builds.
 */
using Data;

public class JewelryInformationIcon : DynamicControl
{
	private UISprite _classSprite;
	/// <summary>
	/// Kept from the constructor because the class sprite can only be found once CreateControls
	/// runs.
	/// </summary>
	private MaterialClassType _classType;

	readonly EZData.Property<bool> _privateHideCountBlockProperty = new EZData.Property<bool>();
	readonly EZData.Property<UnityEngine.Texture2D> _privateImageProperty = new EZData.Property<UnityEngine.Texture2D>();
	readonly EZData.Property<string> _privateStoneCountProperty = new EZData.Property<string>();
	readonly EZData.Property<string> _privateStoneNameProperty = new EZData.Property<string>();
	readonly EZData.Property<string> _privateStoneTypeProperty = new EZData.Property<string>();

	public EZData.Property<bool> HideCountBlockProperty
	{
		get { return _privateHideCountBlockProperty; }
	}

	public bool HideCountBlock
	{
		get { return HideCountBlockProperty.GetValue(); }
		set { HideCountBlockProperty.SetValue(value); }
	}

	public EZData.Property<UnityEngine.Texture2D> ImageProperty
	{
		get { return _privateImageProperty; }
	}

	public UnityEngine.Texture2D Image
	{
		get { return ImageProperty.GetValue(); }
		set { ImageProperty.SetValue(value); }
	}

	public EZData.Property<string> StoneCountProperty
	{
		get { return _privateStoneCountProperty; }
	}

	public string StoneCount
	{
		get { return StoneCountProperty.GetValue(); }
		set { StoneCountProperty.SetValue(value); }
	}

	public EZData.Property<string> StoneNameProperty
	{
		get { return _privateStoneNameProperty; }
	}

	public string StoneName
	{
		get { return StoneNameProperty.GetValue(); }
		set { StoneNameProperty.SetValue(value); }
	}

	public EZData.Property<string> StoneTypeProperty
	{
		get { return _privateStoneTypeProperty; }
	}

	public string StoneType
	{
		get { return StoneTypeProperty.GetValue(); }
		set { StoneTypeProperty.SetValue(value); }
	}

	public JewelryInformationIcon(DictionaryInfo.Jewel jewel, MaterialClassType classType, bool countEnabled, int count = 0) : base("BuildingsPanel/Jewelry/JewelInfo/JewelryStoneDetailsIconBlock")
	{
		_classType = classType;

		// The class's integer value picks both the icon level and the entry in Material_Types.
		SetImage(ImageProperty, jewel.GetIconByLevel((int)classType));
		StoneName = jewel.Name;
		StoneType = (string)Language.Forge_Dialog.Material_Types[(int)classType];
		
		// A count of 4 or more, or any Legendary jewel, gets the first color tag, and every other
		// case gets the second. For example, count 3 at a non-legendary class takes the second
		// tag, and count 0 at Legendary takes the first. The label only shows when countEnabled is
		// true.
		if(count >= 4 || classType == MaterialClassType.Legendary)
			StoneCount = "[FFE49C]x" + Helper.FormatNumberWithSeparator(count, 0);
		else 
			StoneCount = "[FF0000]x" + Helper.FormatNumberWithSeparator(count, 0);		
		
		HideCountBlock = !countEnabled;
	}
	
	public override Point PreferableSize
	{
		get
		{
			_preferableSizeController.SetParameter("HideCountBlock", HideCountBlock);		
			return base.PreferableSize;
		}
	}

	protected override void CreateControls()
	{
		base.CreateControls();

		_classSprite = Instance.transform.Find("BackUp/IconBack/MaterialClass").GetComponent<UISprite>();
		UnityEngine.Color color;
		NguiColorBinding.HexToColor(DataHelper.GetMaterialClassTypeColor(_classType), out color);
		_classSprite.color = color;
	}
}
