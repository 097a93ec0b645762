/// <summary>
/// The PanelData keys whose values are types of the data model and the shared dictionary enums.
/// </summary>
public partial class PanelData
{
    public Data.CityData City
    {
        get { return Get<Data.CityData>("city"); }
        set { Set("city", value); }
    }

    public Data.ArmorData ArmorData
    {
        get { return Get<Data.ArmorData>("armorData"); }
        set { Set("armorData", value); }
    }

    public Data.WorldLocationData WorldLocation
    {
        get { return Get<Data.WorldLocationData>("worldLocation"); }
        set { Set("worldLocation", value); }
    }

    public Braredex.Vikings.Server.API.Dictionary.ResearchType ResearchType
    {
        get { return Get<Braredex.Vikings.Server.API.Dictionary.ResearchType>("researchType"); }
        set { Set("researchType", value); }
    }
}
