using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace Data
{
    /// <summary>
    /// A town's hero (or another player's, in statistics and reports). Keys: "n" name, "l" level,
    /// "xp", "rxp" xp received in a battle, "sp"/"spm" spell power and its maximum, "fp"/"fpm" free
    /// points (common / monster), "skn" skin, "hs"/"fs" state of the hero and of its phantom,
    /// "fid" phantom id, "sk" [{"id","l"}] skills, "ar" armours, "sets" [{"id","n","sk","ar"}],
    /// "stp" set points.
    /// </summary>
    public class HeroData
    {
        public string Name;
        public int Level;
        public long Xp;
        public long ReceiveXp;
        public int SpellPower;
        public int SpellPowerMax;
        public int FreePoints;
        public int FreePointsMonster;
        public int SkinId;
        public int FantomId;
        public HeroStateType FantomState;
        public float SetsPoints;
        public Dictionary<int, int> Skills = new Dictionary<int, int>();
        public Dictionary<int, HeroSetData> Sets = new Dictionary<int, HeroSetData>();
        public ArmorListData Armors = new ArmorListData(null);

        private HeroStateType _state;

        public event ParameterHandler<HeroStateType> HeroStateChangeEvent;

        public HeroData(JSONNode node)
        {
            Update(node);
        }

        /// <summary>
        /// Applies the fields present in a hero push; absent ones keep their values.
        /// </summary>
        public void Update(JSONNode node)
        {
            if (node["n"] != null) Name = node["n"].Value;
            if (node["l"] != null) Level = node["l"].AsInt;
            if (node["xp"] != null) Xp = (long)node["xp"].AsDouble;
            if (node["rxp"] != null) ReceiveXp = (long)node["rxp"].AsDouble;
            if (node["sp"] != null) SpellPower = node["sp"].AsInt;
            if (node["spm"] != null) SpellPowerMax = node["spm"].AsInt;
            if (node["fp"] != null) FreePoints = node["fp"].AsInt;
            if (node["fpm"] != null) FreePointsMonster = node["fpm"].AsInt;
            if (node["skn"] != null) SkinId = node["skn"].AsInt;
            if (node["fid"] != null) FantomId = node["fid"].AsInt;
            if (node["fs"] != null) FantomState = Json.ToEnum<HeroStateType>(node["fs"]);
            if (node["stp"] != null) SetsPoints = node["stp"].AsFloat;
            if (node["sk"] != null) Skills = Json.Counts<int>(node["sk"], "l");
            if (node["ar"] != null) Armors = new ArmorListData(node["ar"]);
            if (node["sets"] != null) Sets = Json.ToMap(node["sets"], n => new HeroSetData(n), s => s.SetId);
            if (node["hs"] != null) State = Json.ToEnum<HeroStateType>(node["hs"]);
        }

        /// <summary>
        /// Setting a new state raises HeroStateChangeEvent.
        /// </summary>
        public HeroStateType State
        {
            get
            {
                return _state;
            }
            set
            {
                if (_state == value) return;
                _state = value;
                if (HeroStateChangeEvent != null) HeroStateChangeEvent(value);
            }
        }

        /// <summary>
        /// True while the hero is away (marching, fighting...), when its gear cannot change.
        /// </summary>
        public bool HeroBusy()
        {
            return State != HeroStateType.Free;
        }
    }

    /// <summary>
    /// A saved skills-and-armour set of a hero: "id", "n", "sk" [{"id","l"}], "ar" armours.
    /// </summary>
    public class HeroSetData
    {
        public int SetId;
        public string Name;
        public Dictionary<int, int> Skills;
        public List<ArmorData> Armors;

        public HeroSetData(JSONNode node)
        {
            SetId = node["id"].AsInt;
            Name = node["n"].Value;
            Skills = Json.Counts<int>(node["sk"], "l");
            Armors = Json.ToList(node["ar"], n => new ArmorData(n));
        }
    }

    /// <summary>
    /// The armour pieces a hero wears.
    /// </summary>
    public class ArmorListData
    {
        public readonly List<ArmorData> List;

        public ArmorListData(JSONNode array)
        {
            List = Json.ToList(array, n => new ArmorData(n));
        }

        public int Count
        {
            get
            {
                return List.Count;
            }
        }
    }

    /// <summary>
    /// An armour piece: "k" key (the player's own numbering), "id" dictionary armour, "sl" hero slot
    /// it is worn in (0 in the forge), "cl" material class, "jw" [{"sl","id" jewel type,"cl"}].
    /// </summary>
    public class ArmorData
    {
        public int Key;
        public int Id;
        public int SlotId;
        public MaterialClassType ClassType;
        public List<ArmorJewelData> Jewels;

        public ArmorData(JSONNode node)
        {
            Key = node["k"].AsInt;
            Id = node["id"].AsInt;
            SlotId = node["sl"].AsInt;
            ClassType = Json.ToEnum<MaterialClassType>(node["cl"]);
            Jewels = Json.ToList(node["jw"], n => new ArmorJewelData(n));
        }

        /// <summary>
        /// Tells the same piece apart wherever it is listed (forge or hero).
        /// </summary>
        public int UniqueId
        {
            get
            {
                return Key;
            }
        }

        public List<ArmorJewelData> GetJewels()
        {
            return Jewels;
        }
    }

    /// <summary>
    /// A gem set in an armour slot.
    /// </summary>
    public class ArmorJewelData
    {
        public int SlotId;
        public int JewelryType;
        public MaterialClassType ClassType;

        public ArmorJewelData(JSONNode node)
        {
            SlotId = node["sl"].AsInt;
            JewelryType = node["id"].AsInt;
            ClassType = Json.ToEnum<MaterialClassType>(node["cl"]);
        }
    }

    /// <summary>
    /// The player's stock of one gem or material, by class: "id", "cls" [{"id" class,"c"}].
    /// </summary>
    public class MaterialData
    {
        public int Id;
        public Dictionary<MaterialClassType, int> Classes;

        public MaterialData(JSONNode node)
        {
            Id = node["id"].AsInt;
            Classes = Json.Counts<MaterialClassType>(node["cls"]);
        }
    }

    public class JewelData : MaterialData
    {
        public JewelData(JSONNode node) : base(node)
        {
        }
    }

    /// <summary>
    /// One bonus a gem of some class gives (dictionary data; DataHelper reads it through Data).
    /// </summary>
    public class JewelBoost
    {
        public CharacterType Type;
        public float Value;

        public JewelBoost(CharacterType type, float value)
        {
            Type = type;
            Value = value;
        }
    }
}
