/*
 * Builds the message naming the Jewelry building level needed for a stone class. It reads
 * "classType" from the data and finds the first building level whose maximum jewel quality bonus
 * reaches that class. It then formats the coloured class name and that level into the localized
 * text.
 */
using Braredex.Common;
using System.Linq;
using System.Collections.Generic;

public class LevelErrorBlock : DynamicControl
{
	private readonly EZData.Property<string> _privateInfoTextProperty = new EZData.Property<string>();

	public LevelErrorBlock(PanelData data) : base("BuildingsPanel/Jewelry/Combination/InfoControl/States/LevelError")
	{
		var classType = data.Get<MaterialClassType>("classType");

		var level = 0;

		DictionaryInfo.Building model = null;
		// If several Jewelry buildings exist in the dictionary, the last one enumerated is used.
		foreach (var type in CoreBase.Game.Dictionary.Buildings.Where(s => s.Value.Type == DictionaryInfo.BuildingType.Jewelry))
		{
			model = type.Value;
		}

		foreach (var levelModel in model.Levels)
		{
			var maxQuality = levelModel.Value.Bonuses[DictionaryInfo.BuildingBonusType.JewelryMaxQuality];

			// Levels are checked in dictionary order. With bonuses 2, 3 and 5 and a class value of
			// 4, the third level is chosen; if none reaches the class, the level stays 0.
			if (maxQuality >= (int) classType)
			{
				level = levelModel.Key;
				break;
			}
		}

		InfoText = string.Format("[DCA563]" + Language.Jewellery_Dialog.ForGetStoneYouMustHaveLevelBuilding, GetColorByMaterialClass(classType) + Language.Forge_Dialog.Material_Types[(int) classType] + "[DCA563]", level);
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

	private string GetColorByMaterialClass(MaterialClassType classType)
	{
		var color = string.Empty;

		switch (classType)
		{
			case MaterialClassType.Legendary:
				return "[efba00]";
			case MaterialClassType.Epic:
				return "[84268f]";
			case MaterialClassType.Magic:
				return "[1860aa]";
			case MaterialClassType.Unusual:
				return "[46870d]";
			case MaterialClassType.Usual:
				return "[ffffff]";
			case MaterialClassType.Simple:
				return "[7d7d7d]";
		}

		return color;
	}
}
