/*
 * Lists the shop charms that remove a gem from an armor slot, and sends the removal request when
 * one is used. CreateControls builds the layout and calls FillList, which adds one
 * JewerlyExtractionShopItem per charm to the scroll and routes each item's UseClick to
 * ItemOnUseClick. That handler reads the armor keys from the panel data, asks the server to remove
 * the jewel and subscribes to Server.BasePlugin.Waiting. WaitUseCommandHandler then unsubscribes
 * and returns to the previous panel.
 */
using System.Collections.Generic;
using Data;
using DictionaryInfo;
using Braredex.Vikings.Server.API;

class BuyJewerlyExtractionItemPanel : CaptionPanel
{
	protected DynamicControl _background;
	protected Scroll _scroll;

	/// <summary>
	/// Charm picked in the last use click. It is set before the server call and cleared when the
	/// wait ends, so the log line only names it while a request is pending.
	/// </summary>
	private DictionaryInfo.Item _item;

	public BuyJewerlyExtractionItemPanel(){}

	protected override void CreateControls()
	{
		base.CreateControls();
		Caption = Language.Jewellery_Dialog.RemoveGem;

		_background = new BackgroundControl();
		AddChild(_background);

		_background.AddChild(new VBorderSpacingControl(14));
		_background.AddChild(new JewerlyExctractionShopDescriptionBlock());

		_scroll = _background.AddChild<Scroll>();

		_background.AddChild(new VBottomBorderSpacingControl(12));
		FillList();
	}
	
	private void FillList()
	{
		_scroll.CleanChilds();
		
		List<DictionaryInfo.Item> items = GetJewerlyExtractItems();
		MaterialClassType classType = GetData<MaterialClassType>("class");

		for (int i = 0; i < items.Count; i++)
		{
			DictionaryInfo.Item item = items[i];
			JewerlyExtractionShopItem control = new JewerlyExtractionShopItem(classType);
			control.SetItem(item);
			control.UseClick += ItemOnUseClick;
			// A SpacingControl of height 3 goes before each item, so two charms add four children
			// to the scroll.
			_scroll.AddChild(new SpacingControl(0, 3));
			_scroll.AddChild(control);
			control.LoadImage();
			
		}
		
		_scroll.Update();
	}

	private void ItemOnUseClick(BaseItem.UseItemData data)
	{
		// A use paid with money stops here, so data.Result keeps its value and no removal is sent.
		if (data.Money) return;

		ArmorData armorData = GetData<ArmorData>("armorData");
		bool heroArmor = GetData<bool>("heroArmor");
		int jewelSlot = GetData<int>("jewelSlot");
		
		_item = data.Item;
		
		SoundManager.Instance.PlaySoundByName("gem_remove", string.Empty);

		CoreBase.Server.Craft.RemoveJewel(CoreBase.Game.User.CurrentCityId, heroArmor, armorData.Key, armorData.SlotId, jewelSlot, _item.Id);

		Server.BasePlugin.Waiting += WaitUseCommandHandler;
		data.Result = true;
	}

	private void WaitUseCommandHandler(string v1, CommandWaitingType type, int error)
	{
		if (type == CommandWaitingType.Waiting) return;
		if (_item != null) CoreBase.Log(string.Format("Item used: '{0}'", _item.Name));
		_item = null;
		Server.BasePlugin.Waiting -= WaitUseCommandHandler;

		PanelManager.Back();
	}

	private List<DictionaryInfo.Item> GetJewerlyExtractItems()
	{
		List<DictionaryInfo.Item> items = new List<DictionaryInfo.Item>();

		foreach (KeyValuePair<int, Item> one in CoreBase.Game.Dictionary.Items)
		{
			if (one.Value.Type != Braredex.Vikings.Server.API.Dictionary.ItemType.JewelryBreakdownCharm) continue;
			if( one.Value.AccessType != Braredex.Vikings.Server.API.Dictionary.ItemAccessTypes.Shop) continue;
			items.Add(one.Value);
		}
		return items;
	}

}
