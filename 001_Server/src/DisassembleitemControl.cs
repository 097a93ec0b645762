/*
 * Confirmation content for destroying an armor item. It shows the given text; yes closes panels
 * and asks the server's craft service to destroy the item, and no just goes back.
 */
using Data;
using GameManagement;
using UnityEngine;
using EZData;
using static Language;

public class DisassembleitemControl : DynamicControl
{

    ArmorData _armorData;

    private readonly Property<string> _privateTextProperty = new Property<string>();

    private readonly string _text;

    /// <summary>
    /// Chooses between the two server calls in YesClick: equipped items are addressed by hero slot,
    /// loose ones by key.
    /// </summary>
    private bool _equiped;

    public DisassembleitemControl(ArmorData data, string text, bool isEquiped) : base("DissasembleItemContent")
    {
        _armorData = data;
        _text = text;
        _equiped = isEquiped;
    }

    public Property<string> TextProperty
    {
        get
        {
            return _privateTextProperty;
        }
    }

    public string InformationText
    {
        get
        {
            return TextProperty.GetValue();
        }
        set
        {
            TextProperty.SetValue(value);
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        InformationText = _text;
    }

    public void YesClick()
    {
        // Back is called twice, closing two panels, before the sound plays and the server request
        // is sent.
        PanelManager.Back();
        PanelManager.Back();
        SoundManager.Instance.PlaySoundByName("thing_destroyed", false);
        // Equipped armor is addressed by its SlotId on the hero and unequipped armor by its Key,
        // both in the user's current city.
        if (_equiped)
        {
            CoreBase.Server.Craft.DestoryArmorOnHero(CoreBase.Game.User.CurrentCityId, _armorData.SlotId);
        }
        else
        {
            CoreBase.Server.Craft.DestroyArmor(CoreBase.Game.User.CurrentCityId, _armorData.Key);
        }
    }

    public void NoClick()
    {
        SoundManager.Instance.PlaySoundByName("window_close", false);
        PanelManager.Back();
    }
}
