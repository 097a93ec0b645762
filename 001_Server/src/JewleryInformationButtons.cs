/// <summary>
/// Button block put into one-button mode by its constructor and used for the plain Information
/// state. CloseClick plays the close sound and returns to the previous panel.
/// </summary>
public class JewleryInformationButtons : DynamicControl
{
	readonly EZData.Property<bool> _privateOneButtonModeProperty = new EZData.Property<bool>();
	
	public EZData.Property<bool> OneButtonModeProperty
	{
		get { return _privateOneButtonModeProperty; }
	}
	
	public bool OneButtonMode
	{
		get { return OneButtonModeProperty.GetValue(); }
		set { OneButtonModeProperty.SetValue(value); }
	}
	
	public JewleryInformationButtons() : base("BuildingsPanel/Jewelry/JewelInfo/JewelryStoneDetailsButtonsBlock")
	{
		OneButtonMode = true;
	}
	
	public void CloseClick()
	{
		SoundManager.Instance.PlaySoundByName("window_close", string.Empty);
		PanelManager.Back();
	}
}
