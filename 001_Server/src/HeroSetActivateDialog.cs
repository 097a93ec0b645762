/*
 * Builds the hero set activation dialog: a caption strip, then a modal background that holds the
 * activation content between two 20-unit vertical spacers, each added through AddCompactControl.
 */
using UnityEngine;

public class HeroSetActivateDialog : CompactDialog
{
    public HeroSetActivateDialog() : base(DynamicPanelsConstants.EmptyDialogWithShadingPrefab) {}

    protected override void CreateControls()
    {
        base.CreateControls();
        AddCompactControl(AddChild(new DialogCaptionControl(Language.SetHero.ActivationOfSetHeroCaption,
                                                            captionWidth: 570)));

        var modal = AddChild(new ModalBackground());
        AddCompactControl(modal.AddChild(new VBorderSpacingControl(20)));
        AddCompactControl(modal.AddChild(new HeroSetActivateDialogContent ()));
        AddCompactControl(modal.AddChild(new VBorderSpacingControl(20)));
    }
}
