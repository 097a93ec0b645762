/*
 * Lists the other kingdom match-ups from the competition rating. CreateControls sets the localized
 * title, then UpdateView adds one KingdomsCompetitionOtherWarsBlock per entry of
 * CompetitionRating.OtherKingdomsPairs.
 */
using EZData;
using UnityEngine;

public class KingdomsCompetitionOtherWars : DynamicControl
{
    private CompetitionData _competitionData;

    public KingdomsCompetitionOtherWars() : base("Competitions/Kingdom/KingdomsCompetitionOtherWars")
    {

    }

    #region BindableProperties

    private readonly Property<string> _privateTitleProperty = new Property<string>();

    public Property<string> TitleProperty
    {
        get { return _privateTitleProperty; }
    }

    public string Title
    {
        get { return TitleProperty.GetValue(); }

        set { TitleProperty.SetValue(value); }
    }
    #endregion
    #region Overrides of Control

    public override Transform ContentTransform
    {
        get { return Instance.transform.Find("childs"); }
    }

    #endregion
    #region Methods
    /// <summary>
    /// Only appends children and removes none, so each call adds the full list again; an empty
    /// OtherKingdomsPairs adds nothing, and CompetitionRating must not be null.
    /// </summary>
    public void UpdateView()
    {
        _competitionData = CoreBase.Game.User.CompetitionRating;

        for (int i = 0; i < _competitionData.OtherKingdomsPairs.Count; i++)
        {
            AddChild(new KingdomsCompetitionOtherWarsBlock(_competitionData.OtherKingdomsPairs[i]), -1);
        }
    }

    #endregion

    protected override void CreateControls()
    {
        base.CreateControls();
        Title = Language.KingdomsWar.OtherOppositions;
        UpdateView();
    }


}
