/*
 * Provides the localized strings for the hero dialog: tab titles, equipment slot labels, naming
 * prompts, energy and level messages. Each getter reads one fixed key from Language.listId and
 * casts it to string on every access, so there is no cache to refresh after the table changes. The
 * class has no fields and no call order matters. An entry that is not a string makes the cast
 * throw when that property is read.
 */
using UnityEngine;

public class XPalaceWarrior_Dialog
{
	public string Connected_Win_Name_ChangeName
	{
		get
		{
			return (string)Language.listId["id3331"];
		}
	}

	/// <summary>
	/// Each equipment slot label (Slot_Helmet, Slot_Weapon, Slot_Armor, Slot_Boots,
	/// Slot_Decoration1, Slot_Decoration2) reads its own key.
	/// </summary>
	public string Slot_Boots
	{
		get
		{
			return (string)Language.listId["id2591"];
		}
	}

	public string HeroNameNoMoreText
	{
		get
		{
			return (string)Language.listId["id11880"];
		}
	}

	public string Slot_Decoration1
	{
		get
		{
			return (string)Language.listId["id2593"];
		}
	}

	public string Connected_Win_Name
	{
		get
		{
			return (string)Language.listId["id2600"];
		}
	}

	/// <summary>
	/// Only text is returned; whether the hero's skills are empty is decided elsewhere.
	/// </summary>
	public string EmptyHeroSkillsStats
	{
		get
		{
			return (string)Language.listId["id11877"];
		}
	}

	public string Slot_Helmet
	{
		get
		{
			return (string)Language.listId["id2590"];
		}
	}

	public string TextForSkillPoints
	{
		get
		{
			return (string)Language.listId["id11878"];
		}
	}

	public string EnergyOfHero
	{
		get
		{
			return (string)Language.listId["id2596"];
		}
	}

	public string EnterHeroNameOrUseExist
	{
		get
		{
			return (string)Language.listId["id11879"];
		}
	}

	public string Tab_Hero
	{
		get
		{
			return (string)Language.listId["id2587"];
		}
	}

	public string ChangeHeroAppearance
	{
		get
		{
			return (string)Language.listId["id2595"];
		}
	}

	/// <summary>
	/// Its key differs from the one used by PointsOfSkills in XPalaceWarrior_AnySkill_Screen.
	/// </summary>
	public string PointsOfSkills
	{
		get
		{
			return (string)Language.listId["id2599"];
		}
	}

	public string WillBeAvailableOnReachingLevel
	{
		get
		{
			return (string)Language.listId["id11881"];
		}
	}

	public string ChangeHeroName
	{
		get
		{
			return (string)Language.listId["id2588"];
		}
	}

	public string Slot_Weapon
	{
		get
		{
			return (string)Language.listId["id2589"];
		}
	}

	public string Tab_Info
	{
		get
		{
			return (string)Language.listId["id2586"];
		}
	}

	public string HeroReachMaxLevel
	{
		get
		{
			return (string)Language.listId["id8110"];
		}
	}

	/// <summary>
	/// Uses a separate key from HeroReachMaxLevel, so the two variants can be worded independently.
	/// </summary>
	public string HeroReachMaxLevelWithWosklZnak
	{
		get
		{
			return (string)Language.listId["id8115"];
		}
	}

	public string WithHelpOfItemRenamingHeroYouCanAtAnyMomentChangeNameOfYourHero
	{
		get
		{
			return (string)Language.listId["id2603"];
		}
	}

	/// <summary>
	/// This getter enforces no name length; it only returns the prompt text.
	/// </summary>
	public string NameOfHeroUpTo20Symbols
	{
		get
		{
			return (string)Language.listId["id2601"];
		}
	}

	public string Slot_Armor
	{
		get
		{
			return (string)Language.listId["id2592"];
		}
	}

	public string PlayerHas
	{
		get
		{
			return (string)Language.listId["id2602"];
		}
	}

	public string Slot_Decoration2
	{
		get
		{
			return (string)Language.listId["id2594"];
		}
	}

	public string MaxHeroEnergy
	{
		get
		{
			return (string)Language.listId["id8109"];
		}
	}

}
