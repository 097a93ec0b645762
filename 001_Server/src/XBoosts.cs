/*
 * Serves texts in two forms: single strings that re-read Language.listId on every access, and
 * lists that are built once into JSONArray fields and reused afterwards. Each list getter checks
 * its backing field first. The first time, it fills a new JSONArray in a fixed order of keys; on
 * every later call it hands back that same instance. BoostsName, BoostsDescription and
 * ActiveBoostsDescription hold 66 entries each, while ActiveBoostsCitySkins holds 7. The getters
 * share nothing but the table, so they can be read in any order.
 */
using SimpleJson;

/// <summary>
/// Its only state is the four cached lists. A new instance starts with all of them null, and each
/// list is built separately on its own first read.
/// </summary>
public class XBoosts
{
	/// <summary>
	/// Cache for BoostsDescription: null until that getter first runs, then the 66-entry list.
	/// </summary>
	private JSONArray _BoostsDescription;

	/// <summary>
	/// Cache for ActiveBoostsCitySkins, filled with 7 entries on first read.
	/// </summary>
	private JSONArray _ActiveBoostsCitySkins;

	/// <summary>
	/// Cache for ActiveBoostsDescription: null until first read, then 66 entries.
	/// </summary>
	private JSONArray _ActiveBoostsDescription;

	/// <summary>
	/// Cache for BoostsName: null until first read, then 66 entries.
	/// </summary>
	private JSONArray _BoostsName;

	/// <summary>
	/// Like every single-text property here, this indexes the table on each read instead of
	/// caching. If Language.listId later holds other texts, the next read returns them, while the
	/// cached lists keep their first contents.
	/// </summary>
	public string WinNameProductionMetal
	{
		get
		{
			return (string)Language.listId["id955"];
		}
	}

	/// <summary>
	/// Reads id1089, which sits next to the id1090 key used by YouSureYouWantToActivateNewBoost.
	/// </summary>
	public string YouHaveActiveBoostOfThisCategory
	{
		get
		{
			return (string)Language.listId["id1089"];
		}
	}

	public string WinNameProductionWood
	{
		get
		{
			return (string)Language.listId["id953"];
		}
	}

	public string WinNameDefenceIncrease
	{
		get
		{
			return (string)Language.listId["id958"];
		}
	}

	public string YouSureYouWantToActivateNewBoost
	{
		get
		{
			return (string)Language.listId["id1090"];
		}
	}

	/// <summary>
	/// The ten WinName properties read id952 to id961, one key each, although they are declared out
	/// of key order.
	/// </summary>
	public string WinNameAttackIncrease
	{
		get
		{
			return (string)Language.listId["id952"];
		}
	}

	public string WinNameUsageResourceFood
	{
		get
		{
			return (string)Language.listId["id961"];
		}
	}

	public string WinNameProductionFood
	{
		get
		{
			return (string)Language.listId["id954"];
		}
	}

	public string WinNameNonAgression
	{
		get
		{
			return (string)Language.listId["id960"];
		}
	}

	/// <summary>
	/// Reads id1202, outside the id952 to id961 range that the WinName properties use.
	/// </summary>
	public string BoostIsActivated
	{
		get
		{
			return (string)Language.listId["id1202"];
		}
	}

	public string BoostsWinName
	{
		get
		{
			return (string)Language.listId["id978"];
		}
	}

	public string WinNameProductionStone
	{
		get
		{
			return (string)Language.listId["id956"];
		}
	}

	public string WinNameHeroXp
	{
		get
		{
			return (string)Language.listId["id959"];
		}
	}

	public string WinNameProductionSilver
	{
		get
		{
			return (string)Language.listId["id957"];
		}
	}

