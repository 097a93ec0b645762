/*
 * Background whose preferred size is fixed at 570 by 450, whatever it holds.
 */
using Data;

public class JewelrySlotAlertBackground : DynamicControl
{
	public JewelrySlotAlertBackground() : base("EmptyControlWithBackgroundAndBorder") { }

	public override Point PreferableSize
	{
		get { return new Point(570, 450, 0); }
	}
}
