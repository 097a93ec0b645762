// The static game tables (buildings, units, research, items, hero, VIP, world...), read once from
// the dictionary export by Parse.
//
// Format of the export (UTF-8 JSON, one object). Enum values are their numbers in the server API
// enums (Braredex.Vikings.Server.API.Dictionary) or in BuildingType / BuildingBonusType /
// RequirementType here; a missing key reads as 0, "" or an empty list.
//   version                 int, sent with the game login
//   constants               { "<CommonConstants>": number }
//   settings                { maxBuildingLevel, maxResourceLocationLevel, promoAwardIllustration }
//   buildings    [ { id, type, cityType, singleton, storeIcon, levels: [ { level, icon, bonuses: { "<BuildingBonusType>": n }, obtains } ] } ]
//   units        [ { id, type, tier, class, name, icon, capacity, upkeep (food/s), obtains, lazaret (obtains) } ]
//   research     [ { type, name, class, levels: [ { level, value, xp, power, obtains } ] } ]
//   items        [ { id, type, value, group, access, useShop, realMoney, sortId, loyaltyPoints, valourPoints, icon, name, maxClass, chest: [ present ] } ]
//   armors       [ { id, protection, category, icon, boosts: [ { type (CharacterType), class, value } ] } ]
//   jewels       [ { id, name, icons: { "<class>": icon }, boosts: { "<class>": [ { type (CharacterType), value } ] } } ]
//   jewelAmounts [ { class, stones } ]          protectionIcons { "<ProtectionType>": icon }
//   materials    [ { id, icon } ]
//   heroSkills   [ { id, type, category, icon, levels: [ { level, value, obtains } ] } ]
//   heroLevels   [ { level, xp } ]               heroSkins [ { id, icon, model } ]    heroSets [ { id, points } ]
//   vipLevels    [ { id, points, boosts: { "<BoostType>": n } } ]
//   dignities    [ { id, image, boosts: { "<BoostType>": n } } ]
//   boostTypes   [ { type, category, icon } ]
//   citySkins    [ { id, model, preview, categoryIcon, boosts: { "<BoostType>": n } } ]
//   wonders      [ { id, emailIconSmall, mapIcon } ]
//   locations    [ { type, emptyIcon, levels: { "<level>": icon } } ]
//   allianceCrestsIcons [ { id, asset } ]      allianceCrestsColors [ { id, forms: [ { id, asset } ] } ]
//   quests       [ { id, category } ]
// obtains = { virtual: condition, real: condition }, paid with resources/items over time or with gold;
// condition = { time (s), prices: [ price ], requirements: [ requirement ] };
// price = { type (PriceType), value, item | resource | material + class };
// requirement = { type (RequirementType), level, building + cityType | research | skill };
// present = a server present { tp (PresentType), v, id, cl }.
using System.Collections.Generic;
using System.Text;
using Braredex.Vikings.Server.API.Dictionary;
using SimpleJson;

namespace DictionaryInfo
{
    public class Dictionary
    {
        private readonly Dictionary<CommonConstants, float> _constants = new Dictionary<CommonConstants, float>();

        public int Version { get; private set; }

        public ClientSettings ClientSettings { get; private set; } = new ClientSettings(new JSONClass());

        public Dictionary<int, Building> Buildings { get; } = new Dictionary<int, Building>();

        public Dictionary<UnitId, Unit> Units { get; } = new Dictionary<UnitId, Unit>();

        public Dictionary<ResearchType, Research> Research { get; } = new Dictionary<ResearchType, Research>();

        public Dictionary<int, Item> Items { get; } = new Dictionary<int, Item>();

        public Dictionary<int, Armor> Armors { get; } = new Dictionary<int, Armor>();

        public Dictionary<int, Jewel> Jewels { get; } = new Dictionary<int, Jewel>();

        public Dictionary<MaterialClassType, JewelAmount> JewelAmounts { get; } = new Dictionary<MaterialClassType, JewelAmount>();

        public Dictionary<ProtectionType, string> ProtectionsIcons { get; private set; } = new Dictionary<ProtectionType, string>();

        public Dictionary<int, Material> Materials { get; } = new Dictionary<int, Material>();

        public Dictionary<int, HeroSkill> HeroSkills { get; } = new Dictionary<int, HeroSkill>();

        /// <summary>
        /// Each skill type's category as a number, taken from HeroSkills.
        /// </summary>
        public Dictionary<HeroSkillsType, int> HeroSkillsCategories { get; } = new Dictionary<HeroSkillsType, int>();

        public Dictionary<int, HeroLevel> HeroLevels { get; } = new Dictionary<int, HeroLevel>();

        public Dictionary<int, HeroSkin> HeroSkins { get; } = new Dictionary<int, HeroSkin>();

        /// <summary>
        /// In slot order.
        /// </summary>
        public Dictionary<int, HeroSet> HeroSets { get; } = new Dictionary<int, HeroSet>();

