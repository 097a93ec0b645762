using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// The hero's six gear slots as the server numbers them (ArmorData.SlotId; both accessory slots
/// take ProtectionType.Accessories), and the bonus arithmetic the hero screens share.
/// </summary>
public static class HeroHelper
{
    public const int HeadSlot = 1;
    public const int ArmorSlot = 2;
    public const int BootsSlot = 3;
    public const int WeaponSlot = 4;
    public const int AccessoriesLeftSlot = 5;
    public const int AccessoriesRightSlot = 6;

    /// <summary>
    /// The gear the hero wears in the slot, or null.
    /// </summary>
    public static Data.ArmorData GetWornArmor(Data.HeroData hero, int slotId)
    {
        return hero != null ? hero.Armors.List.Find(armor => armor.SlotId == slotId) : null;
    }

    /// <summary>
    /// The key an armour bonus is summed under: its hero skill type when some dictionary skill has
    /// that type, otherwise the character type itself.
    /// </summary>
    public static Enum GetBonusKey(CharacterType type)
    {
        HeroSkillsType skillsType = DataHelper.ConvertCharacterTypeToHeroSkillsType(type);
        return CoreBase.Game.Dictionary.HeroSkillsCategories.ContainsKey(skillsType) ? (Enum)skillsType : type;
    }

    /// <summary>
    /// The bonuses of the skill levels and the worn armour, summed per key (see GetBonusKey); each
    /// armour bonus is rounded to one decimal first. Either argument may be null.
    /// </summary>
    public static Dictionary<Enum, double> GetBonuses(Dictionary<int, int> skills, IEnumerable<Data.ArmorData> armors)
    {
        Dictionary<Enum, double> bonuses = new Dictionary<Enum, double>();
        if (skills != null)
        {
            foreach (KeyValuePair<int, int> skill in skills)
            {
                DictionaryInfo.HeroSkill info;
                DictionaryInfo.HeroLevel level;
                if (skill.Value > 0 && CoreBase.Game.Dictionary.HeroSkills.TryGetValue(skill.Key, out info) &&
                    info.Levels.TryGetValue(skill.Value, out level))
                {
                    Add(bonuses, info.Type, level.Value);
                }
            }
        }
        if (armors != null)
        {
            foreach (Data.ArmorData armor in armors)
            {
                foreach (KeyValuePair<CharacterType, float> bonus in DataHelper.GetArmorBonuses(armor))
                {
                    Add(bonuses, GetBonusKey(bonus.Key), Math.Round(bonus.Value, 1));
                }
            }
        }
        return bonuses;
    }

    /// <summary>
    /// The bonus's localized name (a HeroSkillsType or a CharacterType key).
    /// </summary>
    public static string GetBonusName(Enum key)
    {
        if (key is HeroSkillsType)
        {
            return LanguageHelper.GetHeroBonusTranslation((HeroSkillsType)key);
        }
        return Language.Forge_Dialog.BonusesOfMaterialsForCraft[Convert.ToInt32(key)];
    }

    /// <summary>
    /// The category the bonus is listed under: its skill's category, else 0.
    /// </summary>
    public static int GetBonusCategory(Enum key)
    {
        int category;
        if (key is HeroSkillsType && CoreBase.Game.Dictionary.HeroSkillsCategories.TryGetValue((HeroSkillsType)key, out category))
        {
            return category;
        }
        return key is CharacterType ? DataHelper.GetHeroSkillCategoryByCharacterType((CharacterType)key) : 0;
    }

    /// <summary>
    /// Spell power bonuses count points; all other bonuses are percentages.
    /// </summary>
    public static bool IsPointsBonus(Enum key)
    {
        return Equals(key, HeroSkillsType.SpellPowerPoints) || Equals(key, HeroSkillsType.SpellPowerRegainPoints) ||
            Equals(key, CharacterType.MaxHeroSpellPower) || Equals(key, CharacterType.RestoreSpellPower);
    }

    /// <summary>
    /// Sends the action paid with an owned item of the type (send(false)) or else with gold
    /// (send(true)); without enough gold it offers the bank instead.
    /// </summary>
    public static void UseItemOrGold(ItemType type, Action<bool> send)
    {
        Data.ItemData owned = DataHelper.GetUserItem(type);
        if (owned != null && owned.Count > 0)
        {
            send(false);
            return;
        }
        DictionaryInfo.Item info = DataHelper.GetItemInfo(type);
        if (info != null && CoreBase.Game.User.Money < info.RealMoney)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention, Language.Message.ImpossibleToPerformActionNotEnoughGoldGoToBankToBuyGold,
                () =>
                {
                    PanelManager.Back();
                    PanelManager.OpenBank();
                },
                Language.Common.Yes, PanelManager.Back, Language.Common.Noo, false);
            return;
        }
        send(true);
    }

    private static void Add(Dictionary<Enum, double> bonuses, Enum key, double value)
    {
        double sum;
        bonuses.TryGetValue(key, out sum);
        bonuses[key] = sum + value;
    }
}
