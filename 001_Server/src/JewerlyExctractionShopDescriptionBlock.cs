/*
 * Description block shown above the extraction charm list, with a default prefab path. Its Click
 * plays a sound, asks the server to remove the jewel from the slot named by the "armorData",
 * "heroArmor" and "jewelSlot" entries, and returns to the previous panel. It passes 0 as the item
 * id, where BuyJewerlyExtractionItemPanel passes the chosen charm's id.
 */
using Data;
using DictionaryInfo;

class JewerlyExctractionShopDescriptionBlock : DynamicControl
{
	public JewerlyExctractionShopDescriptionBlock(string prefabName = "BuildingsPanel/Jewelry/JewerlyShopDescription") : base(prefabName) { }

	protected override void CreateControls()
	{
		base.CreateControls();
		
		Jewel jewel = Data.Get<Jewel>("jewel");
		MaterialClassType classType = Data.Get<MaterialClassType>("class");
	}

	public void Click()
	{
		SoundManager.Instance.PlaySoundByName("gem_destroy", string.Empty);

		Jewel jewel = Data.Get<Jewel>("jewel");
		MaterialClassType classType = Data.Get<MaterialClassType>("class");
		ArmorData armorData = GetData<ArmorData>("armorData");
		bool heroArmor = GetData<bool>("heroArmor");
		int jewelSlot = GetData<int>("jewelSlot");

		CoreBase.Server.Craft.RemoveJewel(CoreBase.Game.User.CurrentCityId, heroArmor, armorData.Key, armorData.SlotId, jewelSlot, 0);

		PanelManager.Back();
	}
}
