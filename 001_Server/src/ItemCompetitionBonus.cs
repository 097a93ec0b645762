using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// The competition badge of an item card: while a running competition speeds up what the item
/// speeds up (building, research, training, marches), the card shows "N%" by the icon. Hidden
/// until the forced tutorial is over, as the other competition badges.
/// </summary>
public static class ItemCompetitionBonus
{
    private static readonly Dictionary<ItemType, BonusType> _bonuses = new Dictionary<ItemType, BonusType>
    {
        { ItemType.ConstructSpeed, BonusType.BuildingInstant },
        { ItemType.ExploreIncrese, BonusType.ResourceUpgradeSpeedBonus },
        { ItemType.TrainSpeed, BonusType.TimeDiscountForUnitsTraining },
        { ItemType.MarchSpeed, BonusType.MarcSpeed },
        { ItemType.SpeedUpMarch, BonusType.MarcSpeed },
    };

    public static void Apply(BaseItem card)
    {
        BonusType bonusType;
        int value = card.Item != null && CoreBase.Game != null && _bonuses.TryGetValue(card.Item.Type, out bonusType)
            ? CoreBase.Game.CompetitionsManager.GetCurrentAndEqualBonusesValue(bonusType)
            : 0;
        card.CompetitionBonus = value > 0 && TutorialManager.Instance.ForceTutorialFinished;
        card.CompetitionBonusValue = value + "%";
    }
}
