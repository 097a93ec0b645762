/*
 * Dialog that shows a caption and a JewelryInformationContent. The state enum decides which button
 * block that content builds, and InsertError also adds an error block.
 */
using DictionaryInfo;
using Braredex.Vikings.Server.API.Dictionary;

public class JewelryInformationDialog : DynamicDialog
{
	public enum JewelryInformationState
	{
		Information,
		Combination,
		Insert,
		Extract,
		InsertError
	}
	
	public JewelryInformationDialog() : base("EmptyDialogWithShading") {}
	
	protected override void CreateControls()
	{
		base.CreateControls();
		
		DialogCaptionControl caption = new DialogCaptionControl(Language.Jewellery_Dialog.StoneInfoCaption, "DialogCaption", 570);
		AddChild(caption);

		JewelryInformationContent jewelryInformation = new JewelryInformationContent();
		AddChild(jewelryInformation);
	}
}
