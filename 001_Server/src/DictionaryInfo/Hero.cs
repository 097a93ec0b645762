/*
 * Builds hero skills, their levels, hero skins and hero set slots from rows of the export. A
 * HeroSkill keys its levels by each row's level through JsonRead.Levels and uses HeroLevel for
 * them. Dictionary.Parse uses the same class for the hero's own levels, so one type carries Xp,
 * Value and Obtains, and each use reads only the fields it needs.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace DictionaryInfo
{
    public class HeroSkill
    {
        internal HeroSkill(JSONNode node)
        {
            Id = node["id"].AsInt;
            Type = Data.Json.ToEnum<HeroSkillsType>(node["type"]);
            Category = Data.Json.ToEnum<HeroSkillCategory>(node["category"]);
            Icon = node["icon"].Value;
            // A repeated level keeps its last row.
            Levels = JsonRead.Levels(node["levels"], l => new HeroLevel(l));
        }

        public int Id { get; private set; }

        public HeroSkillsType Type { get; private set; }

        public HeroSkillCategory Category { get; private set; }

        public string Icon { get; private set; }

        public Dictionary<int, HeroLevel> Levels { get; private set; }

        public int MaxLevel
        {
            // 0 when the skill has no levels; otherwise the highest level key, gaps included.
            get { return JsonRead.MaxKey(Levels); }
        }
    }

    /// <summary>
    /// A level of the hero (Xp: experience needed to reach it) or of a hero skill (Value: the
    /// skill's bonus, Obtains: what learning it takes).
    /// </summary>
    public class HeroLevel
    {
        internal HeroLevel(JSONNode node)
        {
            Xp = node["xp"].AsInt;
            Value = node["value"].AsFloat;
            Obtains = new Obtains(node["obtains"]);
        }

        public int Xp { get; private set; }

        public float Value { get; private set; }

        public Obtains Obtains { get; private set; }
    }

    public class HeroSkin
    {
        internal HeroSkin(JSONNode node)
        {
            Id = node["id"].AsInt;
            Icon = node["icon"].Value;
            Model = node["model"].Value;
        }

        public int Id { get; private set; }

        public string Icon { get; private set; }

        public string Model { get; private set; }
    }

    /// <summary>
    /// A hero set slot, unlocked with RequeredPoints set points.
    /// </summary>
    public class HeroSet
    {
        internal HeroSet(JSONNode node)
        {
            // Read from the row's id; Dictionary.Parse keys HeroSets by this value.
            SetId = node["id"].AsInt;
            RequeredPoints = node["points"].AsInt;
        }

        public int SetId { get; private set; }

        public int RequeredPoints { get; private set; }
    }
}
