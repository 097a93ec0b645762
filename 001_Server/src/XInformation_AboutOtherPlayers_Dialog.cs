/// <summary>
/// Supplies the localized text for a dialog about another player: each string property looks up one
/// fixed key in the shared Language.listId table and casts the value to string every time it is
/// read. No string property keeps its result, so each read shows whatever the table holds at that
/// moment. Statistics_List works differently. On its first read it fills a SimpleJson.JSONArray
/// with 176 table entries in a fixed order and keeps that array in _Statistics_List, and every
/// later read returns the stored array. The class holds no other state, and its members can be read
/// in any order.
/// </summary>
public class XInformation_AboutOtherPlayers_Dialog
{
	/// <summary>
	/// Cache for Statistics_List. It stays null until that property is first read, then is set once
	/// to the built array and is never reassigned or cleared in this class, so the list keeps the
	/// table values that were present when it was built, even if Language.listId changes later.
	/// </summary>
	private SimpleJson.JSONArray _Statistics_List;

	/// <summary>
	/// StatisticsOfBattles reads id1770 and Misc reads id1771, both outside the id2166 to id2207
	/// block used by most labels here. Each key is fixed inside its getter. The class has no
	/// constructor that touches the table, so any lookup or cast failure for a key happens when its
	/// property is read, not when the object is created.
	/// </summary>
	public string StatisticsOfBattles
	{
		get
		{
			return (string)Language.listId["id1770"];
		}
	}

	/// <summary>
	/// Reads id2183. RatioWinsDefeats reads the next key, id2184, so the two ratio labels are
	/// separate table entries and can be translated on their own.
	/// </summary>
	public string RatioKillsDeaths
	{
		get
		{
			return (string)Language.listId["id2183"];
		}
	}

	/// <summary>
	/// Reads id2180. PositionsInRankings_Power reads id2181, a different entry, so changing one key
	/// leaves the other label alone.
	/// </summary>
	public string PositionsInRankings
	{
		get
		{
			return (string)Language.listId["id2180"];
		}
	}

	/// <summary>
	/// The block and unblock strings use id2196 to id2201. BlockPlayer is 2196, the explanation of
	/// blocking is 2197, this prompt is 2198, DeblockPlayer is 2199, its explanation is 2200 and
	/// its prompt is 2201.
	/// </summary>
	public string YouSureYouWantToBlockThisPlayer
	{
		get
		{
			return (string)Language.listId["id2198"];
		}
	}

	/// <summary>
	/// The equipment slot labels use id2202 to id2207: Decoration1 2202, Decoration2 2203, Helmet
	/// 2204, Armor 2205, Weapon 2206 and Boots 2207. The properties are declared out of that order,
	/// so find a slot by its property name, not by where it sits in the file.
	/// </summary>
	public string Slot_Decoration1
	{
		get
		{
			return (string)Language.listId["id2202"];
		}
	}

	/// <summary>
	/// The tab captions come from id2166 (Tab_Player), id2167 (Tab_Hero) and id2168 (this one).
	/// </summary>
	public string Tab_Mail
	{
		get
		{
			return (string)Language.listId["id2168"];
		}
	}

	public string Slot_Boots
	{
		get
		{
			return (string)Language.listId["id2207"];
		}
	}

	public string IfYouDeblockPlayerYouWillSeeHisMessagesAgainInChatAndReceiveLettersFromHim
	{
		get
		{
			return (string)Language.listId["id2200"];
		}
	}

	public string Wins
	{
		get
		{
			return (string)Language.listId["id2176"];
		}
	}

	public string AddContact
	{
		get
		{
			return (string)Language.listId["id2170"];
		}
	}

	public string City
	{
		get
		{
			return (string)Language.listId["id2171"];
		}
	}

	public string Name
	{
		get
		{
			return (string)Language.listId["id2193"];
		}
	}

	public string Slot_Helmet
	{
		get
		{
			return (string)Language.listId["id2204"];
		}
	}

