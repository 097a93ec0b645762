/*
 * Returns the localized text for a hero skill screen. Each property looks up a fixed key in
 * Language.listId on every read, without caching or formatting.
 */
using UnityEngine;

public class XPalaceWarrior_AnySkill_Screen
{
	public string SkillIsImprovedUpToHighestLevel
	{
		get
		{
			return (string)Language.listId["id2642"];
		}
	}

	public string NextLevel
	{
		get
		{
			return (string)Language.listId["id2644"];
		}
	}

	public string RequirementsForUpgradingSkillUpToLevelN
	{
		get
		{
			return (string)Language.listId["id1797"];
		}
	}

	/// <summary>
	/// The text is returned unchanged; no level numbers are filled in by this getter.
	/// </summary>
	public string Level3Of10
	{
		get
		{
			return (string)Language.listId["id2640"];
		}
	}

	public string Level
	{
		get
		{
			return (string)Language.listId["id6290"];
		}
	}

	/// <summary>
	/// Reads a different key than the same-named PointsOfSkills in XPalaceWarrior_Dialog, so the
	/// two screens can show different text.
	/// </summary>
	public string PointsOfSkills
	{
		get
		{
			return (string)Language.listId["id2641"];
		}
	}

	public string NotEnoughSkillPoints
	{
		get
		{
			return (string)Language.listId["id2787"];
		}
	}

	public string CurrentLevel
	{
		get
		{
			return (string)Language.listId["id2643"];
		}
	}

	public string HeroSkillNOfLevelN
	{
		get
		{
			return (string)Language.listId["id1798"];
		}
	}

	public string ImprovementOfSkillUpToLevel
	{
		get
		{
			return (string)Language.listId["id2786"];
		}
	}

}
