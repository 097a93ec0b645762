/// <summary>
/// Binds the hospital resurrection title layout to a control, with no logic of its own.
/// </summary>
public class HospitalResurrectionTitleBlock : DynamicControl
{
    public HospitalResurrectionTitleBlock()
        : base("BuildingsPanel/Hospital/HospitalResurrectionTitleBlock")
    {
    }
}
