/// <summary>
/// Builds a compact item-info dialog for the current city skin: a caption, then a modal background
/// holding the skin description, bonus block and close button between spacers, each registered
/// through AddCompactControl so the dialog height follows their sizes.
/// </summary>
class ActiveCitySkinBoostDialog : CompactDialog
{
  public ActiveCitySkinBoostDialog() : base("EmptyDialogWithShading") {}

  protected override void CreateControls()
  {
    base.CreateControls();

    AddCompactControl(AddChild(new DialogCaptionControl(Language.Common.ItemInfo, maxWidth: 570)));

    DynamicControl bg = AddChild(new ModalBackground());
    AddCompactControl(bg.AddChild(new VBorderSpacingControl(3)));
    AddCompactControl(bg.AddChild<CurrentCitySkinDescriptionControl>());
    AddCompactControl(bg.AddChild(new VBorderSpacingControl(3)));
    AddCompactControl(bg.AddChild<CurrentCitySkinBonusBlockControl>());
    AddCompactControl(bg.AddChild(new VBorderSpacingControl(3)));
    AddCompactControl(bg.AddChild<CurrentCitySkinInfoCloseButton>());
    AddCompactControl(bg.AddChild(new VBottomBorderSpacingControl(30)));

    // Update is scheduled one frame later through Helper.Wait1Frame rather than run inside
    // CreateControls.
    Helper.Wait1Frame(Update);
  }

}
