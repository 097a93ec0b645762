using System;
using System.Collections.Generic;

/// <summary>
/// The other half of HeroSetCharacteristicsContent: the keys its sums may meet.
/// </summary>
public partial class HeroSetCharacteristicsContent
{
    /// <summary>
    /// Seeds _skills with a zero entry for the type of every dictionary hero skill and for every
    /// bonus key (HeroHelper.GetBonusKey) of the saved set's and the current armour.
    /// </summary>
    private void InitSkills()
    {
        _skills = new Dictionary<Enum, BonusesData>();
        foreach (DictionaryInfo.HeroSkill skill in CoreBase.Game.Dictionary.HeroSkills.Values)
        {
            _skills[skill.Type] = new BonusesData();
        }
        HeroSetData set;
        List<Data.ArmorData> armors = new List<Data.ArmorData>(Data.City.Hero.Armors.List);
        if (CoreBase.Game.User.GetCity(Data.Get<int>("cityId")).Hero.Sets.TryGetValue(Data.Get<int>("setId"), out set))
        {
            armors.AddRange(set.Armors);
        }
        foreach (Data.ArmorData armor in armors)
        {
            foreach (Braredex.Vikings.Server.API.Dictionary.CharacterType type in DataHelper.GetArmorBonuses(armor).Keys)
            {
                _skills[HeroHelper.GetBonusKey(type)] = new BonusesData();
            }
        }
    }
}
