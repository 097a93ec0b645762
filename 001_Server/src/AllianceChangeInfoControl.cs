/// <summary>
/// Base of the alliance screens' contents that follow the player's alliance: AllianceInfoChanged
/// runs on every change of it (joined, updated, left) while the control is shown.
/// </summary>
public class AllianceChangeInfoControl : DynamicControl
{
    public AllianceChangeInfoControl(string prefabName)
        : base(prefabName)
    {
    }

    public override void Clean()
    {
        CoreBase.Game.AllianceManager.AllianceChanged -= AllianceInfoChanged;
        base.Clean();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        CoreBase.Game.AllianceManager.AllianceChanged += AllianceInfoChanged;
    }

    protected virtual void AllianceInfoChanged(UpdateTypes type)
    {
    }
}