        /// <summary>
        /// In level order.
        /// </summary>
        public Dictionary<int, VipLevel> VipLevels { get; } = new Dictionary<int, VipLevel>();

        public Dictionary<DignityId, Dignity> Dignities { get; } = new Dictionary<DignityId, Dignity>();

        public Dictionary<BoostType, BoostTypeInfo> BoostTypes { get; } = new Dictionary<BoostType, BoostTypeInfo>();

        /// <summary>
        /// Each boost type's category, taken from BoostTypes.
        /// </summary>
        public Dictionary<BoostType, BoostCategory> BoostCategories { get; } = new Dictionary<BoostType, BoostCategory>();

        public Dictionary<int, CityBoostSkin> CitySkins { get; } = new Dictionary<int, CityBoostSkin>();

        public Dictionary<int, Wonder> Wonders { get; } = new Dictionary<int, Wonder>();

        public Dictionary<LocationType, Location> Location { get; } = new Dictionary<LocationType, Location>();

        public Dictionary<int, CrestAsset> AllianceCrestsIcons { get; } = new Dictionary<int, CrestAsset>();

        public Dictionary<int, CrestColor> AllianceCrestsColors { get; } = new Dictionary<int, CrestColor>();

        /// <summary>
        /// In the order the quest list recommends them.
        /// </summary>
        public Dictionary<int, QuestBase> Quests { get; } = new Dictionary<int, QuestBase>();

        /// <summary>
        /// A setting of the game; 0 when the export does not have it.
        /// </summary>
        public float GetConstant(CommonConstants constant)
        {
            float value;
            return _constants.TryGetValue(constant, out value) ? value : 0f;
        }

        /// <summary>
        /// Fills the tables from the export (see the format above). Runs on a worker thread before
        /// anything reads the tables.
        /// </summary>
        public void Parse(byte[] json)
        {
            JSONNode root = JSON.Parse(Encoding.UTF8.GetString(json).TrimStart('\uFEFF'));
            Version = root["version"].AsInt;
            foreach (string key in root["constants"].Keys)
            {
                _constants[(CommonConstants)int.Parse(key)] = root["constants"][key].AsFloat;
            }
            ClientSettings = new ClientSettings(root["settings"]);
            JsonRead.Fill(Buildings, root["buildings"], n => new Building(n), b => b.Id);
            JsonRead.Fill(Units, root["units"], n => new Unit(n), u => u.Id);
            JsonRead.Fill(Research, root["research"], n => new DictionaryInfo.Research(n), r => r.Type);
            JsonRead.Fill(Items, root["items"], n => new Item(n), i => i.Id);
            JsonRead.Fill(Armors, root["armors"], n => new Armor(n), a => a.Id);
            JsonRead.Fill(Jewels, root["jewels"], n => new Jewel(n), j => j.Id);
            JsonRead.Fill(JewelAmounts, root["jewelAmounts"], n => new JewelAmount(n), j => j.ClassType);
            ProtectionsIcons = JsonRead.Map<ProtectionType, string>(root["protectionIcons"], n => n.Value);
            JsonRead.Fill(Materials, root["materials"], n => new Material(n), m => m.Id);
            JsonRead.Fill(HeroSkills, root["heroSkills"], n => new HeroSkill(n), s => s.Id);
            foreach (HeroSkill skill in HeroSkills.Values)
            {
                HeroSkillsCategories[skill.Type] = (int)skill.Category;
            }
            foreach (JSONNode level in root["heroLevels"])
            {
                HeroLevels[level["level"].AsInt] = new HeroLevel(level);
            }
            JsonRead.Fill(HeroSkins, root["heroSkins"], n => new HeroSkin(n), s => s.Id);
            JsonRead.Fill(HeroSets, root["heroSets"], n => new HeroSet(n), s => s.SetId);
            JsonRead.Fill(VipLevels, root["vipLevels"], n => new VipLevel(n), v => v.Id);
            JsonRead.Fill(Dignities, root["dignities"], n => new Dignity(n), d => d.Id);
            JsonRead.Fill(BoostTypes, root["boostTypes"], n => new BoostTypeInfo(n), b => b.Type);
            foreach (BoostTypeInfo boost in BoostTypes.Values)
            {
                BoostCategories[boost.Type] = boost.Category;
            }
            JsonRead.Fill(CitySkins, root["citySkins"], n => new CityBoostSkin(n), s => s.Id);
            JsonRead.Fill(Wonders, root["wonders"], n => new Wonder(n), w => w.Id);
            JsonRead.Fill(Location, root["locations"], n => new DictionaryInfo.Location(n), l => l.Type);
            JsonRead.Fill(AllianceCrestsIcons, root["allianceCrestsIcons"], n => new CrestAsset(n), c => c.Id);
            JsonRead.Fill(AllianceCrestsColors, root["allianceCrestsColors"], n => new CrestColor(n), c => c.Id);
            JsonRead.Fill(Quests, root["quests"], n => new QuestBase(n), q => q.Id);
        }
    }
}
