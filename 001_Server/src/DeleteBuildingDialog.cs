/*
 * Builds a 560×575 shaded dialog for removing a building: a caption titled
 * BuildingInfo.BuildingRemoval above a DeleteBuidingContainer resolved through IoCSetup.
 */
using Data;
using static Language;

public class DeleteBuildingDialog : DynamicDialog
{
    public DeleteBuildingDialog() : base("EmptyDialogWithShading", new Point(560, 575))
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        DialogCaptionControl head = new DialogCaptionControl(BuildingInfo.BuildingRemoval, null, 570);
        AddChild(head);
        DeleteBuidingContainer contarin = IoCSetup.Resolve<DeleteBuidingContainer>();

        AddChild(contarin);
    }
}