	public string UnsuccessfulAttacks
	{
		get
		{
			return (string)Language.listId["id2179"];
		}
	}

	/// <summary>
	/// Misc reads id1771 and Miscellanea reads id2185, so the two similarly named labels can carry
	/// different text.
	/// </summary>
	public string Misc
	{
		get
		{
			return (string)Language.listId["id1771"];
		}
	}

	public string BlockedPlayerWontSendYouLettersAndYouWontSeeHisChatMessages
	{
		get
		{
			return (string)Language.listId["id2197"];
		}
	}

	public string Alliance
	{
		get
		{
			return (string)Language.listId["id2172"];
		}
	}

	public string SuccessfulAttacks
	{
		get
		{
			return (string)Language.listId["id2178"];
		}
	}

	public string Defeats
	{
		get
		{
			return (string)Language.listId["id2177"];
		}
	}

	public string DestroyedForces
	{
		get
		{
			return (string)Language.listId["id2182"];
		}
	}

	public string BlockPlayer
	{
		get
		{
			return (string)Language.listId["id2196"];
		}
	}

	public string Tab_Hero
	{
		get
		{
			return (string)Language.listId["id2167"];
		}
	}

	public string DeblockPlayer
	{
		get
		{
			return (string)Language.listId["id2199"];
		}
	}

	public string Miscellanea
	{
		get
		{
			return (string)Language.listId["id2185"];
		}
	}

	public string RatioWinsDefeats
	{
		get
		{
			return (string)Language.listId["id2184"];
		}
	}

	public string YouSureYouWantToDeblockThisPlayer
	{
		get
		{
			return (string)Language.listId["id2201"];
		}
	}

	/// <summary>
	/// The three block headings read id7707 (MainBlockStats), id7708 (BattleBlockStats) and id7709
	/// (ArmyBlockStats). WasInGame's id7722 also sits outside the id2166 to id2207 block.
	/// </summary>
	public string MainBlockStats
	{
		get
		{
			return (string)Language.listId["id7707"];
		}
	}

	public string ArmyBlockStats
	{
		get
		{
			return (string)Language.listId["id7709"];
		}
	}

	public string Slot_Weapon
	{
		get
		{
			return (string)Language.listId["id2206"];
		}
	}

	public string CommentContact
	{
		get
		{
			return (string)Language.listId["id2194"];
		}
	}

	/// <summary>
	/// Reads id2174. XStronghold_Statistics_AnyResourse_Screen has a property with the same name
	/// that reads id2532, so the two VipStatus labels are independent entries.
	/// </summary>
	public string VipStatus
	{
		get
		{
			return (string)Language.listId["id2174"];
		}
	}

	public string Power
	{
		get
		{
			return (string)Language.listId["id2173"];
		}
	}

	public string Tab_Player
	{
		get
		{
			return (string)Language.listId["id2166"];
		}
	}

	public string PositionsInRankings_Power
	{
		get
		{
			return (string)Language.listId["id2181"];
		}
	}

	public string BattleBlockStats
	{
		get
		{
			return (string)Language.listId["id7708"];
		}
	}

	public string WasInGame
	{
		get
		{
			return (string)Language.listId["id7722"];
		}
	}

	public string Slot_Armor
	{
		get
		{
			return (string)Language.listId["id2205"];
		}
	}

	public string Slot_Decoration2
	{
		get
		{
			return (string)Language.listId["id2203"];
		}
	}

	public string Statistics
	{
		get
		{
			return (string)Language.listId["id2175"];
		}
	}

