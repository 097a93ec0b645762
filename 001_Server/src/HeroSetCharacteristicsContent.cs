/*
 * Builds a scrolling table that compares, for each hero bonus, the total a saved hero set would
 * give with the total the hero has now. Both totals are summed into _skills, keyed by
 * HeroSkillsType or CharacterType, from skill levels and armor bonuses. The saved side reads the
 * "cityId" and "setId" panel data, and the current side reads the panel's city. InitializeControls
 * then turns each named entry into a row, sorts the rows by text, groups them by category and lays
 * them out under a header row, with virtual spacing hooks around them.
 */
using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;

public partial class HeroSetCharacteristicsContent : VerticalDynamicContent
{
    /// <summary>
    /// Running totals for each bonus key. InitSkills must fill this first, because the skill loops
    /// index it directly and a missing key throws KeyNotFoundException.
    /// </summary>
    private Dictionary<Enum, BonusesData> _skills;
    /// <summary>
    /// Pairs of key and row, kept as pairs so the rows can be sorted and then grouped by key.
    /// </summary>
    private List<KeyValuePair<Enum, HeroSetCharacteristicsItem>> _controlls;
	
    public HeroSetCharacteristicsContent() : base(DynamicPanelsConstants.EmptyControlWithBackgroundPrefab, 768) {}

	protected override void CreateControls()
	{
		base.CreateControls();

		IsFlexibleHeight = IsFlexibleWidth = true;

		InitSkills();
		InitSkillsFromSave();
		InitCurrentsSkills();
		InitializeControls();
	}

	protected virtual void AddTopSpacing()
	{
		AddChild(new SpacingControl(0, 14));
	}

	protected virtual void AddBottomSpacing()
	{
		AddChild(new SpacingControl(0, 10));
	}

	/// <summary>
	/// Called after every row is added, with that row's category header; empty here.
	/// </summary>
	protected virtual void CategoryItemResize(HeroSetCharacteristicsCategoryItem categoryItem) { }	

	protected virtual void CategoryBottomSpacing(Scroll scroll, HeroSetCharacteristicsCategoryItem categoryItem) { }

	protected virtual void AddSmallScrollSpacing(Scroll scroll)
	{
		scroll.AddChild(new SpacingControl(0, 3));
	}

	protected virtual void AddBigScrollSpacing(Scroll scroll)
	{
		scroll.AddChild(new SpacingControl(0, 5));
	}

	private void InitSkillsFromSave()
	{
		var cityId = Data.Get<int>("cityId");
		var setId = Data.Get<int>("setId");
		var data = CoreBase.Game.User.GetCity(cityId).Hero;
		var skills = data.Sets[setId].Skills;
		
		foreach (var skill in skills)
		{
			DictionaryInfo.HeroSkill skillItem;
			if (CoreBase.Game.Dictionary.HeroSkills.TryGetValue(skill.Key, out skillItem))
			{
				// The saved level number selects the value from Levels. BonusesData is a struct,
				// so the entry is copied out, changed and written back; changing only the copy
				// would leave the dictionary as it was.
				var item = _skills[skillItem.Type];
				item.ValueFromSave += skillItem.Levels[skill.Value].Value;
				_skills[skillItem.Type] = item;
			}
		}

		var armors = data.Sets[setId].Armors;

		for (var i = 0; i < armors.Count; i++)
		{
			var armor = armors[i];
			foreach (var bonus in DataHelper.GetArmorBonuses(armor))
			{
				// An armor bonus goes to the HeroSkillsType it converts to if that key exists,
				// otherwise to its raw CharacterType key, otherwise it is dropped. Each value is
				// rounded to one decimal, so 2.46 adds 2.5.
				var heroSkillsType = DataHelper.ConvertCharacterTypeToHeroSkillsType(bonus.Key);
                if (_skills.ContainsKey(heroSkillsType))
                {
                    var item = _skills[heroSkillsType];
                    item.ValueFromSave += Math.Round(bonus.Value, 1);
                    _skills[heroSkillsType] = item;
                }
                else if (_skills.ContainsKey(bonus.Key))
                {
                    var item = _skills[bonus.Key];
                    item.ValueFromSave += Math.Round(bonus.Value, 1);
                    _skills[bonus.Key] = item;
                }
            }
		}
	}	

	private void InitCurrentsSkills()
	{
		// Current totals come from the city reached through Data.CityId and Data.City, using the
		// hero's present skills and armor list rather than a saved set.
		var data = CoreBase.Game.User.GetCity(Data.CityId).Hero;
		
		foreach (var skill in data.Skills)
		{
			DictionaryInfo.HeroSkill skillItem;
			if (CoreBase.Game.Dictionary.HeroSkills.TryGetValue(skill.Key, out skillItem))
			{
				var item = _skills[skillItem.Type];
				item.CurrentValue += skillItem.Levels[skill.Value].Value;
				_skills[skillItem.Type] = item;
			}
		}

		foreach (var armor in Data.City.Hero.Armors.List)
		{
			foreach (var bonus in DataHelper.GetArmorBonuses(armor))
			{
				var heroSkillsType = DataHelper.ConvertCharacterTypeToHeroSkillsType(bonus.Key);
                if (_skills.ContainsKey(heroSkillsType))
                {
                    var item = _skills[heroSkillsType];
                    item.CurrentValue += Math.Round(bonus.Value, 1);
                    _skills[heroSkillsType] = item;
                }
                else if (_skills.ContainsKey(bonus.Key))
                {
                    var item = _skills[bonus.Key];
                    item.CurrentValue += Math.Round(bonus.Value, 1);
                    _skills[bonus.Key] = item;
                }
            }
		}
	}
	
