/// <summary>
/// Bindable info text panel for the jewel combination area; its constructor fills InfoText with a
/// localized hint, which the view reads through the EZData property.
/// </summary>
public class CombineInfoBlock : DynamicControl
{
	private readonly EZData.Property<string> _privateInfoTextProperty = new EZData.Property<string>();

	public CombineInfoBlock() : base("BuildingsPanel/Jewelry/Combination/InfoControl/States/CombineInfo")
	{
		InfoText = Language.Jewellery_Dialog.CombineStoneForUpgradeClass;
	}

	public EZData.Property<string> InfoTextProperty
	{
		get
		{
			return _privateInfoTextProperty;
		}
	}

	public string InfoText
	{
		get
		{
			return InfoTextProperty.GetValue();
		}
		set
		{
			InfoTextProperty.SetValue(value);
		}
	}
}
