using Data;

/// <summary>
/// The kingdoms' battle: the participation reward, the score of the player's battle and the other
/// battles of the rating; without a battle for the player's kingdom ("the kingdom is too young"),
/// the notice instead.
/// </summary>
public class KingdomsCompetitionPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.KingdomsWar.CompetitionStatistics;
        Scroll scroll = AddChild(new Scroll());
        scroll.IsFlexibleWidth = scroll.IsFlexibleHeight = true;
        User user = CoreBase.Game.User;
        if (user.CompetitionOpened == null || user.CompetitionOpened.InfoPair == null)
        {
            scroll.AddChild(new KingdomsCompetitionIsNotParticipateBlock());
            return;
        }
        scroll.AddChild(new KingdomsCompetitionBonusItemsBlock());
        scroll.AddChild(new KingdomsCompetitionPointsBlock());
        if (user.CompetitionRating != null && user.CompetitionRating.OwnKingdomsPair.Count > 1)
        {
            scroll.AddChild(new KingdomsCompetitionRatingInfoBlock());
            scroll.AddChild(new KingdomsCompetitionOtherWars());
        }
    }
}