	/// <summary>
	/// Built lazily: the first read creates the array and appends 66 values in the order written.
	/// An entry's index is its position in this sequence, not anything derived from its key.
	/// </summary>
	public JSONArray BoostsDescription
	{
		get
		{
			// A non-null field means the list was built before. Returning it here makes every
			// caller share one mutable array, so an Add or Remove by one caller is seen by all
			// later readers.
			if (_BoostsDescription != null)
			{
				return _BoostsDescription;
			}
			// The field is assigned before any lookup. If a lookup throws partway through, the
			// partly filled array stays cached and later reads return that shorter array without
			// retrying.
			_BoostsDescription = new JSONArray();
			// Entries are added as the raw table values, without the string cast the single-text
			// properties apply. Index 0 comes from id844.
			_BoostsDescription.Add(Language.listId["id844"]);
			_BoostsDescription.Add(Language.listId["id845"]);
			_BoostsDescription.Add(Language.listId["id846"]);
			_BoostsDescription.Add(Language.listId["id847"]);
			_BoostsDescription.Add(Language.listId["id848"]);
			_BoostsDescription.Add(Language.listId["id849"]);
			_BoostsDescription.Add(Language.listId["id850"]);
			_BoostsDescription.Add(Language.listId["id851"]);
			_BoostsDescription.Add(Language.listId["id852"]);
			_BoostsDescription.Add(Language.listId["id853"]);
			_BoostsDescription.Add(Language.listId["id854"]);
			// Keys stop running consecutively here: after id854 at index 10, index 11 is id1923
			// and index 12 is id3140, so an index cannot be worked out from a key number.
			_BoostsDescription.Add(Language.listId["id1923"]);
			_BoostsDescription.Add(Language.listId["id3140"]);
			// Indexes 13 to 36 come from the consecutive run id5634 to id5657.
			_BoostsDescription.Add(Language.listId["id5634"]);
			_BoostsDescription.Add(Language.listId["id5635"]);
			_BoostsDescription.Add(Language.listId["id5636"]);
			_BoostsDescription.Add(Language.listId["id5637"]);
			_BoostsDescription.Add(Language.listId["id5638"]);
			_BoostsDescription.Add(Language.listId["id5639"]);
			_BoostsDescription.Add(Language.listId["id5640"]);
			_BoostsDescription.Add(Language.listId["id5641"]);
			_BoostsDescription.Add(Language.listId["id5642"]);
			_BoostsDescription.Add(Language.listId["id5643"]);
			_BoostsDescription.Add(Language.listId["id5644"]);
			_BoostsDescription.Add(Language.listId["id5645"]);
			_BoostsDescription.Add(Language.listId["id5646"]);
			_BoostsDescription.Add(Language.listId["id5647"]);
			_BoostsDescription.Add(Language.listId["id5648"]);
			_BoostsDescription.Add(Language.listId["id5649"]);
			_BoostsDescription.Add(Language.listId["id5650"]);
			_BoostsDescription.Add(Language.listId["id5651"]);
			_BoostsDescription.Add(Language.listId["id5652"]);
			_BoostsDescription.Add(Language.listId["id5653"]);
			_BoostsDescription.Add(Language.listId["id5654"]);
			_BoostsDescription.Add(Language.listId["id5655"]);
			_BoostsDescription.Add(Language.listId["id5656"]);
			_BoostsDescription.Add(Language.listId["id5657"]);
			// Index 37 starts the id6419 run, which continues to id6433 at index 51.
			_BoostsDescription.Add(Language.listId["id6419"]);
			_BoostsDescription.Add(Language.listId["id6420"]);
			_BoostsDescription.Add(Language.listId["id6421"]);
			_BoostsDescription.Add(Language.listId["id6422"]);
			_BoostsDescription.Add(Language.listId["id6423"]);
			_BoostsDescription.Add(Language.listId["id6424"]);
			_BoostsDescription.Add(Language.listId["id6425"]);
			_BoostsDescription.Add(Language.listId["id6426"]);
			_BoostsDescription.Add(Language.listId["id6427"]);
			_BoostsDescription.Add(Language.listId["id6428"]);
			_BoostsDescription.Add(Language.listId["id6429"]);
			_BoostsDescription.Add(Language.listId["id6430"]);
			_BoostsDescription.Add(Language.listId["id6431"]);
			_BoostsDescription.Add(Language.listId["id6432"]);
			_BoostsDescription.Add(Language.listId["id6433"]);
			// Index 52 is the single id8119 entry. From index 53 the entries use keys from id11430
			// upward, ending with id11481 at index 65.
			_BoostsDescription.Add(Language.listId["id8119"]);
			_BoostsDescription.Add(Language.listId["id11430"]);
			_BoostsDescription.Add(Language.listId["id11431"]);
			_BoostsDescription.Add(Language.listId["id11449"]);
			_BoostsDescription.Add(Language.listId["id11450"]);
			_BoostsDescription.Add(Language.listId["id11451"]);
			_BoostsDescription.Add(Language.listId["id11452"]);
			_BoostsDescription.Add(Language.listId["id11453"]);
			_BoostsDescription.Add(Language.listId["id11454"]);
			_BoostsDescription.Add(Language.listId["id11455"]);
			_BoostsDescription.Add(Language.listId["id11456"]);
			_BoostsDescription.Add(Language.listId["id11457"]);
			_BoostsDescription.Add(Language.listId["id11480"]);
			_BoostsDescription.Add(Language.listId["id11481"]);
			// The list now has 66 entries, indexes 0 to 65, the same count as BoostsName and
			// ActiveBoostsDescription. An index that is in range for one of the three is in range
			// for the other two.
			return _BoostsDescription;
		}
	}

