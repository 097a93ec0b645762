// JSON keys of the model (short, as the server sends them; the stand-in server's data file follows them):
//   user ("usr.*"): id, m money, lp loyalty points, vlp valour points, vip VIP points, bq bookmark slots, cc current city,
//     rt registered (Unix s), al alliance, ar AllianceMemberRoleType, vs VIP status {id,st,et}, dg dignity {id,st,et}
//   any timed object: st start, et end (server Unix s); common: k key, id, c count, l level, tp type, v value, cid city
//   city: id tp x y z(kingdom) ph{id,x,y,z} hr(hero) cs(skin){id,st,et} bl[building] rs[resource] un[unit]
//   building: k id l p(placement) st et; resource: id v t(when v held) gh(gain/h) ugh(upkeep/h) cp(capacity)
//   unit: id c ls(lost) k st et; item: id c; boost: id v iid st et; help request: tp k cid
//   hero: n l xp rxp sp spm fp fpm skn hs fs(states) fid stp sk[{id,l}] ar[armour] sets[{id n sk ar}]
//   armour: k id sl(slot) cl(class) jw[{sl,id,cl}]; material/jewel: id cls[{id,c}]
//   research: k id l fd st et; recovery: k cid un[{id,c}] st et; craft: k id cl st et; task: k id tp st et
//   march: k tp dr cid loc usr hr hh fid un pt st et asid att[party]; reinforce: k usr un asid
//   party: usr hr un bn[{id,v}] wd; location: tp l x y z usr skn mid mtid dg det; bookmark: x y z n usr
//   other user: id n ph pw cl vl loc al cph; alliance: id tg n gb ld mb[member]; member: usr r; request: k tp t usr; wall: k usr t msg
//   proposal: id pid tp m am ap ic img pr prs st et; present: tp v id cl; daily bonus: t(s left) d, prs
//   competition: id tp ss ft rp cap prs ip okp[] otp[]; kingdom pair: k1 k2 p1 p2; alliance statistics: st[{id,v}]
//   competition monster: mid mtid hp
//   achievement: gid ss cs v; statistic: usr hr; report: iam ia at tp bt{tp rt att def rnf[]} mn{att}
//   mail: k t s(subject) rp(report)
//   pushes of changes: cid lst[objects] (marches also flst[foreign]); quest statuses lst[{id,s}]; hero sets stp sl
using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace Data
{
    /// <summary>
    /// The player's whole game state, read by every screen through CoreBase.Game.User. The managers
    /// keep it up to date from the server's pushes; it does not listen to the server itself.
    /// </summary>
    public class User
    {
        /// <summary>
        /// The town the game starts in; Game.StartGame makes it before any push arrives.
        /// </summary>
        public const int FirstCityId = 1;

        public int Id;
        public bool UseFbAvatar;
        public DateTime RegisterTime;
        public DateTime ConnectTime;
        public long Money;
        public int LoyaltyPoints;
        public int ValourPoints;
        public int VipPoints;
        public int BookmarkQuantity;
        public int CurrentCityId = FirstCityId;
        public VipStatusData VipStatusData;
        public AssignedDignityData AssignedDignity;
        public AllianceData Alliance;
        public AllianceMemberRoleType AllianceRole;
        public readonly AllianceMembersData AllianceMembers = new AllianceMembersData();

        public readonly Dictionary<int, CityData> Cities = new Dictionary<int, CityData>();
        public readonly Dictionary<BoostType, BoostData> Boosts = new Dictionary<BoostType, BoostData>();
        public readonly Dictionary<int, ItemData> Items = new Dictionary<int, ItemData>();
        public readonly Dictionary<int, ItemData> AllianceMarketItems = new Dictionary<int, ItemData>();
        public readonly Dictionary<int, MaterialData> Materials = new Dictionary<int, MaterialData>();
        public readonly Dictionary<int, JewelData> Jewels = new Dictionary<int, JewelData>();
        /// <summary>
        /// Armour pieces in the forge, by key.
        /// </summary>
        public readonly Dictionary<int, ArmorData> Armor = new Dictionary<int, ArmorData>();
        public readonly Dictionary<ResearchType, int> Research = new Dictionary<ResearchType, int>();
        public readonly Dictionary<string, ResearchData> ResearchQueue = new Dictionary<string, ResearchData>();
        public readonly Dictionary<string, RecoveryData> RecoveryQueue = new Dictionary<string, RecoveryData>();
        public readonly Dictionary<string, RecoveryData> ResurrectionQueue = new Dictionary<string, RecoveryData>();
        /// <summary>
        /// Wounded units waiting in the hospitals, and dead ones that can be raised.
        /// </summary>
        public readonly Dictionary<UnitId, int> RecoveryUnits = new Dictionary<UnitId, int>();
        public readonly Dictionary<UnitId, int> ResurrectionUnits = new Dictionary<UnitId, int>();
        public readonly Dictionary<string, CraftData> CraftQueue = new Dictionary<string, CraftData>();
        public readonly Dictionary<string, JewelCraftData> JewelCraftQueue = new Dictionary<string, JewelCraftData>();
        public readonly Dictionary<string, TaskData> Tasks = new Dictionary<string, TaskData>();
        public readonly Dictionary<string, MailData> Mails = new Dictionary<string, MailData>();
        public readonly List<ProposalData> Proposals = new List<ProposalData>();
        public readonly List<PresentData> PromoAwardPresents = new List<PresentData>();
        public readonly Dictionary<int, CompetitionData> Competitions = new Dictionary<int, CompetitionData>();
        public CompetitionData CompetitionOpened;
        public CompetitionData CompetitionRating;
        public readonly Dictionary<Point, BookmarkData> BookmarksByPoint = new Dictionary<Point, BookmarkData>();
        public readonly Dictionary<Point, WorldLocationData> WorldLocations = new Dictionary<Point, WorldLocationData>();
        /// <summary>
        /// Help the player asked the alliance for, as (type, queue key, city).
        /// </summary>
        public readonly List<HelpRequestData> HelpRequests = new List<HelpRequestData>();
        public readonly UserQuests Quests = new UserQuests();

        /// <summary>
        /// Applies the fields present in a user push; absent ones keep their values.
        /// </summary>
        public void Update(JSONNode node)
        {
            if (node["id"] != null) Id = node["id"].AsInt;
            if (node["m"] != null) Money = (long)node["m"].AsDouble;
            if (node["lp"] != null) LoyaltyPoints = node["lp"].AsInt;
            if (node["vlp"] != null) ValourPoints = node["vlp"].AsInt;
            if (node["vip"] != null) VipPoints = node["vip"].AsInt;
            if (node["bq"] != null) BookmarkQuantity = node["bq"].AsInt;
            if (node["cc"] != null) CurrentCityId = node["cc"].AsInt;
            if (node["rt"] != null) RegisterTime = Json.UnixToLocal(node["rt"].AsDouble);
            if (node["al"] != null) Alliance = node["al"]["id"].AsInt != 0 ? new AllianceData(node["al"]) : null;
            if (node["ar"] != null) AllianceRole = Json.ToEnum<AllianceMemberRoleType>(node["ar"]);
            if (node["vs"] != null) VipStatusData = new VipStatusData(node["vs"]);
            if (node["dg"] != null) AssignedDignity = node["dg"]["id"].AsInt != 0 ? new AssignedDignityData(node["dg"]) : null;
        }

        public VipStatusType VipStatus
        {
            get
            {
                return VipStatusData != null && VipStatusData.RemainingTime > 0 ? VipStatusType.Active : VipStatusType.Inactive;
            }
        }

        public CityData CurrentCity
        {
            get
            {
                return GetCity(CurrentCityId);
            }
        }

        /// <summary>
        /// The town with this id (an id &lt;= 0 means the current town); an unknown id gets a new
        /// empty town, kept for the pushes to fill.
        /// </summary>
        public CityData GetCity(int id)
        {
            if (id <= 0)
            {
                id = CurrentCityId;
            }
            CityData city;
            if (!Cities.TryGetValue(id, out city))
            {
                city = new CityData(id);
                Cities[id] = city;
            }
            return city;
        }

        public bool ContainsUserHelpRequest(HelpType type, string key, int cityId)
        {
            foreach (var r in HelpRequests)
            {
                if (r.Type == type && r.Key == key && r.CityId == cityId)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// A help request to the alliance: "tp" HelpType, "k" queue key, "cid" (0 for user-wide queues).
    /// </summary>
    public class HelpRequestData
    {
        public HelpType Type;
        public string Key;
        public int CityId;

        public HelpRequestData(JSONNode node)
        {
            Type = Json.ToEnum<HelpType>(node["tp"]);
            Key = node["k"].Value;
            CityId = node["cid"].AsInt;
        }
    }

    /// <summary>
    /// The player's quests: the server's status of each (kept in Statuses), and, after Update, the
    /// dictionary's quests sorted into what the quest list shows.
    /// </summary>
    public class UserQuests
    {
        public readonly Dictionary<int, QuestStatus> Statuses = new Dictionary<int, QuestStatus>();

        private Dictionary<QuestCategory, List<DictionaryInfo.QuestBase>> _byCategory = new Dictionary<QuestCategory, List<DictionaryInfo.QuestBase>>();
        private List<DictionaryInfo.QuestBase> _completed = new List<DictionaryInfo.QuestBase>();
        private DictionaryInfo.QuestBase _recommended;
        private bool _allFinished;

        public QuestStatus GetQuestStatus(int questId)
        {
            QuestStatus s;
            lock (Statuses)
            {
                return Statuses.TryGetValue(questId, out s) ? s : QuestStatus.Undefined;
            }
        }

        public void SetQuestStatus(int questId, QuestStatus status)
        {
            lock (Statuses)
            {
                Statuses[questId] = status;
            }
        }

        /// <summary>
        /// The first open quest, in dictionary order.
        /// </summary>
        public DictionaryInfo.QuestBase Recommended
        {
            get
            {
                return _recommended;
            }
        }

        /// <summary>
        /// Done quests whose reward is still to take.
        /// </summary>
        public List<DictionaryInfo.QuestBase> Completed
        {
            get
            {
                return _completed;
            }
        }

        /// <summary>
        /// Open and done quests of a category (closed ones are left out).
        /// </summary>
        public List<DictionaryInfo.QuestBase> this[QuestCategory category]
        {
            get
            {
                List<DictionaryInfo.QuestBase> list;
                return _byCategory.TryGetValue(category, out list) ? list : new List<DictionaryInfo.QuestBase>();
            }
        }

        /// <summary>
        /// True when there are quests and every one is closed.
        /// </summary>
        public bool IsAllQuestsFinished
        {
            get
            {
                return _allFinished;
            }
        }

        /// <summary>
        /// Sorts the dictionary's quests by the statuses; safe to run on a worker thread (the new
        /// lists replace the old ones at the end).
        /// </summary>
        public void Update()
        {
            var byCategory = new Dictionary<QuestCategory, List<DictionaryInfo.QuestBase>>();
            var completed = new List<DictionaryInfo.QuestBase>();
            DictionaryInfo.QuestBase recommended = null;
            bool any = false;
            bool allClosed = true;
            var dictionary = CoreBase.Game != null ? CoreBase.Game.Dictionary : null;
            if (dictionary != null && dictionary.Quests != null)
            {
                foreach (var quest in dictionary.Quests.Values)
                {
                    var status = GetQuestStatus(quest.Id);
                    any = true;
                    allClosed &= status == QuestStatus.Closed;
                    if (status != QuestStatus.Active && status != QuestStatus.Completed)
                    {
                        continue;
                    }
                    if (status == QuestStatus.Completed)
                    {
                        completed.Add(quest);
                    }
                    else if (recommended == null)
                    {
                        recommended = quest;
                    }
                    List<DictionaryInfo.QuestBase> list;
                    if (!byCategory.TryGetValue(quest.Category, out list))
                    {
                        byCategory[quest.Category] = list = new List<DictionaryInfo.QuestBase>();
                    }
                    list.Add(quest);
                }
            }
            _byCategory = byCategory;
            _completed = completed;
            _recommended = recommended;
            _allFinished = any && allClosed;
        }
    }
}
