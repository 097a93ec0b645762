/*
 * Captioned alliance wall panel: reads "alliance" from the panel data and places the resolved
 * AllianceWallPanelContent inside a background control, after the empty TopBorder hook.
 */
using Data;


public class AllianceWallPanel : CaptionPanel
{
  #region Overrides of OverlayPanel

  protected override void CreateControls()
  {
    base.CreateControls();

    Caption = Language.AnotherAlliance_Information_Dialog.Tab_ClanWall;

    TopBorder();

    var backgroundControl = new BackgroundControl();

    AddChild(backgroundControl);

    var allianceData = Data.Get<AllianceData>("alliance");

    backgroundControl.AddChild(IoCSetup.Resolve<AllianceWallPanelContent>(allianceData));
  }

  #endregion


  protected virtual void TopBorder()
  {
  }
}
