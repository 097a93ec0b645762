/*
 * Sizes a dialog to its content. Controls passed through AddCompactControl are tracked once each,
 * and every UpdateControls recomputes the height as the sum of the positive heights of the visible
 * tracked controls before repositioning. The width stays at 570.
 */
using System.Collections.Generic;

public class CompactDialog : DynamicDialog
{
	protected Point _compactSize = new Point(570, 0);
	private readonly List<DynamicControl> _compactList = new List<DynamicControl>();

	public CompactDialog(string prefabName = null) : base(!string.IsNullOrEmpty(prefabName) ? prefabName : "EmptyDialogWithShading")
  {}

	public override Point PreferableSize
	{
		get { return _compactSize; }
	}

	protected override void CreateControls()
	{
		base.CreateControls();
		_compactList.Clear();
	}

	protected DynamicControl AddCompactControl(DynamicControl control)
	{
		if (control == null)
			return null;
		if (_compactList.Contains(control))
			return control;

		_compactList.Add(control);
		return control;
	}

	/// <summary>
	/// Example: a caption of 60, a spacer of 3, a body of 200 and a hidden footer of 30 give a
	/// height of 263.
	/// </summary>
	protected void CalculateCompact()
	{
		_compactSize.Y = 0;
		foreach (var control in _compactList)
		{
			if (!control.Visible)
				continue;
			var size = control.PreferableSize;
			if (size.Y > 0)
				_compactSize.Y += size.Y;
		}
	}

	protected override void UpdateControls()
	{
		base.UpdateControls();
		CalculateCompact();
		UpdatePosition();
	}

	protected void ClearCompactList()
	{
		_compactList.Clear();
	}
}
