/*
 * Barrack requirements list whose rows live under the child named Table; each control update also
 * reruns the unit update.
 */
using Braredex.Vikings.Server.API;

public class BarrackRequirementsBlock : RequirementBlock
{
	#region Constructor

	public BarrackRequirementsBlock()
	{

	}

	#endregion	

	public override UnityEngine.Transform ContentTransform
	{
		get
		{
			return Instance.transform.Find("Table");
		}
	}

	protected override void UpdateControls ()
	{
		base.UpdateControls ();
		
		UnitsUpdated();		
	}

}
