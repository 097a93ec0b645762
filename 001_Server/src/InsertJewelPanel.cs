using System.Linq;
using Data;

/// <summary>
/// Picks the gem to set into an empty slot of an armour piece (panel data: ArmorData and "slot").
/// It lists the player's gems; a gem opens the gem dialog in the Insert state, or InsertError
/// with the reason when the armour cannot take it, with the keys its insert buttons read.
/// </summary>
public class InsertJewelPanel : CaptionPanel
{
    private JewelryElementsBlock _elements;

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Jewellery_Dialog.TabName_Inlay;
        _elements = new JewelryElementsBlock();
        _elements.OnJewelClickEvent += JewelClickHandler;
        AddChild(_elements);
    }

    public override void Clean()
    {
        if (_elements != null)
        {
            _elements.OnJewelClickEvent -= JewelClickHandler;
            _elements = null;
        }
        base.Clean();
    }

    private void JewelClickHandler(int type, MaterialClassType classType, int count)
    {
        ArmorData armor = Data.ArmorData;
        string error = null;
        if (classType > armor.ClassType)
        {
            error = Language.Jewellery_MoreInformation.YouCantUseStoneWhichTypeHigherThenEquipment;
        }
        else if (armor.Jewels.Any(jewel => jewel.JewelryType == type))
        {
            error = Language.Jewellery_MoreInformation.YouCantInlayFewStoneOneType;
        }

        PanelData data = new PanelData();
        data.Set("state", error == null ? JewelryInformationDialog.JewelryInformationState.Insert : JewelryInformationDialog.JewelryInformationState.InsertError);
        data.Set("errorText", error);
        data.Set("jewel", CoreBase.Game.Dictionary.Jewels[type]);
        data.Set("jewelType", type);
        data.Set("class", classType);
        data.Set("classType", classType);
        data.Set("count", count);
        data.Set("armorData", armor);
        data.Set("heroArmor", CoreBase.Game.User.CurrentCity.Hero.Armors.List.Any(worn => worn.UniqueId == armor.UniqueId));
        data.Set("jewelSlot", Data.Get<int>("slot"));
        SoundManager.Instance.PlaySoundByName("click_base");
        PanelManager.Instance.OpenPanel(typeof(JewelryInformationDialog), data);
    }
}
