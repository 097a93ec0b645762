/*
 * Error state for too few stones; its button plays a click and opens JewelryGetStonesInfoDialog.
 */
using Braredex.Common;

public class NotEnoughtJewelsErrorBlock : DynamicControl
{
	public NotEnoughtJewelsErrorBlock() : base("BuildingsPanel/Jewelry/Combination/InfoControl/States/EnoughError"){}

	public void GetJewelClick()
	{
		SoundManager.Instance.PlaySoundByName("click_base");
		PanelManager.Instance.OpenPanel(typeof(JewelryGetStonesInfoDialog), null);
	}
}
