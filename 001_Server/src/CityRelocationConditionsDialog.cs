/// <summary>
/// Shows city relocation conditions. The caption comes from the "caption" data key with its close
/// button shown, and the content is resolved through IoCSetup; subclasses can change the size and
/// override AddContent.
/// </summary>
public class CityRelocationConditionsDialog : DynamicDialog
{
  public CityRelocationConditionsDialog() : this (559, 490) {}

  protected CityRelocationConditionsDialog (int w, int h) : base("EmptyDialogWithShading", new Point(w, h)) {}

  protected override void CreateControls()
  {
    base.CreateControls();

    var chCaption = new DialogCaptionControl(maxWidth:603);
    chCaption.Text = Data.Get<string>("caption");
    chCaption.CloseButtonVisible = true;
    AddChild(chCaption);
    
    AddContent();
  }

  protected virtual void AddContent()
  {
    AddChild(IoCSetup.Resolve<CityRelocationContent>());
  }
}
