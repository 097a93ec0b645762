/*
 * Shows a fixed localized message that the player's kingdom is not in the competition, and reports
 * a preferred height that follows the rendered text.
 */
using EZData;
using UnityEngine;

public class KingdomsCompetitionIsNotParticipateBlock : DynamicControl
{

    public KingdomsCompetitionIsNotParticipateBlock() : base("Competitions/Kingdom/KingdomsCompetitionIsNotParticipateBlock")
    {
        Text = Language.KingdomsWar.YourKingdomNotTakePartInCompetitionBecouseYoursKingdomYoung;
    }

    #region BindableProperties
    private readonly Property<string> _privateTextProperty = new Property<string>();

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    }

    public string Text
    {
        get { return TextProperty.GetValue(); }

        set { TextProperty.SetValue(value); }
    }
    #endregion
    #region Overrides of Control

    /// <summary>
    /// Measures the rendered bounds of the "Text" child and passes the height, truncated to int, to
    /// the size controller as messageHeight before the base computes the size.
    /// </summary>
    public override Point PreferableSize
    {
        get
        {
            var messageLabel = Instance.transform.Find("Text");
            var textSize = NGUIMath.CalculateRelativeWidgetBounds(messageLabel);
            var messageHeight = (int)textSize.size.y;
            _preferableSizeController.SetParameter("messageHeight", messageHeight);

            return base.PreferableSize;
        }
    }

    #endregion

}
