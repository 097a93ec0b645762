/*
 * Alert body whose bound InformationText is copied from the "text" data entry after the base
 * CreateControls runs. Data is read without a null check, so it must be set before the control is
 * built. BackClick plays the close sound and pops the current panel.
 */
using Data;
using DictionaryInfo;

public class JewelSlotAlertDialogContent : DynamicControl
{
		readonly EZData.Property<string> _privateInformationTextProperty = new EZData.Property<string>();

		public EZData.Property<string> InformationTextProperty
		{
			get { return _privateInformationTextProperty; }
		}

		public string InformationText
		{
			get { return InformationTextProperty.GetValue(); }
			set { InformationTextProperty.SetValue(value); }
		}

	public JewelSlotAlertDialogContent() : base("BuildingsPanel/Jewelry/Inlay/JewelSlotError") {}

	protected override void CreateControls()
	{
		base.CreateControls();

		InformationText = this.Data.Get<string>("text");

	}

	public void BackClick()
	{
		SoundManager.Instance.PlaySoundByName("window_close", string.Empty);
		PanelManager.Back();
	}
}
