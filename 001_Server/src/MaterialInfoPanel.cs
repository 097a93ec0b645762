/// <summary>
/// Opened from the forge's combine block when the player has fewer than four of a material: how
/// to get more.
/// </summary>
public class MaterialInfoPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.Common.GetMaterial;
        DynamicControl background = new BackgroundControl();
        AddChild(background);
        background.AddChild(new VBorderSpacingControl(14));
        background.AddChild(new TextInfoContent(Language.Forge_Dialog.NotEnoughMaterialsBuySome));
        background.AddChild(new VBottomBorderSpacingControl(12));
    }
}
