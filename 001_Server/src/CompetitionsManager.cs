using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using Data;
using SimpleJson;

/// <summary>
/// A monster that a competition rewards: "id" monster, "mtid" its timer, "hp" hit power.
/// </summary>
public class CompetitionMonsterData
{
    public int MonsterId;
    public int MonsterTimeId;
    public int HitPower;

    public CompetitionMonsterData(JSONNode node)
    {
        MonsterId = node["id"].AsInt;
        MonsterTimeId = node["mtid"].AsInt;
        HitPower = node["hp"].AsInt;
    }
}

/// <summary>
/// Keeps the competitions up to date from the "cmp.*" pushes. Besides the fields CompetitionData
/// reads, a competition carries "bn" [{id BonusType, v}], the bonuses it gives while it runs, and
/// "mn" [{id, mtid, hp}], the monsters it rewards.
/// </summary>
public class CompetitionsManager : BaseManager
{
    private readonly Dictionary<int, List<BonusData>> _bonuses = new Dictionary<int, List<BonusData>>();
    private readonly Dictionary<int, List<CompetitionMonsterData>> _monsters = new Dictionary<int, List<CompetitionMonsterData>>();

    public CompetitionsManager()
    {
        CoreBase.Server.Competitions.CompetitionChanged += CompetitionChangedHandler;
        CoreBase.Server.Competitions.PresentsChanged += (type, data) => Raise(UpdatePresents, Store(data));
        CoreBase.Server.Competitions.StatusChanged += (type, data) => Raise(UpdateStatus, Store(data));
    }

    public event EmptyHandler Changed;

    /// <summary>
    /// A competition ended; its timer id.
    /// </summary>
    public event ParameterHandler<int> Deleted;

    public event ParameterHandler<CompetitionData> UpdatePresents;
    public event ParameterHandler<CompetitionData> UpdateStatus;

    /// <summary>
    /// The kingdoms battle going on, or null.
    /// </summary>
    public CompetitionData KingdomBattleCompetition
    {
        get
        {
            foreach (CompetitionData competition in User.Competitions.Values)
            {
                if ((competition.CompetitionsType == CompetitionsType.KingdomsBattle || competition.CompetitionsType == CompetitionsType.SpecialKingdomsBattle)
                    && competition.CompetitionStatus != CompetitionStatus.Deleted)
                {
                    return competition;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The timer id of the kingdoms battle going on, or 0.
    /// </summary>
    public int KingdomBattleCompetitionId
    {
        get
        {
            CompetitionData competition = KingdomBattleCompetition;
            return competition != null ? competition.TimerId : 0;
        }
    }

    /// <summary>
    /// How many running competitions still have presents to take.
    /// </summary>
    public int GetNotCompletedCompetitions
    {
        get
        {
            int count = 0;
            foreach (CompetitionData competition in User.Competitions.Values)
            {
                if (competition.CompetitionStatus == CompetitionStatus.Started && !competition.ReceivedPresents)
                {
                    count++;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// The sum of the bonuses of this type that the running competitions give, in percent.
    /// </summary>
    public int GetCurrentAndEqualBonusesValue(BonusType type)
    {
        float value = 0;
        foreach (CompetitionData competition in Running())
        {
            foreach (BonusData bonus in _bonuses[competition.TimerId])
            {
                value += bonus.Id == type ? bonus.Value : 0;
            }
        }
        return (int)value;
    }

    /// <summary>
    /// The monster a running competition rewards, or null.
    /// </summary>
    public CompetitionMonsterData GetMonsterInformation(int monsterId, int monsterTimeId)
    {
        foreach (CompetitionData competition in Running())
        {
            foreach (CompetitionMonsterData monster in _monsters[competition.TimerId])
            {
                if (monster.MonsterId == monsterId && monster.MonsterTimeId == monsterTimeId)
                {
                    return monster;
                }
            }
        }
        return null;
    }

    private IEnumerable<CompetitionData> Running()
    {
        foreach (CompetitionData competition in User.Competitions.Values)
        {
            if (competition.CompetitionStatus == CompetitionStatus.Started && _bonuses.ContainsKey(competition.TimerId))
            {
                yield return competition;
            }
        }
    }

    /// <summary>
    /// Stores the competitions of a push with their bonuses and monsters.
    /// </summary>
    private List<CompetitionData> Store(Server.SocketEventData data)
    {
        List<CompetitionData> list = new List<CompetitionData>();
        foreach (JSONNode node in data.Data["lst"])
        {
            CompetitionData competition = new CompetitionData(node);
            User.Competitions[competition.TimerId] = competition;
            _bonuses[competition.TimerId] = new BonusListData(node["bn"]).List;
            List<CompetitionMonsterData> monsters = new List<CompetitionMonsterData>();
            foreach (JSONNode monster in node["mn"])
            {
                monsters.Add(new CompetitionMonsterData(monster));
            }
            _monsters[competition.TimerId] = monsters;
            list.Add(competition);
        }
        return list;
    }

    private void CompetitionChangedHandler(UpdateTypes type, Server.SocketEventData data)
    {
        if (type != UpdateTypes.Remove)
        {
            Store(data);
        }
        else
        {
            foreach (JSONNode node in data.Data["lst"])
            {
                int timerId = node["id"].AsInt;
                User.Competitions.Remove(timerId);
                _bonuses.Remove(timerId);
                _monsters.Remove(timerId);
                if (Deleted != null)
                {
                    Deleted(timerId);
                }
            }
        }

        if (Changed != null)
        {
            Changed();
        }
    }

    private static void Raise(ParameterHandler<CompetitionData> handler, List<CompetitionData> competitions)
    {
        foreach (CompetitionData competition in competitions)
        {
            if (handler != null)
            {
                handler(competition);
            }
        }
    }
}