    private void InitializeControls()
    {
        _controlls = new List<KeyValuePair<Enum, HeroSetCharacteristicsItem>>();
		
        foreach (var skillPair in _skills)
        {
			string skillName;
            // Unboxing with as gives a value only for a boxed HeroSkillsType; every other key is
            // cast to CharacterType so its forge translation can be looked up.
            var heroSkillsType = skillPair.Key as HeroSkillsType?;

            if (heroSkillsType != null)
            {
                skillName = LanguageHelper.GetHeroBonusTranslation(heroSkillsType.Value);
            }
            else
            {
                var characterType = (CharacterType)skillPair.Key;
                skillName = Language.Forge_Dialog.BonusesOfMaterialsForCraft[(int)characterType];
            }

            // Keys that have no translation get no row at all.
            if (string.IsNullOrEmpty(skillName))
			{
                continue;
			}

            _controlls.Add(new KeyValuePair<Enum, HeroSetCharacteristicsItem>(skillPair.Key, new HeroSetCharacteristicsItem(skillPair.Key, skillPair.Value.ValueFromSave, skillPair.Value.CurrentValue)));
        }

		// Sorts ordinally by row text, with null treated as empty. Rows enter their groups in this
		// order, so each category lists its rows by code point order.
		_controlls.Sort(
			delegate(KeyValuePair<Enum, HeroSetCharacteristicsItem> item1, KeyValuePair<Enum, HeroSetCharacteristicsItem> item2)
			{
				return string.Compare(string.IsNullOrEmpty(item1.Value.Text) ? string.Empty : item1.Value.Text, string.IsNullOrEmpty(item2.Value.Text) ? string.Empty : item2.Value.Text, StringComparison.Ordinal);
			});

        var keyValuePairs = new Dictionary<int, List<HeroSetCharacteristicsItem>>();
        foreach (var control in _controlls)
        {
            var category = 0;

            if (control.Key is HeroSkillsType)
            {
                // A HeroSkillsType with no listed category falls back to 2 for
                // BlockingWithWeaponDamage and 0 for the rest; keys of neither enum also stay in
                // 0.
                if (!CoreBase.Game.Dictionary.HeroSkillsCategories.TryGetValue((HeroSkillsType)control.Key, out category))
                {
                    category = (HeroSkillsType)control.Key == HeroSkillsType.BlockingWithWeaponDamage ? 2 : 0;
                }
            }
            else if (control.Key is CharacterType)
            {
                category = DataHelper.GetHeroSkillCategoryByCharacterType((CharacterType)control.Key);
            }

            List<HeroSetCharacteristicsItem> items;
            if (!keyValuePairs.TryGetValue(category, out items))
            {
                items = new List<HeroSetCharacteristicsItem>();
                keyValuePairs.Add(category, items);
            }
            items.Add(control.Value);
        }

        var orderedKeyValue = new List<KeyValuePair<int, List<HeroSetCharacteristicsItem>>>(keyValuePairs);
        // Groups are shown in ascending category number, so keys 2, 0 and 1 display as 0, 1 and 2.
        orderedKeyValue.Sort(
            delegate(KeyValuePair<int, List<HeroSetCharacteristicsItem>> pair1, KeyValuePair<int, List<HeroSetCharacteristicsItem>> pair2)
            {
                return pair1.Key.CompareTo(pair2.Key);
            });
        
		var scroll = new Scroll();

        AddTopSpacing();
        AddChild(scroll);
        AddBigScrollSpacing(scroll);

		scroll.AddChild<HeroSetCharacteristicsTabs>();
		AddSmallScrollSpacing(scroll);

        foreach (var category in orderedKeyValue)
        {
			var itemCategory = new HeroSetCharacteristicsCategoryItem(string.Format(LanguageHelper.GetLocalizedHeroSkillCategory(category.Key)));

			scroll.AddChild(itemCategory); 
			AddSmallScrollSpacing(scroll);
			
            foreach (var controll in category.Value)
            {
                scroll.AddChild(controll);
				AddSmallScrollSpacing(scroll);
				// The header is handed to the resize hook after each row placed under it.
				CategoryItemResize(itemCategory); 
            }
			
			CategoryBottomSpacing(scroll, itemCategory); 
        }

        AddBottomSpacing();
    }
	
	/// <summary>
	/// The two totals for one bonus: ValueFromSave for the saved set and CurrentValue for the hero
	/// as it is now.
	/// </summary>
	struct BonusesData
	{
		public double ValueFromSave;
		public double CurrentValue;
	}
}
