/*
 * Button block for the combine state, with a Fuse button that is enabled or disabled from the
 * user's jewels, the jewelry building's level, the craft queue and the class. CreateControls
 * subscribes to the craft manager's two jewel events and Clean unsubscribes them, so each change
 * recomputes the button while the block is live. RedBtnClick closes the dialog and opens the
 * combination tab with the jewel preselected.
 */
using System.Linq;
using Data;
using DictionaryInfo;

public class JewleryCombineButtons : DynamicControl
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

	public JewleryCombineButtons() : base("BuildingsPanel/Jewelry/JewelInfo/JewelryStoneDetailsButtonsBlock") {}

	protected override void CreateControls()
	{
		base.CreateControls();
		
		
		CoreBase.Game.CraftManager.JewelCraftChanged += CraftManagerOnJewelCraftChanged;
		CoreBase.Game.CraftManager.JewelChanged += CraftManagerOnJewelChanged;

		UpdateState();
	}

	public override void Clean()
	{
		CoreBase.Game.CraftManager.JewelCraftChanged -= CraftManagerOnJewelCraftChanged;
		CoreBase.Game.CraftManager.JewelChanged -= CraftManagerOnJewelChanged;
		
		base.Clean();
	}

	private void UpdateState()
	{
		// Each check below can only turn isEnabled off, so a single failing check disables the
		// button.
		UIButton uiButton = Instance.transform.Find("TwoButtons/RedButton/Enabled").GetComponent<UIButton>();

		OneButtonMode = false;
		RedButtonLabel = Language.Common.btnFuse;
		bool isEnabled = true;

		BuildingData jewelryBuilding = GetJewelryBuilding();
		MaterialClassType classType = GetData<MaterialClassType>("class");
		Jewel jewel = GetData<Jewel>("jewel");

		// Fusing needs at least 4 owned jewels of this class; having none of this jewel or class
		// counts as having 0.
		int owned;
		if (!CoreBase.Game.User.Jewels.ContainsKey(jewel.Id) || !CoreBase.Game.User.Jewels[jewel.Id].Classes.TryGetValue(classType, out owned) || owned < 4) isEnabled = false;

		// The building level's JewelryMaxQuality bonus must reach the class value plus one. For
		// class value 2, a bonus of 2 disables the button and 3 allows it. A level missing from
		// the Levels table also disables it.
		if (!jewelryBuilding.Building.Levels.ContainsKey(jewelryBuilding.Level) || jewelryBuilding.Building.Levels[jewelryBuilding.Level].Bonuses[BuildingBonusType.JewelryMaxQuality] < (int)classType + 1) isEnabled = false;

		// Any jewel craft already queued blocks a new fuse.
		if (CoreBase.Game.User.JewelCraftQueue.Count > 0) isEnabled = false;

		// The Legendary class is always disabled here.
		if (classType == MaterialClassType.Legendary) isEnabled = false;

		uiButton.isEnabled = isEnabled;
	}
	
	private void CraftManagerOnJewelChanged()
	{
		UpdateState();
	}

	private void CraftManagerOnJewelCraftChanged(UpdateTypes type, string data)
	{
		UpdateState();
	}
	
	public void CloseClick()
	{
		SoundManager.Instance.PlaySoundByName("window_close", string.Empty);
		PanelManager.Back();
	}
	
	public void RedBtnClick()
	{
		MaterialClassType classType = GetData<MaterialClassType>("class");
		Jewel jewel = GetData<Jewel>("jewel");
		int jewelsCount = GetData<int>("count");
		
		SoundManager.Instance.PlaySoundByName("click_base", string.Empty);
		// The dialog closes first, so ActivePanel is the panel below it. If that panel is not a
		// BuildingPanel, nothing more happens.
		PanelManager.Back();

		BuildingPanel activePanel = PanelManager.Instance.ActivePanel as BuildingPanel;
		if (activePanel == null) return;
		activePanel.SetTab(1);

		JewelryCombintionContent JewelryCombintionContent = activePanel.GetTabByIndex(1) as JewelryCombintionContent;
		if (JewelryCombintionContent != null) JewelryCombintionContent.SelectJewel(jewel.Id, classType, jewelsCount);
	}
	
	private BuildingData GetJewelryBuilding()
	{
		return CoreBase.Game.User.CurrentCity.Buildings.Where(item => item.Value.Building.Type == BuildingType.Jewelry).Select(item => item.Value).FirstOrDefault();
	}
}
