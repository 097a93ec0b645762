/// <summary>
/// Bank panel that plays a click sound, sets the bank caption, and hosts a BankPanelContent
/// resolved through the IoC container.
/// </summary>
public class BankPanel : CaptionPanel
{
	protected override void CreateControls()
	{
		base.CreateControls();
		SoundManager.Instance.PlaySoundByName("bank_click", string.Empty);
		base.Caption = Language.Common.Bank;
		AddChild(IoCSetup.Resolve<BankPanelContent>());
	}
}