	/// <summary>
	/// Same lazy pattern as BoostsDescription, but with only 7 entries, indexes 0 to 6, taken in
	/// order from id11488 through id11494.
	/// </summary>
	public JSONArray ActiveBoostsCitySkins
	{
		get
		{
			if (_ActiveBoostsCitySkins != null)
			{
				return _ActiveBoostsCitySkins;
			}
			// Stored before filling, so a lookup that throws here also leaves a partial list
			// cached.
			_ActiveBoostsCitySkins = new JSONArray();
			_ActiveBoostsCitySkins.Add(Language.listId["id11488"]);
			_ActiveBoostsCitySkins.Add(Language.listId["id11489"]);
			_ActiveBoostsCitySkins.Add(Language.listId["id11490"]);
			_ActiveBoostsCitySkins.Add(Language.listId["id11491"]);
			_ActiveBoostsCitySkins.Add(Language.listId["id11492"]);
			_ActiveBoostsCitySkins.Add(Language.listId["id11493"]);
			_ActiveBoostsCitySkins.Add(Language.listId["id11494"]);
			return _ActiveBoostsCitySkins;
		}
	}

	/// <summary>
	/// The third 66-entry list, built on first read and cached in _ActiveBoostsDescription like the
	/// others.
	/// </summary>
	public JSONArray ActiveBoostsDescription
	{
		get
		{
			if (_ActiveBoostsDescription != null)
			{
				return _ActiveBoostsDescription;
			}
			// Created and stored before any lookup. If a lookup throws, the partial list stays
			// cached, as with BoostsDescription.
			_ActiveBoostsDescription = new JSONArray();
			_ActiveBoostsDescription.Add(Language.listId["id979"]);
			_ActiveBoostsDescription.Add(Language.listId["id980"]);
			_ActiveBoostsDescription.Add(Language.listId["id981"]);
			_ActiveBoostsDescription.Add(Language.listId["id982"]);
			_ActiveBoostsDescription.Add(Language.listId["id983"]);
			_ActiveBoostsDescription.Add(Language.listId["id984"]);
			_ActiveBoostsDescription.Add(Language.listId["id985"]);
			_ActiveBoostsDescription.Add(Language.listId["id986"]);
			_ActiveBoostsDescription.Add(Language.listId["id987"]);
			_ActiveBoostsDescription.Add(Language.listId["id988"]);
			_ActiveBoostsDescription.Add(Language.listId["id989"]);
			// Index 11 is id1922 and index 12 is id3139. The id5610 to id5633 run then fills
			// indexes 13 to 36.
			_ActiveBoostsDescription.Add(Language.listId["id1922"]);
			_ActiveBoostsDescription.Add(Language.listId["id3139"]);
			_ActiveBoostsDescription.Add(Language.listId["id5610"]);
			_ActiveBoostsDescription.Add(Language.listId["id5611"]);
			_ActiveBoostsDescription.Add(Language.listId["id5612"]);
			_ActiveBoostsDescription.Add(Language.listId["id5613"]);
			_ActiveBoostsDescription.Add(Language.listId["id5614"]);
			_ActiveBoostsDescription.Add(Language.listId["id5615"]);
			_ActiveBoostsDescription.Add(Language.listId["id5616"]);
			_ActiveBoostsDescription.Add(Language.listId["id5617"]);
			_ActiveBoostsDescription.Add(Language.listId["id5618"]);
			_ActiveBoostsDescription.Add(Language.listId["id5619"]);
			_ActiveBoostsDescription.Add(Language.listId["id5620"]);
			_ActiveBoostsDescription.Add(Language.listId["id5621"]);
			_ActiveBoostsDescription.Add(Language.listId["id5622"]);
			_ActiveBoostsDescription.Add(Language.listId["id5623"]);
			_ActiveBoostsDescription.Add(Language.listId["id5624"]);
			_ActiveBoostsDescription.Add(Language.listId["id5625"]);
			_ActiveBoostsDescription.Add(Language.listId["id5626"]);
			_ActiveBoostsDescription.Add(Language.listId["id5627"]);
			_ActiveBoostsDescription.Add(Language.listId["id5628"]);
			_ActiveBoostsDescription.Add(Language.listId["id5629"]);
			_ActiveBoostsDescription.Add(Language.listId["id5630"]);
			_ActiveBoostsDescription.Add(Language.listId["id5631"]);
			_ActiveBoostsDescription.Add(Language.listId["id5632"]);
			_ActiveBoostsDescription.Add(Language.listId["id5633"]);
			// Indexes 37 to 52 take id8136 to id8151. Indexes 53 to 65 take the keys from id11433
			// to id11477.
			_ActiveBoostsDescription.Add(Language.listId["id8136"]);
			_ActiveBoostsDescription.Add(Language.listId["id8137"]);
			_ActiveBoostsDescription.Add(Language.listId["id8138"]);
			_ActiveBoostsDescription.Add(Language.listId["id8139"]);
			_ActiveBoostsDescription.Add(Language.listId["id8140"]);
			_ActiveBoostsDescription.Add(Language.listId["id8141"]);
			_ActiveBoostsDescription.Add(Language.listId["id8142"]);
			_ActiveBoostsDescription.Add(Language.listId["id8143"]);
			_ActiveBoostsDescription.Add(Language.listId["id8144"]);
			_ActiveBoostsDescription.Add(Language.listId["id8145"]);
			_ActiveBoostsDescription.Add(Language.listId["id8146"]);
			_ActiveBoostsDescription.Add(Language.listId["id8147"]);
			_ActiveBoostsDescription.Add(Language.listId["id8148"]);
			_ActiveBoostsDescription.Add(Language.listId["id8149"]);
			_ActiveBoostsDescription.Add(Language.listId["id8150"]);
			_ActiveBoostsDescription.Add(Language.listId["id8151"]);
			_ActiveBoostsDescription.Add(Language.listId["id11433"]);
			_ActiveBoostsDescription.Add(Language.listId["id11434"]);
			_ActiveBoostsDescription.Add(Language.listId["id11458"]);
			_ActiveBoostsDescription.Add(Language.listId["id11459"]);
			_ActiveBoostsDescription.Add(Language.listId["id11460"]);
			_ActiveBoostsDescription.Add(Language.listId["id11461"]);
			_ActiveBoostsDescription.Add(Language.listId["id11462"]);
			_ActiveBoostsDescription.Add(Language.listId["id11463"]);
			_ActiveBoostsDescription.Add(Language.listId["id11464"]);
			_ActiveBoostsDescription.Add(Language.listId["id11465"]);
			_ActiveBoostsDescription.Add(Language.listId["id11466"]);
			_ActiveBoostsDescription.Add(Language.listId["id11476"]);
			_ActiveBoostsDescription.Add(Language.listId["id11477"]);
			// Returns the now-cached array; later reads stop at the early return above.
			return _ActiveBoostsDescription;
		}
	}

