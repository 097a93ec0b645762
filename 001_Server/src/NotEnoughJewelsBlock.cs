/// <summary>
/// Fixed 566 by 440 bordered background, plus the stones info block whose close button plays a
/// sound and returns to the previous panel.
/// </summary>
public class JewelryGetStonesBackground : FixedSizeDynamicContent
{
	public JewelryGetStonesBackground() : base("EmptyControlWithBackgroundAndBorder", new Point(566, 440))
	{}
}

public class JewelryGetStonesBlock : DynamicControl
{
	public JewelryGetStonesBlock() : base("BuildingsPanel/Jewelry/JewelryGetStonesInfo"){}

	public void CloseClick()
	{
		SoundManager.Instance.PlaySoundByName("window_close", false);
		PanelManager.Back();
	}
}
