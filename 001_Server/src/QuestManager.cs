using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using Data;

/// <summary>
/// Keeps the quest statuses up to date from the "qst.*" pushes and re-sorts the quest list.
/// </summary>
public class QuestManager : BaseManager
{
    public QuestManager()
    {
        CoreBase.Server.Quest.QuestChanged += QuestChangedHandler;
    }

    public event Parameter2Handler<QuestEventData, QuestChangedType> Changed;

    private void QuestChangedHandler(UpdateTypes type, QuestEventData data)
    {
        foreach (KeyValuePair<int, QuestStatus> quest in data.List)
        {
            User.Quests.SetQuestStatus(quest.Key, type == UpdateTypes.Remove ? QuestStatus.Undefined : quest.Value);
        }
        User.Quests.Update();

        if (Changed != null)
        {
            Changed(data, type == UpdateTypes.Add ? QuestChangedType.Added
                : type == UpdateTypes.Remove ? QuestChangedType.Removed : QuestChangedType.Updated);
        }
    }
}
