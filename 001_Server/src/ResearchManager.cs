using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;

/// <summary>
/// Keeps the research levels and the research queue up to date from the "rsr.*" and "rqu.*"
/// pushes.
/// </summary>
public class ResearchManager : BaseManager
{
    public ResearchManager()
    {
        CoreBase.Server.Research.ResearchChanged += ResearchChangedHandler;
        CoreBase.Server.Research.QueueChanged += (type, data) =>
        {
            Apply(User.ResearchQueue, type, data.List, r => r.QueueKey);
            BaseBlock.OnResearchUpdated();
        };
    }

    /// <summary>
    /// The queued research of this type, or null.
    /// </summary>
    public static ResearchData FindResearchQueueByType(ResearchType type)
    {
        foreach (ResearchData research in CoreBase.Game.User.ResearchQueue.Values)
        {
            if (research.Type == type)
            {
                return research;
            }
        }
        return null;
    }

    protected override IEnumerable<string> ExpiredKeys()
    {
        return Expired(User.ResearchQueue);
    }

    private void ResearchChangedHandler(UpdateTypes type, ResearchEventData data)
    {
        foreach (ResearchData research in data.List)
        {
            if (type == UpdateTypes.Remove)
            {
                User.Research.Remove(research.Type);
            }
            else
            {
                User.Research[research.Type] = research.Level;
            }
        }
        BaseBlock.OnResearchUpdated();
    }
}
