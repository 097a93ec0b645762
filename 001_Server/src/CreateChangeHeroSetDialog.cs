/// <summary>
/// Builds a shaded modal dialog for naming a hero set. The caption is chosen by the "edit" flag in
/// the panel data: rename when it is set, new set otherwise. A background panel then holds the
/// name-entry content between two 20-unit vertical spacers, and each child is registered as a
/// compact control.
/// </summary>
public class CreateChangeHeroSetDialog : CompactDialog
{
    public CreateChangeHeroSetDialog()
        : base("EmptyDialogWithShading")
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        var edit = Data.Get<bool>("edit");

        AddCompactControl(AddChild(new DialogCaptionControl(
            edit ? Language.SetHero.ChangeNameOfSetCaption : Language.SetHero.NewSetHeroCaption,
            null, 570
        )));

        var pan = AddChild(new ModalBackground());
        AddCompactControl(pan.AddChild(new VBorderSpacingControl(20)));
        AddCompactControl(pan.AddChild(new CreateChangeHeroSetDialogContent()));
        AddCompactControl(pan.AddChild(new VBorderSpacingControl(20)));
    }
}
