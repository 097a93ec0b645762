/*
 * Shows how long the user has until the earliest timed offer ends, next to a button that asks the
 * server for changes. UpdateTimer runs once on creation and then every frame, scanning
 * CoreBase.Game.User.Proposals for the smallest RemainingTime among offers with an end time.
 * RefreshClick raises the counter in the shared panel data before it sends the request.
 */
using System.Collections.Generic;
using Data;

/// <summary>
/// Shown before the bank's simple offers: the time until the first timed offer ends (the list
/// then changes) and a button that asks the server for the current offers. Each press is counted
/// in the panel data ("refreshClicksCount") for the bank's close statistics.
/// </summary>
public class BankRefreshOffersControl : DynamicControl
{
    /// <summary>
    /// Each EZData property backs a Property accessor that returns the object and a plain accessor
    /// for its value.
    /// </summary>
    private readonly EZData.Property<string> _privateTextProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateRemainingTimeProperty = new EZData.Property<string>();

    private readonly EZData.Property<bool> _privateTimerVisibleProperty = new EZData.Property<bool>();

    private readonly EZData.Property<string> _privateButtonTextProperty = new EZData.Property<string>();

    public EZData.Property<string> TextProperty
    {
        get
        {
            return _privateTextProperty;
        }
    }

    public string Text
    {
        get
        {
            return TextProperty.GetValue();
        }
        set
        {
            TextProperty.SetValue(value);
        }
    }

    public EZData.Property<string> RemainingTimeProperty
    {
        get
        {
            return _privateRemainingTimeProperty;
        }
    }

    public string RemainingTime
    {
        get
        {
            return RemainingTimeProperty.GetValue();
        }
        set
        {
            RemainingTimeProperty.SetValue(value);
        }
    }

    public EZData.Property<bool> TimerVisibleProperty
    {
        get
        {
            return _privateTimerVisibleProperty;
        }
    }

    public bool TimerVisible
    {
        get
        {
            return TimerVisibleProperty.GetValue();
        }
        set
        {
            TimerVisibleProperty.SetValue(value);
        }
    }

    public EZData.Property<string> ButtonTextProperty
    {
        get
        {
            return _privateButtonTextProperty;
        }
    }

    public string ButtonText
    {
        get
        {
            return ButtonTextProperty.GetValue();
        }
        set
        {
            ButtonTextProperty.SetValue(value);
        }
    }

    public BankRefreshOffersControl()
        : base("BankPanel/BankRefreshOffersControl")
    {
        // Both texts are fixed at construction; only the timer changes afterwards.
        Text = Language.Bank_Dialog.OfferListCanRefreshOver;
        ButtonText = Language.Bank_Dialog.RefreshListForNewOffers;
    }

    /// <summary>
    /// The refresh button.
    /// </summary>
    public void RefreshClick()
    {
        if (Data != null)
        {
            // The click is counted only when the control has panel data; the request is sent
            // either way.
            Data.Set("refreshClicksCount", Data.Get<int>("refreshClicksCount") + 1);
        }
        CoreBase.Server.Game.RequestChanges();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Fills the timer at once, so the control does not show an empty value before its first
        // frame update.
        UpdateTimer();
    }

    protected override void FrameUpdate()
    {
        base.FrameUpdate();
        UpdateTimer();
    }

    private void UpdateTimer()
    {
        // float.MaxValue marks that no timed offer has been found yet.
        float left = float.MaxValue;
        // Before the game or user exists, the list counts as empty.
        List<ProposalData> proposals = CoreBase.Game != null && CoreBase.Game.User != null ? CoreBase.Game.User.Proposals : null;
        if (proposals != null)
        {
            foreach (ProposalData proposal in proposals)
            {
                // Untimed offers (EndSeconds 0 or less) are skipped; for example, timed offers
                // with 300 and 90 seconds left give 90.
                if (proposal.EndSeconds > 0 && proposal.RemainingTime < left)
                {
                    left = proposal.RemainingTime;
                }
            }
        }
        // With no timed offer, the timer hides and its text is cleared.
        TimerVisible = left != float.MaxValue;
        RemainingTime = TimerVisible ? Helper.SecondsToString(left) : string.Empty;
    }
}
