/*
 * Builds a gold mine info dialog with a caption and a body chosen from the "location" entry of the
 * dialog data. A WorldGoldMine location gets an elapsed-time control and an info block. A null
 * Data, a missing location or any other location type gets the plain text instead.
 */
using Data;

public class InfoDialog : CompactDialog
{
	public InfoDialog() : base("EmptyDialogWithShading")
	{

	}

	protected override void CreateControls()
	{
		base.CreateControls();

		AddCompactControl(AddChild(new DialogCaptionControl(Language.Locations_Dialog.InfoGoldMine_TextCaption, width: 570)));

		var back = AddChild(new ModalBackground());
		AddCompactControl(back.AddChild(new VBorderSpacingControl(7)));

		LocationData location = null;

		if (Data != null)
		{
			location = Data.Get<LocationData>("location");
		}

		if (location != null && location.Type == Braredex.Vikings.Server.API.Dictionary.LocationType.WorldGoldMine)
		{
			AddCompactControl(back.AddChild(new WorldGoldMineTimeEllapsedControl(location)));
			AddCompactControl(back.AddChild(new VBorderSpacingControl(7)));
			AddCompactControl(back.AddChild(new WorldGoldMineKvKInfoBlock()));
		}
		else
		{
			AddCompactControl(back.AddChild(new TextInfoContent(Language.Locations_Dialog.InfoGoldMine_Text)));
		}

		AddCompactControl(back.AddChild(new VBottomBorderSpacingControl(20)));
	}
}
