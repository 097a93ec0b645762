/*
 * Shaded 590×522 dialog with an attention caption over a JewelryGetStonesBackground. A
 * DisassembleitemControl built from the panel data's armorData, mainText and isEquiped entries is
 * placed inside that background.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;
using Data.DataController;
using static Language;
using GameManagement;

public class DisassembleItemDialog : DynamicDialog
{

    private DynamicControl _back;

    private ArmorData _armorData;

    private string _text;

    public DisassembleItemDialog() : base("EmptyDialogWithShading", new Point(590, 522))
    {

    }

    protected override void CreateControls()
    {
        base.CreateControls();
        AddChild(new DialogCaptionControl(Message.Attention, null, 570));
        _back = new JewelryGetStonesBackground();
        AddChild(_back);
        _back.AddChild(new DisassembleitemControl(Data.Get<ArmorData>("armorData"), Data.Get<string>("mainText"), Data.Get<bool>("isEquiped")));
    }
}
