	/// <summary>
	/// Supplies display text for several screens and panels as read-only string properties. Each
	/// getter looks up a fixed "id" key in the static Language.listId table and casts the result to
	/// string. Nothing is cached, so every read returns whatever the table holds at that moment. A
	/// stored value that is not a string makes the cast throw.
	/// </summary>
	public class XAlliance_PlayerIn_ChangeDescription_Screen
	{
		public string Win_Name
		{
			get
			{
				return (string)Language.listId["id2155"];
			}
		}

		public string DescriptionOfClanUpTo50Symbols
		{
			get
			{
				return (string)Language.listId["id2156"];
			}
		}
	}
	
	/// <summary>
	/// Each of the seven properties reads its own key. Changing one label means changing that key
	/// only.
	/// </summary>
	public class XBottomPanel
	{
		public string City
		{
			get
			{
				return (string)Language.listId["id1073"];
			}
		}

		public string Map
		{
			get
			{
				return (string)Language.listId["id1054"];
			}
		}

		public string Items
		{
			get
			{
				return (string)Language.listId["id1044"];
			}
		}

		public string ForcesTraining
		{
			get
			{
				return (string)Language.listId["id1046"];
			}
		}

		public string Alliance
		{
			get
			{
				return (string)Language.listId["id1047"];
			}
		}

		public string Menu
		{
			get
			{
				return (string)Language.listId["id1075"];
			}
		}

		public string Mail
		{
			get
			{
				return (string)Language.listId["id1045"];
			}
		}
	}

	public class XBuildings_Store_Dialog
	{
		public string WindowName
		{
			get
			{
				return (string)Language.listId["id872"];
			}
		}

		public string RequirementNotComplete
		{
			get
			{
				return (string)Language.listId["id873"];
			}
		}
	}

	/// <summary>
	/// The keys here are not in member order, running from id2553 to id2564 with gaps. Match each
	/// property to its text by its key, not by where it sits.
	/// </summary>
	public class XStronghold_Statistics_Attack_Screen
	{
		public string RatioWinsDefeatsOfAttacksOnResourseLocations
		{
			get
			{
				return (string)Language.listId["id2564"];
			}
		}

		public string SuccessfulAttacksOnCities
		{
			get
			{
				return (string)Language.listId["id2558"];
			}
		}

		public string TotalAttacksOnCitiesMade
		{
			get
			{
				return (string)Language.listId["id2557"];
			}
		}

		public string UnsuccessfulAttacksOnCities
		{
			get
			{
				return (string)Language.listId["id2559"];
			}
		}
		

		public string SuccessfulAttacksOnResourceLocations
		{
			get
			{
				return (string)Language.listId["id2562"];
			}
		}

		public string UnsuccessfulAttacksOnResourceLocations
		{
			get
			{
				return (string)Language.listId["id2563"];
			}
		}

		public string TotalAttacksMade
		{
			get
			{
				return (string)Language.listId["id2553"];
			}
		}

		public string TotalAttacksMadeOnResourseLocations
		{
			get
			{
				return (string)Language.listId["id2561"];
			}
		}

		public string RatioOfSuccessfulUnsuccessfulAttacksOnCities
		{
			get
			{
				return (string)Language.listId["id2555"];
			}
		}
	}
