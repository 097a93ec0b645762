using Data;

/// <summary>
/// Keeps the player's Facebook link: when the server confirms a link ("fbc.sca"), the Facebook
/// id goes into the parameters and the saved profile.
/// </summary>
public class FacebookManager : BaseManager
{
    private bool _initialized;

    /// <summary>
    /// Starts listening to the Facebook answers; later calls (each game start makes one) do
    /// nothing.
    /// </summary>
    public void Init()
    {
        if (_initialized)
        {
            return;
        }

        _initialized = true;
        CoreBase.Server.Facebook.OnSuccessAssociation += SuccessAssociationHandler;
    }

    private void SuccessAssociationHandler(FacebookEventData data)
    {
        CoreBase.Params.FacebookUID = data.FacebookId;
        CoreBase.Game.SaveProfile();
    }
}
