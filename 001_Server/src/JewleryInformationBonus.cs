/*
 * One bonus row. The constructor looks up the bonus name by the bonus type's integer value and
 * formats the value with a sign and a unit.
 */
using DictionaryInfo;

public class JewleryInformationBonus : DynamicControl
{
	readonly EZData.Property<string> _privateBonusValueProperty = new EZData.Property<string>();
	readonly EZData.Property<string> _privateBonusNameProperty = new EZData.Property<string>();
	
	public EZData.Property<string> BonusValueProperty
	{
		get { return _privateBonusValueProperty; }
	}
	
	public string BonusValue
	{
		get { return BonusValueProperty.GetValue(); }
		set { BonusValueProperty.SetValue(value); }
	}
	
	public EZData.Property<string> BonusNameProperty
	{
		get { return _privateBonusNameProperty; }
	}
	
	public string BonusName
	{
		get { return BonusNameProperty.GetValue(); }
		set { BonusNameProperty.SetValue(value); }
	}

	public JewleryInformationBonus(Braredex.Vikings.Server.API.Dictionary.CharacterType bonus, float value) : base("BuildingsPanel/Jewelry/JewelInfo/JewelryStoneBonusItem")
	{
		BonusName = (string)Language.Forge_Dialog.BonusesOfMaterialsForCraft[(int)bonus];
		
		string prefix = string.Empty;
		string suffix = string.Empty;

		// BlockGoldLootPercent shows as a reduction, so 10 becomes "-10%". FireStorageLevel 2
		// becomes "+2", a space and the units word. Any other type with 12.5 becomes "+12.5%".
		switch (bonus)
		{
			case Braredex.Vikings.Server.API.Dictionary.CharacterType.BlockGoldLootPercent:
				prefix = "-";
				suffix = "%";
				break;
			case Braredex.Vikings.Server.API.Dictionary.CharacterType.FireStorageLevel:
				prefix = "+";
				suffix = " " + Language.Common.Units;
				break;
			default:
				prefix = "+";
				suffix = "%";
				break;
		}

		// The value is a float, so whole numbers print without decimals, for example 10 and not
		// 10.0.
		BonusValue = prefix + value + suffix;
	}
}
