using System.Collections.Generic;
using Data;

/// <summary>
/// Passes on the alliance's assaults: the list asked for with "act.asl" and new ones come as
/// "ast.add", removed ones as "ast.del" {asid}.
/// </summary>
public class AssaultManager : BaseManager
{
    public AssaultManager()
    {
        CoreBase.Server.Alliance.AssaultAdd += AssaultAddHandler;
        CoreBase.Server.Alliance.AssaultDelete += AssaultDeleteHandler;
    }

    public event ParameterHandler<List<AssaultData>> AssaultAdd;

    /// <summary>
    /// An assault was removed; its id.
    /// </summary>
    public event ParameterHandler<string> AssaultDelete;

    public void RequestAssaultList()
    {
        CoreBase.Server.Alliance.RequestAssaultList();
    }

    private void AssaultAddHandler(Server.SocketEventData data)
    {
        if (AssaultAdd != null)
        {
            AssaultAdd(Items(data, n => new AssaultData(n)));
        }
    }

    private void AssaultDeleteHandler(string assaultId)
    {
        if (AssaultDelete != null)
        {
            AssaultDelete(assaultId);
        }
    }
}