	/// <summary>
	/// Builds the list on first read. Every later read returns the array held in _Statistics_List
	/// without doing the lookups again.
	/// </summary>
	public SimpleJson.JSONArray Statistics_List
	{
		get
		{
			// Fast path: once the field is set, later reads skip all 176 lookups. Because of this,
			// edits to Language.listId made after the first read never reach this list.
			if (_Statistics_List != null)
				return _Statistics_List;
			// Each Add appends, so an entry's index is its position among the calls below.
			// Inserting, removing or reordering a call shifts the index of every entry after it.
			_Statistics_List = new SimpleJson.JSONArray();
			// The first 168 entries follow keys id5344 to id5511 in step, so key idN lands at
			// index N minus 5344. For example, id5344 is index 0, id5400 is index 56 and id5511 is
			// index 167.
			_Statistics_List.Add(Language.listId["id5344"]);
			_Statistics_List.Add(Language.listId["id5345"]);
			_Statistics_List.Add(Language.listId["id5346"]);
			_Statistics_List.Add(Language.listId["id5347"]);
			_Statistics_List.Add(Language.listId["id5348"]);
			_Statistics_List.Add(Language.listId["id5349"]);
			_Statistics_List.Add(Language.listId["id5350"]);
			_Statistics_List.Add(Language.listId["id5351"]);
			_Statistics_List.Add(Language.listId["id5352"]);
			_Statistics_List.Add(Language.listId["id5353"]);
			_Statistics_List.Add(Language.listId["id5354"]);
			_Statistics_List.Add(Language.listId["id5355"]);
			_Statistics_List.Add(Language.listId["id5356"]);
			_Statistics_List.Add(Language.listId["id5357"]);
			_Statistics_List.Add(Language.listId["id5358"]);
			_Statistics_List.Add(Language.listId["id5359"]);
			_Statistics_List.Add(Language.listId["id5360"]);
			_Statistics_List.Add(Language.listId["id5361"]);
			_Statistics_List.Add(Language.listId["id5362"]);
			_Statistics_List.Add(Language.listId["id5363"]);
			_Statistics_List.Add(Language.listId["id5364"]);
			_Statistics_List.Add(Language.listId["id5365"]);
			_Statistics_List.Add(Language.listId["id5366"]);
			_Statistics_List.Add(Language.listId["id5367"]);
			_Statistics_List.Add(Language.listId["id5368"]);
			_Statistics_List.Add(Language.listId["id5369"]);
			_Statistics_List.Add(Language.listId["id5370"]);
			_Statistics_List.Add(Language.listId["id5371"]);
			_Statistics_List.Add(Language.listId["id5372"]);
			_Statistics_List.Add(Language.listId["id5373"]);
			_Statistics_List.Add(Language.listId["id5374"]);
			_Statistics_List.Add(Language.listId["id5375"]);
			_Statistics_List.Add(Language.listId["id5376"]);
			_Statistics_List.Add(Language.listId["id5377"]);
			_Statistics_List.Add(Language.listId["id5378"]);
			_Statistics_List.Add(Language.listId["id5379"]);
			_Statistics_List.Add(Language.listId["id5380"]);
			_Statistics_List.Add(Language.listId["id5381"]);
			_Statistics_List.Add(Language.listId["id5382"]);
			_Statistics_List.Add(Language.listId["id5383"]);
			_Statistics_List.Add(Language.listId["id5384"]);
			_Statistics_List.Add(Language.listId["id5385"]);
			_Statistics_List.Add(Language.listId["id5386"]);
			_Statistics_List.Add(Language.listId["id5387"]);
			_Statistics_List.Add(Language.listId["id5388"]);
			_Statistics_List.Add(Language.listId["id5389"]);
			_Statistics_List.Add(Language.listId["id5390"]);
			_Statistics_List.Add(Language.listId["id5391"]);
			_Statistics_List.Add(Language.listId["id5392"]);
			_Statistics_List.Add(Language.listId["id5393"]);
			_Statistics_List.Add(Language.listId["id5394"]);
			_Statistics_List.Add(Language.listId["id5395"]);
			_Statistics_List.Add(Language.listId["id5396"]);
			_Statistics_List.Add(Language.listId["id5397"]);
			_Statistics_List.Add(Language.listId["id5398"]);
			_Statistics_List.Add(Language.listId["id5399"]);
			_Statistics_List.Add(Language.listId["id5400"]);
			_Statistics_List.Add(Language.listId["id5401"]);
			_Statistics_List.Add(Language.listId["id5402"]);
			_Statistics_List.Add(Language.listId["id5403"]);
			_Statistics_List.Add(Language.listId["id5404"]);
			_Statistics_List.Add(Language.listId["id5405"]);
			_Statistics_List.Add(Language.listId["id5406"]);
			_Statistics_List.Add(Language.listId["id5407"]);
			_Statistics_List.Add(Language.listId["id5408"]);
			_Statistics_List.Add(Language.listId["id5409"]);
			_Statistics_List.Add(Language.listId["id5410"]);
			_Statistics_List.Add(Language.listId["id5411"]);
			_Statistics_List.Add(Language.listId["id5412"]);
			_Statistics_List.Add(Language.listId["id5413"]);
			_Statistics_List.Add(Language.listId["id5414"]);
			_Statistics_List.Add(Language.listId["id5415"]);
			_Statistics_List.Add(Language.listId["id5416"]);
			_Statistics_List.Add(Language.listId["id5417"]);
			_Statistics_List.Add(Language.listId["id5418"]);
			_Statistics_List.Add(Language.listId["id5419"]);
			_Statistics_List.Add(Language.listId["id5420"]);
			_Statistics_List.Add(Language.listId["id5421"]);
			_Statistics_List.Add(Language.listId["id5422"]);
			_Statistics_List.Add(Language.listId["id5423"]);
			_Statistics_List.Add(Language.listId["id5424"]);
			_Statistics_List.Add(Language.listId["id5425"]);
			_Statistics_List.Add(Language.listId["id5426"]);
			_Statistics_List.Add(Language.listId["id5427"]);
			_Statistics_List.Add(Language.listId["id5428"]);
			_Statistics_List.Add(Language.listId["id5429"]);
			_Statistics_List.Add(Language.listId["id5430"]);
			_Statistics_List.Add(Language.listId["id5431"]);
			_Statistics_List.Add(Language.listId["id5432"]);
			_Statistics_List.Add(Language.listId["id5433"]);
			_Statistics_List.Add(Language.listId["id5434"]);
			_Statistics_List.Add(Language.listId["id5435"]);
			_Statistics_List.Add(Language.listId["id5436"]);
			_Statistics_List.Add(Language.listId["id5437"]);
			_Statistics_List.Add(Language.listId["id5438"]);
			_Statistics_List.Add(Language.listId["id5439"]);
			_Statistics_List.Add(Language.listId["id5440"]);
			_Statistics_List.Add(Language.listId["id5441"]);
			_Statistics_List.Add(Language.listId["id5442"]);
			_Statistics_List.Add(Language.listId["id5443"]);
			_Statistics_List.Add(Language.listId["id5444"]);
			_Statistics_List.Add(Language.listId["id5445"]);
			_Statistics_List.Add(Language.listId["id5446"]);
			_Statistics_List.Add(Language.listId["id5447"]);
			_Statistics_List.Add(Language.listId["id5448"]);
			_Statistics_List.Add(Language.listId["id5449"]);
			_Statistics_List.Add(Language.listId["id5450"]);
			_Statistics_List.Add(Language.listId["id5451"]);
			_Statistics_List.Add(Language.listId["id5452"]);
			_Statistics_List.Add(Language.listId["id5453"]);
			_Statistics_List.Add(Language.listId["id5454"]);
			_Statistics_List.Add(Language.listId["id5455"]);
			_Statistics_List.Add(Language.listId["id5456"]);
			_Statistics_List.Add(Language.listId["id5457"]);
			_Statistics_List.Add(Language.listId["id5458"]);
			_Statistics_List.Add(Language.listId["id5459"]);
			_Statistics_List.Add(Language.listId["id5460"]);
			_Statistics_List.Add(Language.listId["id5461"]);
			_Statistics_List.Add(Language.listId["id5462"]);
			_Statistics_List.Add(Language.listId["id5463"]);
			_Statistics_List.Add(Language.listId["id5464"]);
			_Statistics_List.Add(Language.listId["id5465"]);
			_Statistics_List.Add(Language.listId["id5466"]);
			_Statistics_List.Add(Language.listId["id5467"]);
			_Statistics_List.Add(Language.listId["id5468"]);
			_Statistics_List.Add(Language.listId["id5469"]);
			_Statistics_List.Add(Language.listId["id5470"]);
			_Statistics_List.Add(Language.listId["id5471"]);
			_Statistics_List.Add(Language.listId["id5472"]);
			_Statistics_List.Add(Language.listId["id5473"]);
			_Statistics_List.Add(Language.listId["id5474"]);
			_Statistics_List.Add(Language.listId["id5475"]);
			_Statistics_List.Add(Language.listId["id5476"]);
			_Statistics_List.Add(Language.listId["id5477"]);
			_Statistics_List.Add(Language.listId["id5478"]);
			_Statistics_List.Add(Language.listId["id5479"]);
			_Statistics_List.Add(Language.listId["id5480"]);
			_Statistics_List.Add(Language.listId["id5481"]);
			_Statistics_List.Add(Language.listId["id5482"]);
			_Statistics_List.Add(Language.listId["id5483"]);
			_Statistics_List.Add(Language.listId["id5484"]);
			_Statistics_List.Add(Language.listId["id5485"]);
			_Statistics_List.Add(Language.listId["id5486"]);
			_Statistics_List.Add(Language.listId["id5487"]);
			_Statistics_List.Add(Language.listId["id5488"]);
			_Statistics_List.Add(Language.listId["id5489"]);
			_Statistics_List.Add(Language.listId["id5490"]);
			_Statistics_List.Add(Language.listId["id5491"]);
			_Statistics_List.Add(Language.listId["id5492"]);
			_Statistics_List.Add(Language.listId["id5493"]);
			_Statistics_List.Add(Language.listId["id5494"]);
			_Statistics_List.Add(Language.listId["id5495"]);
			_Statistics_List.Add(Language.listId["id5496"]);
			_Statistics_List.Add(Language.listId["id5497"]);
			_Statistics_List.Add(Language.listId["id5498"]);
			_Statistics_List.Add(Language.listId["id5499"]);
			_Statistics_List.Add(Language.listId["id5500"]);
			_Statistics_List.Add(Language.listId["id5501"]);
			_Statistics_List.Add(Language.listId["id5502"]);
			_Statistics_List.Add(Language.listId["id5503"]);
			_Statistics_List.Add(Language.listId["id5504"]);
			_Statistics_List.Add(Language.listId["id5505"]);
			_Statistics_List.Add(Language.listId["id5506"]);
			_Statistics_List.Add(Language.listId["id5507"]);
			_Statistics_List.Add(Language.listId["id5508"]);
			_Statistics_List.Add(Language.listId["id5509"]);
			_Statistics_List.Add(Language.listId["id5510"]);
			_Statistics_List.Add(Language.listId["id5511"]);
			// After id5511 the keys jump. id8118 becomes index 168, directly after index 167, and
			// no keys between them are added.
			_Statistics_List.Add(Language.listId["id8118"]);
			// id8154 to id8160 fill indices 169 to 175, so here key idN sits at index N minus
			// 7985. For example, id8157 is index 172.
			_Statistics_List.Add(Language.listId["id8154"]);
			_Statistics_List.Add(Language.listId["id8155"]);
			_Statistics_List.Add(Language.listId["id8156"]);
			_Statistics_List.Add(Language.listId["id8157"]);
			_Statistics_List.Add(Language.listId["id8158"]);
			_Statistics_List.Add(Language.listId["id8159"]);
			_Statistics_List.Add(Language.listId["id8160"]);
			// The finished array holds 176 entries at indices 0 to 175 and stays in the field for
			// all later reads.
			return _Statistics_List;
		}
	}
}
