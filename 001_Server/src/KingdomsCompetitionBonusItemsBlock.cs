/*
 * Shows the two participation rewards of the kingdom battle competition and lets the player claim
 * them. CreateControls reads the competition from the competitions manager and fills two item
 * icons and a reward sentence. When the rewards are unclaimed and at least two exist, it also
 * subscribes to the manager's UpdatePresents and UpdateStatus events. Those events drive
 * CompetitionUpdateChangedHandler, which refreshes the cached competition and hides the block once
 * the rewards are gone or the competition is finishing. Clean detaches both handlers.
 */
using Data;
using EZData;
using UnityEngine;

public class KingdomsCompetitionBonusItemsBlock : DynamicControl
{
    /// <summary>
    /// NGUI color tag put before each item name in Text; each colored span is closed with "[-]".
    /// </summary>
    protected const string ItemColor = "[FFD21F]";
    protected const string CountColor = "[ffe49c]";


    /// <summary>
    /// Set in CreateControls and replaced in the handler; null makes clicks send nothing and makes
    /// updates return early.
    /// </summary>
    private CompetitionData _competition;

    public KingdomsCompetitionBonusItemsBlock() : base("Competitions/Kingdom/KingdomsCompetitionBonusItemsBlock")
    {

    }

    #region BindableProperties
    private readonly Property<Texture2D> _privateItemIcon1Property = new Property<Texture2D>();

    public Property<Texture2D> ItemIcon1Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateItemIcon1Property; }
    }

    public Texture2D ItemIcon1
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return ItemIcon1Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { ItemIcon1Property.SetValue(value); }
    }

    private readonly Property<Texture2D> _privateItemIcon2Property = new Property<Texture2D>();

    public Property<Texture2D> ItemIcon2Property
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateItemIcon2Property; }
    }

    public Texture2D ItemIcon2
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return ItemIcon2Property.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { ItemIcon2Property.SetValue(value); }
    }

    private readonly Property<string> _privateTextProperty = new Property<string>();

    public Property<string> TextProperty
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateTextProperty; }
    }

    public string Text
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return TextProperty.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { TextProperty.SetValue(value); }
    }

    private readonly Property<string> _privateTakeBtnClickTextProperty = new Property<string>();

    public Property<string> TakeBtnClickTextProperty
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return _privateTakeBtnClickTextProperty; }
    }

    public string TakeBtnClickText
    {
        [System.Diagnostics.DebuggerStepThrough]
        get { return TakeBtnClickTextProperty.GetValue(); }

        [System.Diagnostics.DebuggerStepThrough]
        set { TakeBtnClickTextProperty.SetValue(value); }
    }
    #endregion
    #region Methods
    /// <summary>
    /// The click sound plays even with nothing cached. The claim request is keyed by the
    /// competition's TimerId. The block hides later, only when a manager event reaches the handler.
    /// </summary>
    public void TakeBtnClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base", false, string.Empty);

        if (_competition != null)
        {
            CoreBase.Server.Competitions.KingdomsBattleTakePresents(_competition.TimerId);
        }
    }
    #endregion

    /// <summary>
    /// Undoes both subscriptions from CreateControls; removing a handler that was never added does
    /// nothing in C#, so this also runs when the reward branch was skipped.
    /// </summary>
    public override void Clean()
    {
         base.Clean();
        CoreBase.Game.CompetitionsManager.UpdatePresents -= CompetitionUpdateChangedHandler;
        CoreBase.Game.CompetitionsManager.UpdateStatus -= CompetitionUpdateChangedHandler;
    }
    protected override void CreateControls()
    {
        base.CreateControls();
        _competition = CoreBase.Game.CompetitionsManager.KingdomBattleCompetition;
        // At least two rewards are required because indices 0 and 1 are both read; with fewer, or
        // rewards already received, nothing is filled and no events are subscribed.
        if (_competition != null && !_competition.ReceivedPresents && _competition.Presents != null && _competition.Presents.Count > 1)
        {



            var firstPresent = _competition.Presents[0];
            SetImage(ItemIcon1Property, CoreBase.Game.Dictionary.Items[firstPresent.ItemId].IconURL);
            var secondPresent = _competition.Presents[1];
            SetImage(ItemIcon2Property, CoreBase.Game.Dictionary.Items[secondPresent.ItemId].IconURL);
            // Four template arguments in order: first name, first count, second name, second
            // count. E.g. names A and B with values 5 and 3 give {0}=[FFD21F]A[-] and
            // {1}=[ffe49c]5[-].
            Text = string.Format("[dca563]" + Language.KingdomsWar.YouGetItemsForTakingPartInTheCompetition + "[-]",
                ItemColor + Language.Items.Name[firstPresent.ItemId] + "[-]", CountColor + firstPresent.Value + "[-]", 
                ItemColor + Language.Items.Name[secondPresent.ItemId] + "[-]", CountColor + secondPresent.Value + "[-]");

            TakeBtnClickText = Language.Common.Take;
            CoreBase.Game.CompetitionsManager.UpdatePresents += CompetitionUpdateChangedHandler;
            CoreBase.Game.CompetitionsManager.UpdateStatus += CompetitionUpdateChangedHandler;
        }
    }

    private void CompetitionUpdateChangedHandler(CompetitionData data)
    {
        // Drops events for other competitions by TimerId, and any event when nothing is cached.
        if (_competition == null || data == null || _competition.TimerId != data.TimerId)
        {
            return;
        }

        // Visibility uses the manager's current competition, and only the status check reads the
        // event payload; one remaining reward keeps the block shown.
        _competition = CoreBase.Game.CompetitionsManager.KingdomBattleCompetition;
        Visible = 
            _competition != null && !_competition.ReceivedPresents && _competition.Presents != null && _competition.Presents.Count > 0 &&
            data.CompetitionStatus != Braredex.Vikings.Server.API.Dictionary.CompetitionStatus.Finishing;

        Parent.Update();
    }
}
