/// <summary>
/// Error text for a stone already at the top class: the localized message receives the Legendary
/// class name, tinted with the tag Legendary uses elsewhere, then reset to the base text colour.
/// </summary>
public class MaxJewelClassErrorBlock : DynamicControl
{
	private readonly EZData.Property<string> _privateInfoTextProperty = new EZData.Property<string>();

	public MaxJewelClassErrorBlock() : base("BuildingsPanel/Jewelry/Combination/InfoControl/States/ClassError")
	{
		InfoText = string.Format("[DCA563]" + Language.Jewellery_Dialog.CannotUpgradeStoneMaxLevel,
			"[efba00]" + Language.Forge_Dialog.Material_Types[(int)MaterialClassType.Legendary] + "[DCA563]");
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
