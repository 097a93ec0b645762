using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace Data
{
    /// <summary>
    /// One of the player's towns: place, hero, buildings and their queues, resources, units and
    /// marches. The managers fill the collections from the server's pushes.
    /// </summary>
    public class CityData
    {
        public int Id;
        public CityType Type = CityType.City;
        public Point Point = new Point();
        public HeroData Hero;
        /// <summary>
        /// Where the town stands while it is moved into another kingdom; null at home.
        /// </summary>
        public CityPhantomData CityPhantom;
        public CityBoostSkinData BoostSkin;

        public readonly Dictionary<string, BuildingData> Buildings = new Dictionary<string, BuildingData>();
        public readonly Dictionary<string, BuildingData> BuildingsQueue = new Dictionary<string, BuildingData>();
        public readonly Dictionary<string, BuildingData> DestroyQueue = new Dictionary<string, BuildingData>();
        public readonly Dictionary<ResourceType, CityResourceData> Resources = new Dictionary<ResourceType, CityResourceData>();
        public readonly Dictionary<UnitId, UnitData> Units = new Dictionary<UnitId, UnitData>();
        public readonly Dictionary<string, UnitData> UnitsQueue = new Dictionary<string, UnitData>();
        public readonly Dictionary<string, MarchData> March = new Dictionary<string, MarchData>();
        public readonly Dictionary<string, ForeignMarchData> ForeignMarch = new Dictionary<string, ForeignMarchData>();
        /// <summary>
        /// Other players' troops standing in this town.
        /// </summary>
        public readonly Dictionary<string, ReinforceData> ReinforceMarch = new Dictionary<string, ReinforceData>();
        /// <summary>
        /// This town's troops standing in other towns or assaults.
        /// </summary>
        public readonly Dictionary<string, ReinforceData> DefenceMarch = new Dictionary<string, ReinforceData>();

        public CityData(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Reads "id", "tp" (CityType), "x"/"y"/"z" (z = kingdom), "ph" (phantom point) and the
        /// optional "hr" (hero), "cs" (skin), "bl" (buildings), "rs" (resources), "un" (units).
        /// </summary>
        public CityData(JSONNode node) : this(node["id"].AsInt)
        {
            Update(node);
        }

        /// <summary>
        /// Applies the fields present in a city push; absent ones keep their values.
        /// </summary>
        public void Update(JSONNode node)
        {
            if (node["tp"] != null) Type = Json.ToEnum<CityType>(node["tp"]);
            if (node["x"] != null) Point = Json.Point(node);
            if (node["ph"] != null) CityPhantom = node["ph"]["x"] != null ? new CityPhantomData(node["ph"]) : null;
            if (node["hr"] != null)
            {
                // The hero object is kept, so screens listening to its state stay subscribed.
                if (Hero == null) Hero = new HeroData(node["hr"]);
                else Hero.Update(node["hr"]);
            }
            if (node["cs"] != null) BoostSkin = node["cs"]["id"].AsInt != 0 ? new CityBoostSkinData(node["cs"]) : null;
            foreach (JSONNode b in node["bl"])
            {
                var building = new BuildingData(b, Id);
                Buildings[building.Key] = building;
            }
            foreach (JSONNode r in node["rs"])
            {
                var resource = new CityResourceData(r);
                Resources[resource.Type] = resource;
            }
            foreach (JSONNode u in node["un"])
            {
                var unit = new UnitData(u, Id);
                Units[unit.Id] = unit;
            }
        }

        public int KingdomId
        {
            get
            {
                return Point.Z;
            }
        }

        public BuildingData Castle
        {
            get
            {
                foreach (var b in Buildings.Values)
                {
                    if (b.Building != null && b.Building.Type == DictionaryInfo.BuildingType.Castle)
                    {
                        return b;
                    }
                }
                return null;
            }
        }
    }

    public class CityPhantomData
    {
        public int Id;
        public Point Point;

        public CityPhantomData(JSONNode node)
        {
            Id = node["id"].AsInt;
            Point = Json.Point(node);
        }
    }

    /// <summary>
    /// The skin active on a town, with its time ("id", "st", "et").
    /// </summary>
    public class CityBoostSkinData : BaseData
    {
        public int SkinId;

        public CityBoostSkinData(JSONNode node) : base(node)
        {
            SkinId = node["id"].AsInt;
        }

        public DictionaryInfo.CityBoostSkin Skin
        {
            get
            {
                DictionaryInfo.CityBoostSkin skin;
                return CoreBase.Game.Dictionary.CitySkins.TryGetValue(SkinId, out skin) ? skin : null;
            }
        }
    }

    /// <summary>
    /// One resource of a town: "id" (ResourceType), "v" stock at "t" (server s; the arrival when
    /// absent), "gh" net gain per hour, "ugh" upkeep of the units per hour, "cp" storage capacity.
    /// The stock goes on growing (or shrinking) with the gain, up to the capacity (down to 0).
    /// </summary>
    public class CityResourceData
    {
        public ResourceType Type;
        public double BaseValue;
        public double BaseSeconds;
        public int GainHour;
        public int UnitsGainHour;
        public long Capacity;

        public CityResourceData(JSONNode node)
        {
            Type = Json.ToEnum<ResourceType>(node["id"]);
            BaseValue = node["v"].AsDouble;
            BaseSeconds = node["t"] != null ? node["t"].AsDouble : BaseData.Now;
            GainHour = node["gh"].AsInt;
            UnitsGainHour = node["ugh"].AsInt;
            Capacity = (long)node["cp"].AsDouble;
        }

        /// <summary>
        /// Net gain per second.
        /// </summary>
        public float Gain
        {
            get
            {
                return GainHour / 3600f;
            }
        }

        public double Value
        {
            get
            {
                double value = BaseValue + Gain * System.Math.Max(0d, BaseData.Now - BaseSeconds);
                if (Gain > 0 && Capacity > 0)
                {
                    value = System.Math.Min(value, System.Math.Max(BaseValue, Capacity));
                }
                return System.Math.Max(0d, value);
            }
        }
    }

    /// <summary>
    /// A building in a town, or one in the build or demolition queue: "k" key, "id" dictionary
    /// building id, "l" level, "p" placement, plus "st"/"et" while queued.
    /// </summary>
    public class BuildingData : BaseData
    {
        public string Key;
        public int Id;
        public int Level;
        public int PlacementId;
        public int CityId;

        public BuildingData(JSONNode node, int cityId) : base(node)
        {
            Key = node["k"].Value;
            Id = node["id"].AsInt;
            Level = node["l"].AsInt;
            PlacementId = node["p"].AsInt;
            CityId = cityId;
        }

        public DictionaryInfo.Building Building
        {
            get
            {
                DictionaryInfo.Building b;
                return CoreBase.Game.Dictionary.Buildings.TryGetValue(Id, out b) ? b : null;
            }
        }

        public DictionaryInfo.BuildingLevel CurrentLevelBuilding
        {
            get
            {
                DictionaryInfo.BuildingLevel l;
                var b = Building;
                return b != null && b.Levels.TryGetValue(Level, out l) ? l : null;
            }
        }
    }

    /// <summary>
    /// Units of one kind: in a town ("id", "c"), in a training queue (plus "k", "st", "et"), or in
    /// a march or battle ("c" sent, "ls" lost).
    /// </summary>
    public class UnitData : BaseData
    {
        public string Key;
        public UnitId Id;
        public int Count;
        public int Lost;
        public int CityId;

        public UnitData()
        {
        }

        public UnitData(JSONNode node, int cityId = 0) : base(node)
        {
            Key = node["k"].Value;
            Id = Json.ToEnum<UnitId>(node["id"]);
            Count = node["c"].AsInt;
            Lost = node["ls"].AsInt;
            CityId = cityId;
        }

        /// <summary>
        /// The units that set out.
        /// </summary>
        public int Total
        {
            get
            {
                return Count;
            }
        }

        public int Survived
        {
            get
            {
                return Count - Lost;
            }
        }

        public DictionaryInfo.Unit Unit
        {
            get
            {
                DictionaryInfo.Unit u;
                return CoreBase.Game.Dictionary.Units.TryGetValue(Id, out u) ? u : null;
            }
        }
    }

    /// <summary>
    /// A list of units, as marches, parties and reinforcements carry it.
    /// </summary>
    public class UnitListData
    {
        public readonly List<UnitData> List;

        public UnitListData(JSONNode array)
        {
            List = Json.ToList(array, n => new UnitData(n));
        }

        public int Count
        {
            get
            {
                return List.Count;
            }
        }

        public int Survived
        {
            get
            {
                int c = 0;
                foreach (var u in List) c += u.Survived;
                return c;
            }
        }
    }
}
