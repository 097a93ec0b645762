using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace Data
{
    /// <summary>
    /// Another player's profile ("usr.stt"): "usr" and "hr".
    /// </summary>
    public class UserStatistic
    {
        public UserData User;
        public HeroData Hero;

        public UserStatistic(JSONNode node)
        {
            User = new UserData(node["usr"]);
            Hero = node["hr"] != null ? new HeroData(node["hr"]) : null;
        }
    }

    /// <summary>
    /// A Google Play achievement's progress ("ach.upd"): "gid", "ss" server steps, "cs" client
    /// steps, "v" value.
    /// </summary>
    public class AchievementData
    {
        public string GoogleAchievementID;
        public int ServerSteps;
        public int ClientSteps;
        public int Value;

        public AchievementData(JSONNode node)
        {
            GoogleAchievementID = node["gid"].Value;
            ServerSteps = node["ss"].AsInt;
            ClientSteps = node["cs"].AsInt;
            Value = node["v"].AsInt;
        }
    }

    /// <summary>
    /// Which news the player has read: "ids".
    /// </summary>
    public class NewsStatusData
    {
        public readonly List<int> ReadIds;

        public NewsStatusData(JSONNode node)
        {
            ReadIds = Json.ToList(node["ids"], n => n.AsInt);
        }
    }

    /// <summary>
    /// A request to the alliance (join, invitation...): "k", "tp" MessageType, "t" sent (Unix s),
    /// "usr".
    /// </summary>
    public class AllianceRequestData
    {
        public string Key;
        public MessageType Type;
        public DateTime Date;
        public UserData User;

        public AllianceRequestData(JSONNode node)
        {
            Key = node["k"].Value;
            Type = Json.ToEnum<MessageType>(node["tp"]);
            Date = Json.UnixToLocal(node["t"].AsDouble);
            User = node["usr"] != null ? new UserData(node["usr"]) : null;
        }
    }

    /// <summary>
    /// A message on an alliance wall: "k", "usr", "t" (Unix s), "msg".
    /// </summary>
    public class AllianceWallMessageData
    {
        public string Key;
        public UserData User;
        public DateTime Date;
        public string Message;

        public AllianceWallMessageData(JSONNode node)
        {
            Key = node["k"].Value;
            User = node["usr"] != null ? new UserData(node["usr"]) : null;
            Date = DateTimeOffset.FromUnixTimeSeconds((long)node["t"].AsDouble).UtcDateTime;
            Message = node["msg"].Value;
        }
    }

    /// <summary>
    /// An alliance's statistics: "st" [{"id" AllianceStatisticsType,"v"}].
    /// </summary>
    public class AllianceStatisticsData
    {
        public readonly Dictionary<AllianceStatisticsType, double> Statistics = new Dictionary<AllianceStatisticsType, double>();

        public AllianceStatisticsData(JSONNode node)
        {
            foreach (JSONNode s in node["st"])
            {
                Statistics[Json.ToEnum<AllianceStatisticsType>(s["id"])] = s["v"].AsDouble;
            }
        }
    }

    /// <summary>
    /// Two kingdoms at war: "k1", "k2" and their points "p1", "p2".
    /// </summary>
    public class CompetitionKingdomsPair
    {
        public int KingdomId1;
        public int KingdomId2;
        public double KingdomPoints1;
        public double KingdomPoints2;

        public CompetitionKingdomsPair(JSONNode node)
        {
            KingdomId1 = node["k1"].AsInt;
            KingdomId2 = node["k2"].AsInt;
            KingdomPoints1 = node["p1"].AsDouble;
            KingdomPoints2 = node["p2"].AsDouble;
        }
    }

    /// <summary>
    /// A competition: "id" timer id, "tp" CompetitionsType, "ss" CompetitionStatus, "ft" finish
    /// (Unix s), "rp" presents taken, "cap" caption, "prs" presents, "ip" the player's kingdom pair,
    /// "okp" the own kingdoms' pairs, "otp" the other pairs.
    /// </summary>
    public class CompetitionData
    {
        public int TimerId;
        public CompetitionsType CompetitionsType;
        public CompetitionStatus CompetitionStatus;
        public DateTime FinishTime;
        public bool ReceivedPresents;
        public string Caption;
        public List<PresentData> Presents;
        public CompetitionKingdomsPair InfoPair;
        public List<CompetitionKingdomsPair> OwnKingdomsPair;
        public List<CompetitionKingdomsPair> OtherKingdomsPairs;

        public CompetitionData(JSONNode node)
        {
            TimerId = node["id"].AsInt;
            CompetitionsType = Json.ToEnum<CompetitionsType>(node["tp"]);
            CompetitionStatus = Json.ToEnum<CompetitionStatus>(node["ss"]);
            FinishTime = Json.UnixToLocal(node["ft"].AsDouble);
            ReceivedPresents = node["rp"].AsBool;
            Caption = node["cap"].Value;
            Presents = Json.ToList(node["prs"], n => new PresentData(n));
            InfoPair = node["ip"] != null ? new CompetitionKingdomsPair(node["ip"]) : null;
            OwnKingdomsPair = Json.ToList(node["okp"], n => new CompetitionKingdomsPair(n));
            OtherKingdomsPairs = Json.ToList(node["otp"], n => new CompetitionKingdomsPair(n));
        }

        /// <summary>
        /// The competition's title as the server names it, or its kind when it sends none.
        /// </summary>
        public string GetCaption()
        {
            return string.IsNullOrEmpty(Caption) ? CompetitionsType.ToString() : Caption;
        }
    }

    /// <summary>
    /// A monster of a competition as the competitions manager keeps it: "mid", "mtid" its timer, "hp"
    /// the power one hero hit takes.
    /// </summary>
    public class CompetitionMonsterData
    {
        public int MonsterId;
        public int MonsterTimeId;
        public float HitPower;

        public CompetitionMonsterData(JSONNode node)
        {
            MonsterId = node["mid"].AsInt;
            MonsterTimeId = node["mtid"].AsInt;
            HitPower = node["hp"].AsFloat;
        }
    }

    /// <summary>
    /// One mail of the player's mailbox: "k" key, "t" sent (Unix s), "s" a letter's subject, "rp" a
    /// report (what ReportMailData reads).
    /// </summary>
    public class MailData
    {
        public string Key;
        public DateTime Date;
        public string Subject;
        public ReportMailData Report;

        public MailData(JSONNode node)
        {
            Key = node["k"].Value;
            Date = Json.UnixToLocal(node["t"].AsDouble);
            Subject = node["s"].Value;
            Report = node["rp"] != null ? new ReportMailData(node["rp"]) : null;
        }
    }

    /// <summary>
    /// A battle, spy or monster report: "iam" the player attacked, "ia" an alliance report, "at"
    /// MessageType, "tp" MailType, "bt" battle, "mn" monster fight.
    /// </summary>
    public class ReportMailData
    {
        public bool IsAttackerMine;
        public bool IsAlliance;
        public MessageType AllianceType;
        public MailType Type;
        public BattleReportData Battle;
        public MonsterReportData Monster;

        public ReportMailData(JSONNode node)
        {
            IsAttackerMine = node["iam"].AsBool;
            IsAlliance = node["ia"].AsBool;
            AllianceType = Json.ToEnum<MessageType>(node["at"]);
            Type = Json.ToEnum<MailType>(node["tp"]);
            Battle = node["bt"] != null ? new BattleReportData(node["bt"]) : null;
            Monster = node["mn"] != null ? new MonsterReportData(node["mn"]) : null;
        }
    }

    /// <summary>
    /// "tp" BattleMailType, "rt" BattleResultType, "att"/"def" parties, "rnf" [party].
    /// </summary>
    public class BattleReportData
    {
        public BattleMailType Type;
        public BattleResultType ResultType;
        public BattlePartyData Attacker;
        public BattlePartyData Defender;
        public List<BattlePartyData> Reinforces;

        public BattleReportData(JSONNode node)
        {
            Type = Json.ToEnum<BattleMailType>(node["tp"]);
            ResultType = Json.ToEnum<BattleResultType>(node["rt"]);
            Attacker = new BattlePartyData(node["att"]);
            Defender = new BattlePartyData(node["def"]);
            Reinforces = Json.ToList(node["rnf"], n => new BattlePartyData(n));
        }
    }

    /// <summary>
    /// "att" the party that fought the monster.
    /// </summary>
    public class MonsterReportData
    {
        public BattlePartyData Attacker;

        public MonsterReportData(JSONNode node)
        {
            Attacker = new BattlePartyData(node["att"]);
        }
    }
}
