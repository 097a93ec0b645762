/*
 * Button block for the extract state, labelled Remove. Its red button does not remove anything
 * itself. It closes the dialog and opens BuyJewerlyExtractionItemPanel with the armor, slot, jewel
 * and class, where a charm is picked.
 */
using Data;
using DictionaryInfo;

public class JewleryExtractButtons : DynamicControl
{
	readonly EZData.Property<bool> _privateOneButtonModeProperty = new EZData.Property<bool>();
	readonly EZData.Property<string> _privateRedButtonLabelProperty = new EZData.Property<string>();
	
	public EZData.Property<bool> OneButtonModeProperty
	{
		get { return _privateOneButtonModeProperty; }
	}
	
	public bool OneButtonMode
	{
		get { return OneButtonModeProperty.GetValue(); }
		set { OneButtonModeProperty.SetValue(value); }
	}
	
	public EZData.Property<string> RedButtonLabelProperty
	{
		get { return _privateRedButtonLabelProperty; }
	}
	
	public string RedButtonLabel
	{
		get { return RedButtonLabelProperty.GetValue(); }
		set { RedButtonLabelProperty.SetValue(value); }
	}
	
	public JewleryExtractButtons() : base("BuildingsPanel/Jewelry/JewelInfo/JewelryStoneDetailsButtonsBlock") {}
	
	protected override void CreateControls()
	{
		base.CreateControls();
		
		UpdateState();
	}
	
	/// <summary>
	/// Sets the two-button layout and the Remove label. Unlike the insert and combine blocks, this
	/// block never disables the button.
	/// </summary>
	private void UpdateState()
	{
		UIButton uiButton = Instance.transform.Find("TwoButtons/RedButton/Enabled").GetComponent<UIButton>();

		OneButtonMode = false;
		RedButtonLabel = Language.Jewellery_Dialog.BtnRemove;

		Jewel jewel = GetData<Jewel>("jewel");
	}
	
	public void CloseClick()
	{
		SoundManager.Instance.PlaySoundByName("window_close", string.Empty);
		PanelManager.Back();
	}
	
	public void RedBtnClick()
	{
		ArmorData armorData = GetData<ArmorData>("armorData");
		bool heroArmor = GetData<bool>("heroArmor");
		int jewelSlot = GetData<int>("jewelSlot");
		Jewel jewel = GetData<Jewel>("jewel");
		MaterialClassType jewelClassType = GetData<MaterialClassType>("class");

		// These are the same keys that BuyJewerlyExtractionItemPanel and its description block
		// read back.
		PanelData panelData = new PanelData();
		panelData.Set("armorData", armorData);
		panelData.Set("heroArmor", heroArmor);
		panelData.Set("jewel", jewel);
		panelData.Set("jewelSlot", jewelSlot);
		panelData.Set("class", jewelClassType);

		SoundManager.Instance.PlaySoundByName("click_base", string.Empty);

		// Back runs before OpenPanel, so the dialog is closed before the shop panel opens.
		PanelManager.Back();

		PanelManager.Instance.OpenPanel(typeof(BuyJewerlyExtractionItemPanel), panelData);

	}
	
}
