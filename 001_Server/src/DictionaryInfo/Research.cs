/*
 * Builds a Research from one row of the export's research array, keying each ResearchLevel by its
 * row's level through JsonRead.Levels. Each level reads its bonus, experience, power and Obtains
 * cost.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace DictionaryInfo
{
    public class Research
    {
        internal Research(JSONNode node)
        {
            Type = Data.Json.ToEnum<ResearchType>(node["type"]);
            Name = node["name"].Value;
            Class = Data.Json.ToEnum<ResearchClass>(node["class"]);
            // A repeated level keeps its last row, and levels may have gaps.
            Levels = JsonRead.Levels(node["levels"], l => new ResearchLevel(l));
        }

        public ResearchType Type { get; private set; }

        public string Name { get; private set; }

        public ResearchClass Class { get; private set; }

        public Dictionary<int, ResearchLevel> Levels { get; private set; }

        public int MaxLevel
        {
            // Recomputed on each read as the highest level key, or 0 when the research has no
            // levels; levels 1 to 10 give 10.
            get { return JsonRead.MaxKey(Levels); }
        }
    }

    /// <summary>
    /// One research level: its bonus (Value, -1 where the bonus is not a number), the experience
    /// and power it gives, and its cost.
    /// </summary>
    public class ResearchLevel
    {
        internal ResearchLevel(JSONNode node)
        {
            Value = node["value"].AsFloat;
            Xp = node["xp"].AsInt;
            Power = node["power"].AsInt;
            Obtains = new Obtains(node["obtains"]);
        }

        public float Value { get; private set; }

        public int Xp { get; private set; }

        public int Power { get; private set; }

        public Obtains Obtains { get; private set; }
    }
}
