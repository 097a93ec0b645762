/// <summary>
/// Alert dialog that puts a caption above a background holding JewelSlotAlertDialogContent. It then
/// sizes that background to the dialog's preferred width and the background widget's own height.
/// </summary>
public class JewelSlotAlertDialog : DynamicDialog
{
	private DynamicControl _back;

	public JewelSlotAlertDialog() : base("EmptyDialogWithShading") {}

	protected override void CreateControls()
	{
		base.CreateControls();

		var caption = new DialogCaptionControl(Language.Message.Attention, "DialogCaption", 570);
		AddChild(caption);
		
		_back = new JewelrySlotAlertBackground();
		AddChild(_back);
		
		var content = new JewelSlotAlertDialogContent();
		_back.AddChild(content);

		_back.SetRect(PreferableSize.X, _back.UIWidget.height);
	}
}
