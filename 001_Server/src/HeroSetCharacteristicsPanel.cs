/*
 * Captioned panel that shows the hero set bonus table, with its content resolved through IoCSetup
 * rather than constructed here.
 */
using UnityEngine;

public class HeroSetCharacteristicsPanel : CaptionPanel
{
    public HeroSetCharacteristicsPanel() {}

    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.PalaceWarrior_HeroBonuses_Screen.Win_Name;
        AddChild(IoCSetup.Resolve<HeroSetCharacteristicsContent>());
    }
}
