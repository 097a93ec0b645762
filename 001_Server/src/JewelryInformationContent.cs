/*
 * Builds the body of the jewel information dialog from the "state", "class" and "jewel" data
 * entries. Every state adds the same icon and bonus list, then its own button block, and sets
 * Size.Y by hand from a base height plus 34 for each boost of the chosen class.
 * base.CreateControls runs last, after the children and the size are in place.
 */
using DictionaryInfo;
using UnityEngine;

public class JewelryInformationContent : VerticalDynamicContent 
{
	public JewelryInformationContent() : base("EmptyControlWithBackgroundAndBorder", 768) {}

	protected override void CreateControls()
	{
		JewelryInformationDialog.JewelryInformationState state = GetData<JewelryInformationDialog.JewelryInformationState>("state");
		MaterialClassType classType = GetData<MaterialClassType>("class");
		Jewel jewel = GetData<Jewel>("jewel");

		AddChild(new VBorderSpacingControl(22));

		// Width is fixed at 570, the same width the dialog gives its caption.
		Size.X = 570;

		#region state specific
		
		switch (state)
		{
		case JewelryInformationDialog.JewelryInformationState.Information:
			AddChild(new JewelryInformationIcon(jewel, classType, false));
			AddChild(new VBorderSpacingControl(5));
			AddChild(new JewleryInformationBonuses(jewel.JewelsBoosts[classType]));
			AddChild(new JewleryInformationButtons());
			// With 3 boosts the height is 507 + 3 * 34 = 609. Combination starts at 547 instead,
			// and InsertError uses 513 plus the error block's preferred height.
			Size.Y = 507 + jewel.JewelsBoosts[classType].Count * 34;
			break;
			case JewelryInformationDialog.JewelryInformationState.Combination:
				// Only the Combination state shows a count, taken from the "count" data entry.
				AddChild(new JewelryInformationIcon(jewel, classType, true, GetData<int>("count")));
				AddChild(new VBorderSpacingControl(5));
				AddChild(new JewleryInformationBonuses(jewel.JewelsBoosts[classType]));
				AddChild(new JewleryCombineButtons());
				Size.Y = 547 + jewel.JewelsBoosts[classType].Count * 34;
				break;
		case JewelryInformationDialog.JewelryInformationState.Insert:
			AddChild(new JewelryInformationIcon(jewel, classType, false));
			AddChild(new VBorderSpacingControl(5));
			AddChild(new JewleryInformationBonuses(jewel.JewelsBoosts[classType]));
			AddChild(new JewleryInsertButtons());
			Size.Y = 507 + jewel.JewelsBoosts[classType].Count * 34;
			break;
		case JewelryInformationDialog.JewelryInformationState.Extract:
			AddChild(new JewelryInformationIcon(jewel, classType, false));
			AddChild(new VBorderSpacingControl(5));
			AddChild(new JewleryInformationBonuses(jewel.JewelsBoosts[classType]));
			AddChild(new JewleryExtractButtons());
			Size.Y = 507 + jewel.JewelsBoosts[classType].Count * 34;
			break;
		case JewelryInformationDialog.JewelryInformationState.InsertError:
			JewelryStoneErrorBlock error = new JewelryStoneErrorBlock();
			AddChild(new JewelryInformationIcon(jewel, classType, false));
			AddChild(new VBorderSpacingControl(5));
			AddChild(new JewleryInformationBonuses(jewel.JewelsBoosts[classType]));
			AddChild(new VBorderSpacingControl(5));
			AddChild(error);
			AddChild(new JewleryInsertButtons());
			Size.Y = 513 + error.PreferableSize.Y + jewel.JewelsBoosts[classType].Count * 34;
			break;
		}

		#endregion
		
		base.CreateControls();
	}
}
