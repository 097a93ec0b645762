namespace Braredex.Vikings.Server.API.Dictionary
{
    /// <summary>
    /// One boost of a VIP level or a dignity: which boost and how much (a percent or a count, as
    /// the boost type says).
    /// </summary>
    public class VipLevelBoostData
    {
        public VipLevelBoostData(BoostType boostType, float boostValue)
        {
            BoostType = boostType;
            BoostValue = boostValue;
        }

        public BoostType BoostType { get; private set; }

        public float BoostValue { get; private set; }
    }
}
