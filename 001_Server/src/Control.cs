/// <summary>
/// Base of the HUD's own controls (those not opened as panels); the HUD calls Init once when it
/// takes the control in.
/// </summary>
public class Control
{
    public bool IsInitialized { get; private set; }

    public virtual void Init()
    {
        IsInitialized = true;
    }
}
