/*
 * Error message block. CreateControls copies the "errorText" data entry into the bound ErrorText
 * after the base call. JewelryInformationContent adds it in the InsertError state and counts its
 * height.
 */
using Data;

class JewelryStoneErrorBlock : DynamicControl
{
	readonly EZData.Property<string> _privateErrorTextProperty = new EZData.Property<string>();
	
	public EZData.Property<string> ErrorTextProperty
	{
		get { return _privateErrorTextProperty; }
	}
	
	public string ErrorText
	{
		get { return ErrorTextProperty.GetValue(); }
		set { ErrorTextProperty.SetValue(value); }
	}
	
	public JewelryStoneErrorBlock() : base("BuildingsPanel/Jewelry/JewelInfo/JewelryStoneErrorBlock") {}
		
	protected override void CreateControls()
	{
		base.CreateControls();
		
		ErrorText = Data.Get<string>("errorText");
	}

	public void Click()
	{}
}
