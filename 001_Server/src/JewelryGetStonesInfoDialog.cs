/*
 * Modal dialog sized 590 by 434, with a caption and a bordered background that holds the info
 * block explaining how to get more stones.
 */
using UnityEngine;
using Braredex.Common;

public class JewelryGetStonesInfoDialog : DynamicDialog
{
	private DialogCaptionControl _caption = null;
	private DynamicControl _back = null;

	public JewelryGetStonesInfoDialog() : base("EmptyDialogWithShading", new Point(590, 434))
	{
	}

	protected override void CreateControls()
	{
		base.CreateControls();

		_caption = new DialogCaptionControl(Language.Common.DialogNotEnoughStoneCaption, null, 570);
		AddChild(_caption);

		AddChild(_back = new JewelryGetStonesBackground());
		_back.AddChild(new JewelryGetStonesBlock());
	}
}
