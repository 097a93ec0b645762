/*
 * Button block for the insert states, labelled Insert. UpdateState disables the button when the
 * jewel's class is above the armor's class or the armor already holds a jewel of the same type.
 * RedBtnClick sends the insert request and subscribes to Server.BasePlugin.Waiting. OnWaiting
 * unsubscribes on its first call and goes back twice.
 */
using Data;
using DictionaryInfo;

public class JewleryInsertButtons : DynamicControl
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
	
	public JewleryInsertButtons() : base("BuildingsPanel/Jewelry/JewelInfo/JewelryStoneDetailsButtonsBlock") {}

	protected override void CreateControls()
	{
		base.CreateControls();

		UpdateState();
	}
	
	private void UpdateState()
	{
		UIButton uiButton = Instance.transform.Find("TwoButtons/RedButton/Enabled").GetComponent<UIButton>();
		
		OneButtonMode = false;
		RedButtonLabel = Language.Jewellery_Dialog.BtnInsert;

		ArmorData armorData = GetData<ArmorData>("armorData");
		MaterialClassType classType = GetData<MaterialClassType>("class");
		int jewelType = GetData<int>("jewelType");

		// Classes compare in enum order: a jewel class above the armor's class is refused, and
		// equal classes pass.
		if (classType > armorData.ClassType)
		{
			uiButton.isEnabled = false;
			return;
		}
		
		// The first armor jewel with the same JewelryType disables the button. If none matches,
		// the button keeps its current state.
		foreach (var jewel in armorData.Jewels)
		{
			if (jewel.JewelryType != jewelType) continue;
			
			uiButton.isEnabled = false;
			return;
		}
	}
	
	public void CloseClick()
	{
		SoundManager.Instance.PlaySoundByName("window_close", string.Empty);
		PanelManager.Back();
	}
	
	public void RedBtnClick()
	{
		SoundManager.Instance.PlaySoundByName("gem_inlay", string.Empty);

		ArmorData armorData = GetData<ArmorData>("armorData");
		bool heroArmor = GetData<bool>("heroArmor");
		int jewelSlot = GetData<int>("jewelSlot");
		MaterialClassType classType = GetData<MaterialClassType>("classType");
		int jewelType = GetData<int>("jewelType");
		
		CoreBase.Server.Craft.InsertJewel(CoreBase.Game.User.CurrentCityId, heroArmor, armorData.Key, armorData.SlotId, jewelSlot, classType, jewelType);
		Server.BasePlugin.Waiting +=OnWaiting;
	}
	
	private void OnWaiting(string v1, Braredex.Vikings.Server.API.CommandWaitingType v2, int v3)
	{
		// Unsubscribes on the first notification of any type. The two Back calls then close this
		// dialog and one more panel.
		Server.BasePlugin.Waiting -= OnWaiting;

		PanelManager.Back();
		PanelManager.Back();
	}
}