	/// <summary>
	/// The last list of the 66-entry group, built on first read and cached in _BoostsName. Its
	/// entries are the raw table values.
	/// </summary>
	public JSONArray BoostsName
	{
		get
		{
			if (_BoostsName != null)
			{
				return _BoostsName;
			}
			// Assigned before the lookups, with the same partial-cache outcome on a thrown lookup.
			_BoostsName = new JSONArray();
			_BoostsName.Add(Language.listId["id833"]);
			_BoostsName.Add(Language.listId["id834"]);
			_BoostsName.Add(Language.listId["id835"]);
			_BoostsName.Add(Language.listId["id836"]);
			_BoostsName.Add(Language.listId["id837"]);
			_BoostsName.Add(Language.listId["id838"]);
			_BoostsName.Add(Language.listId["id839"]);
			_BoostsName.Add(Language.listId["id840"]);
			_BoostsName.Add(Language.listId["id841"]);
			_BoostsName.Add(Language.listId["id842"]);
			_BoostsName.Add(Language.listId["id843"]);
			// Index 11 is id1924 and index 12 is id3141. These are followed by the id5658 to
			// id5681 run at indexes 13 to 36.
			_BoostsName.Add(Language.listId["id1924"]);
			_BoostsName.Add(Language.listId["id3141"]);
			_BoostsName.Add(Language.listId["id5658"]);
			_BoostsName.Add(Language.listId["id5659"]);
			_BoostsName.Add(Language.listId["id5660"]);
			_BoostsName.Add(Language.listId["id5661"]);
			_BoostsName.Add(Language.listId["id5662"]);
			_BoostsName.Add(Language.listId["id5663"]);
			_BoostsName.Add(Language.listId["id5664"]);
			_BoostsName.Add(Language.listId["id5665"]);
			_BoostsName.Add(Language.listId["id5666"]);
			_BoostsName.Add(Language.listId["id5667"]);
			_BoostsName.Add(Language.listId["id5668"]);
			_BoostsName.Add(Language.listId["id5669"]);
			_BoostsName.Add(Language.listId["id5670"]);
			_BoostsName.Add(Language.listId["id5671"]);
			_BoostsName.Add(Language.listId["id5672"]);
			_BoostsName.Add(Language.listId["id5673"]);
			_BoostsName.Add(Language.listId["id5674"]);
			_BoostsName.Add(Language.listId["id5675"]);
			_BoostsName.Add(Language.listId["id5676"]);
			_BoostsName.Add(Language.listId["id5677"]);
			_BoostsName.Add(Language.listId["id5678"]);
			_BoostsName.Add(Language.listId["id5679"]);
			_BoostsName.Add(Language.listId["id5680"]);
			_BoostsName.Add(Language.listId["id5681"]);
			// Indexes 37 to 52 come from id8120 to id8135, then indexes 53 to 65 from the keys
			// id11428 to id11479.
			_BoostsName.Add(Language.listId["id8120"]);
			_BoostsName.Add(Language.listId["id8121"]);
			_BoostsName.Add(Language.listId["id8122"]);
			_BoostsName.Add(Language.listId["id8123"]);
			_BoostsName.Add(Language.listId["id8124"]);
			_BoostsName.Add(Language.listId["id8125"]);
			_BoostsName.Add(Language.listId["id8126"]);
			_BoostsName.Add(Language.listId["id8127"]);
			_BoostsName.Add(Language.listId["id8128"]);
			_BoostsName.Add(Language.listId["id8129"]);
			_BoostsName.Add(Language.listId["id8130"]);
			_BoostsName.Add(Language.listId["id8131"]);
			_BoostsName.Add(Language.listId["id8132"]);
			_BoostsName.Add(Language.listId["id8133"]);
			_BoostsName.Add(Language.listId["id8134"]);
			_BoostsName.Add(Language.listId["id8135"]);
			_BoostsName.Add(Language.listId["id11428"]);
			_BoostsName.Add(Language.listId["id11429"]);
			_BoostsName.Add(Language.listId["id11440"]);
			_BoostsName.Add(Language.listId["id11441"]);
			_BoostsName.Add(Language.listId["id11442"]);
			_BoostsName.Add(Language.listId["id11443"]);
			_BoostsName.Add(Language.listId["id11444"]);
			_BoostsName.Add(Language.listId["id11445"]);
			_BoostsName.Add(Language.listId["id11446"]);
			_BoostsName.Add(Language.listId["id11447"]);
			_BoostsName.Add(Language.listId["id11448"]);
			_BoostsName.Add(Language.listId["id11478"]);
			_BoostsName.Add(Language.listId["id11479"]);
			// Once returned, this same instance is served for the life of the object.
			return _BoostsName;
		}
	}
}
