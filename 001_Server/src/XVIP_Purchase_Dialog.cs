/*
 * Supplies a VIP purchase dialog's texts. The string properties look up a fixed key in
 * Language.listId on every read, while VIP_Type and DaysList build a SimpleJson JSONArray once and
 * keep it in a private field. After the first read those two arrays no longer follow the table, so
 * a later change to Language.listId reaches the string properties but not the cached lists.
 */
using SimpleJson;

public class XVIP_Purchase_Dialog
{
    /// <summary>
    /// Null until VIP_Type is first read; after that it holds the four-entry array that every later
    /// read returns.
    /// </summary>
    private JSONArray _VIP_Type;
    /// <summary>
    /// Null until DaysList is first read; after that it holds the five-entry array returned from
    /// then on.
    /// </summary>
    private JSONArray _DaysList;
	public XVIP_Purchase_Dialog()
	{
	}

    public string YouCanImproveStatusUpToSilverForRemainingTimeFor { get { return (string)Language.listId["id2013"]; } }
    public string IncreaseOfProtectionOfForces { get { return (string)Language.listId["id1938"]; } }
    public string PriceWithDiscount { get { return (string)Language.listId["id1952"]; } }
    public string IncreaseOfProductionOfAllResources { get { return (string)Language.listId["id1935"]; } }
    public string IncreaseOfDropChanceOfMaterials { get { return (string)Language.listId["id1954"]; } }
    public string Win_Name { get { return (string)Language.listId["id1930"]; } }
    public string ForcesAutomaticallyTransferAfterTrainingInStorage { get { return (string)Language.listId["id1934"]; } }
    public string ReductionOfFoodConsumptionByForces { get { return (string)Language.listId["id1943"]; } }
    public string YouCanImproveStatusUpToGoldenForRemainingTimeFor { get { return (string)Language.listId["id1959"]; } }
    public string YouCanImproveAccountUsingVipPoints { get { return (string)Language.listId["id1931"]; } }
    public string ChooseNumberOfDaysForWhichYouWantToImproveYourAccount { get { return (string)Language.listId["id1945"]; } }
    public string YouCantActivateLowerClassAccount { get { return (string)Language.listId["id1956"]; } }
    public string DisplayOfRestoreTimeOfWildLands { get { return (string)Language.listId["id1933"]; } }
    public string IncreaseOfAttackPowerOfForces { get { return (string)Language.listId["id1937"]; } }
    public string Purchase { get { return (string)Language.listId["id1944"]; } }
    public string SpeedUpOfForcesMovementOnMarch { get { return (string)Language.listId["id1936"]; } }
    public string DiscountForTheNumberOfDays { get { return (string)Language.listId["id1951"]; } }
    public string VipStatusIconDisplayInChat { get { return (string)Language.listId["id1932"]; } }
    public string TimeLeft { get { return (string)Language.listId["id1957"]; } }
    public string ChooseGreaterNumberOfDaysAndGetADiscount { get { return (string)Language.listId["id1953"]; } }

    public JSONArray VIP_Type {
        get
        {
            // Null marks the list as not yet built. All callers share the one instance, so adding
            // to or removing from the returned array changes what later reads see.
            if (_VIP_Type != null) return _VIP_Type;
            _VIP_Type = new JSONArray();

            // Entries go in key order id1939 to id1942, so index 0 holds id1939's entry. They are
            // added as stored, without the string cast the other properties apply.
            _VIP_Type.Add(Language.listId["id1939"]);
            _VIP_Type.Add(Language.listId["id1940"]);
            _VIP_Type.Add(Language.listId["id1941"]);
            _VIP_Type.Add(Language.listId["id1942"]);
            return _VIP_Type;
        }
    }

    public JSONArray DaysList {
        get
        {
            if (_DaysList != null) return _DaysList;
            _DaysList = new JSONArray();

            // Keys id1946 to id1950 fill indices 0 to 4 in that order, so positions in this array
            // map to those keys.
            _DaysList.Add(Language.listId["id1946"]);
            _DaysList.Add(Language.listId["id1947"]);
            _DaysList.Add(Language.listId["id1948"]);
            _DaysList.Add(Language.listId["id1949"]);
            _DaysList.Add(Language.listId["id1950"]);
            return _DaysList;
        }
    }
}
