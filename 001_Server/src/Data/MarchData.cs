using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace Data
{
    /// <summary>
    /// A march, own or foreign: "k" key, "tp" MarchType, "dr" MarchDirection, "cid" city, "loc"
    /// target location, "usr" sender, "hr" hero (foreign), "hh" has hero and "fid" phantom (own),
    /// "un" units, "pt" battle party, "st"/"et" times.
    /// </summary>
    public abstract class MarchBaseData : BaseData
    {
        public string Key;
        public MarchType Type;
        public MarchDirection Direction;
        public int CityId;
        public LocationData Location;
        public UserData User;
        public HeroData Hero;
        public bool HasHero;
        public int FantomId;
        public List<UnitData> UnitList;
        public BattlePartyData Party;

        protected MarchBaseData(JSONNode node, int cityId) : base(node)
        {
            Key = node["k"].Value;
            Type = Json.ToEnum<MarchType>(node["tp"]);
            Direction = Json.ToEnum<MarchDirection>(node["dr"]);
            CityId = node["cid"] != null ? node["cid"].AsInt : cityId;
            Location = node["loc"] != null ? new LocationData(node["loc"]) : null;
            User = node["usr"] != null ? new UserData(node["usr"]) : null;
            Hero = node["hr"] != null ? new HeroData(node["hr"]) : null;
            HasHero = node["hh"].AsBool || Hero != null;
            FantomId = node["fid"].AsInt;
            UnitList = Json.ToList(node["un"], n => new UnitData(n, CityId));
            Party = node["pt"] != null ? new BattlePartyData(node["pt"]) : null;
        }

        /// <summary>
        /// The key the march manager names the march by in its change lists.
        /// </summary>
        public string TimerKey
        {
            get
            {
                return Key;
            }
        }

        public int SurvivedUnitCount
        {
            get
            {
                int c = 0;
                foreach (var u in UnitList) c += u.Survived;
                return c;
            }
        }
    }

    /// <summary>
    /// An own march; "asid" names the assault it belongs to.
    /// </summary>
    public class MarchData : MarchBaseData
    {
        public string AssaultId;

        public MarchData(JSONNode node, int cityId = 0) : base(node, cityId)
        {
            AssaultId = node["asid"].Value;
        }

        public bool IsAssault
        {
            get
            {
                return !string.IsNullOrEmpty(AssaultId);
            }
        }
    }

    /// <summary>
    /// Another player's march toward one of the player's towns; "att" lists the other attacking
    /// parties of a city battle.
    /// </summary>
    public class ForeignMarchData : MarchBaseData
    {
        public List<BattlePartyData> AttakersList;

        public ForeignMarchData(JSONNode node, int cityId = 0) : base(node, cityId)
        {
            AttakersList = Json.ToList(node["att"], n => new BattlePartyData(n));
        }
    }

    /// <summary>
    /// Troops standing in a town: "k", "usr" owner, "un" units, "asid" assault they joined.
    /// </summary>
    public class ReinforceData
    {
        public string Key;
        public string AssaultId;
        public UserData User;
        public UnitListData Units;

        public ReinforceData(JSONNode node)
        {
            Key = node["k"].Value;
            AssaultId = node["asid"].Value;
            User = node["usr"] != null ? new UserData(node["usr"]) : null;
            Units = new UnitListData(node["un"]);
        }

        public bool IsAssaultTeam
        {
            get
            {
                return !string.IsNullOrEmpty(AssaultId);
            }
        }

        public int SurvivedUnitCount
        {
            get
            {
                return Units.Survived;
            }
        }
    }

    /// <summary>
    /// One side of a battle: "usr", "hr", "un" units, "bn" [{"id" BonusType,"v"}] bonuses, "wd"
    /// wall defence.
    /// </summary>
    public class BattlePartyData
    {
        public UserData User;
        public HeroData Hero;
        public UnitListData Units;
        public BonusListData Bonuses;
        public float WallDefence;

        public BattlePartyData(JSONNode node)
        {
            User = new UserData(node["usr"]);
            Hero = node["hr"] != null ? new HeroData(node["hr"]) : null;
            Units = new UnitListData(node["un"]);
            Bonuses = new BonusListData(node["bn"]);
            WallDefence = node["wd"].AsFloat;
        }
    }

    public class BonusListData
    {
        public readonly List<BonusData> List;

        public BonusListData(JSONNode array)
        {
            List = Json.ToList(array, n => new BonusData(n));
        }
    }

    public class BonusData
    {
        public BonusType Id;
        public float Value;

        public BonusData(JSONNode node)
        {
            Id = Json.ToEnum<BonusType>(node["id"]);
            Value = node["v"].AsFloat;
        }
    }

    /// <summary>
    /// A place on the world map: "tp" LocationType, "l" level, "x"/"y"/"z" (z = kingdom), "usr"
    /// owner, "skn" town skin, "mid"/"mtid" monster and its timer, "dg"/"det" dignity and its end.
    /// </summary>
    public class LocationData
    {
        public LocationType Type;
        public int Level;
        public Point Point;
        public UserData User;
        public int CitySkinId;
        public int MonsterId;
        public int MonsterTimeId;
        public DignityId DignityId;
        public double DignityEndSeconds;
        /// <summary>
        /// When a temporary location (a world gold mine) disappears, server seconds ("et"); 0 for none.
        /// </summary>
        public double EndSeconds;

        public LocationData(JSONNode node)
        {
            Type = Json.ToEnum<LocationType>(node["tp"]);
            Level = node["l"].AsInt;
            Point = Json.Point(node);
            User = node["usr"] != null ? new UserData(node["usr"]) : null;
            CitySkinId = node["skn"].AsInt;
            MonsterId = node["mid"].AsInt;
            MonsterTimeId = node["mtid"].AsInt;
            DignityId = Json.ToEnum<DignityId>(node["dg"]);
            DignityEndSeconds = node["det"].AsDouble;
            EndSeconds = node["et"].AsDouble;
        }

        public int KingdomId
        {
            get
            {
                return Point.Z;
            }
        }

        public bool IsMonsterLair
        {
            get
            {
                return Type >= LocationType.WoodLair && Type <= LocationType.GoldLair;
            }
        }

        public float LeftTime
        {
            get
            {
                return (float)System.Math.Max(0d, EndSeconds - BaseData.Now);
            }
        }

        public float DignityLeftTime
        {
            get
            {
                return (float)System.Math.Max(0d, DignityEndSeconds - BaseData.Now);
            }
        }
    }

    /// <summary>
    /// A map cell the client knows: its point and what stands there (null for an empty cell).
    /// </summary>
    public class WorldLocationData
    {
        public Point Point;
        public LocationData Data;

        public WorldLocationData(JSONNode node)
        {
            Point = Json.Point(node);
            Data = node["tp"] != null ? new LocationData(node) : null;
        }

        public bool IsMyLocation
        {
            get
            {
                return Data != null && Data.User != null && CoreBase.Game != null && CoreBase.Game.User != null
                    && Data.User.Id == CoreBase.Game.User.Id;
            }
        }
    }

    /// <summary>
    /// A saved map point: "x"/"y"/"z", "n" name, "usr" the player found there.
    /// </summary>
    public class BookmarkData
    {
        public Point Point;
        public string Name;
        public UserData User;

        public BookmarkData(JSONNode node)
        {
            Point = Json.Point(node);
            Name = node["n"].Value;
            User = node["usr"] != null ? new UserData(node["usr"]) : null;
        }
    }

    /// <summary>
    /// Another player as the server describes it: "id", "n" name, "ph" photo, "pw" power, "cl"
    /// town level, "vl" VIP level, "loc" town location, "al" alliance, "cph" town phantom. Location
    /// and Alliance are never null (an alliance with Id 0 and empty name means none).
    /// </summary>
    public class UserData
    {
        public int Id;
        public string Name;
        public string Photo;
        public long PowerTotal;
        public int CityLevel;
        public int VipLevel;
        public LocationData Location;
        public AllianceData Alliance;
        public CityPhantomData CityPhantom;

        public UserData(JSONNode node)
        {
            Id = node["id"].AsInt;
            Name = node["n"].Value;
            Photo = node["ph"].Value;
            PowerTotal = (long)node["pw"].AsDouble;
            CityLevel = node["cl"].AsInt;
            VipLevel = node["vl"].AsInt;
            Location = new LocationData(node["loc"]);
            Alliance = new AllianceData(node["al"]);
            CityPhantom = node["cph"] != null ? new CityPhantomData(node["cph"]) : null;
        }
    }

    /// <summary>
    /// An alliance: "id", "tg" tag, "n" name, "gb" crest ("icon;colour;form"), "ld" leader.
    /// </summary>
    public class AllianceData
    {
        public int Id;
        public string Tag;
        public string Name;
        public string Gerb;
        public UserData Leader;

        public AllianceData(JSONNode node)
        {
            Id = node["id"].AsInt;
            Tag = node["tg"].Value;
            Name = node["n"].Value;
            Gerb = node["gb"].Value;
            Leader = node["ld"] != null ? new UserData(node["ld"]) : null;
        }
    }

    /// <summary>
    /// A member of the player's alliance: "usr", "r" AllianceMemberRoleType.
    /// </summary>
    public class AllianceMemberData
    {
        public UserData User;
        public AllianceMemberRoleType Role;

        public AllianceMemberData(JSONNode node)
        {
            User = new UserData(node["usr"]);
            Role = Json.ToEnum<AllianceMemberRoleType>(node["r"]);
        }
    }

    public class AllianceMembersData
    {
        public readonly List<AllianceMemberData> List = new List<AllianceMemberData>();
    }

    /// <summary>
    /// An assault (joint attack) the alliance prepares: "id".
    /// </summary>
    public class AssaultData
    {
        public string Id;

        public AssaultData(JSONNode node)
        {
            Id = node["id"].Value;
        }
    }
}
