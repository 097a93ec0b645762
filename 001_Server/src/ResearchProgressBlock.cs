/*
 * Shows a research that sits in the queue, with remaining time, a progress bar, and cancel,
 * speed-up, free-completion and alliance-help actions. ResearchUpdated finds the queue entry for
 * the research type and caches it in _queueData. UpdateProgressTime and the click handlers then
 * work from that cached entry. When no entry exists the block hides and can close its panel.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;

public class ResearchProgressBlock : ProgressBlock
{
    ResearchData _queueData;

    public ResearchProgressBlock() : base("Blocks/Progress") {}

    protected override void ResearchUpdated()
    {
        base.ResearchUpdated();

        if (Data == null)
        {
            return;
        }

        ResearchType researhType = Data.Get<ResearchType>("researchType");

        ResearchData researchData = ResearchManager.FindResearchQueueByType(researhType);
        if (researchData == null)
        {
            Visible = false;
            // When closePanelAfterComplete is set in Data, the panel closes once the research is
            // no longer queued.
            if (Data.Get<bool>("closePanelAfterComplete"))
            {
                PanelManager.Close(ParentPanel);
            }
            return;
        }

        _queueData = researchData;

        Visible = true;

        Description = Language.Researches_Dialog.ResearchInProgress;
    }

    protected override void UpdateProgressTime()
    {
        if (_queueData == null)
        {
            return;
        }

        // Free completion is offered once the remaining time drops below the free speed-up
        // threshold. Progress is the elapsed share: total 600 s with 150 s left gives 0.75.
        FreeBoostEnabled = _queueData.RemainingTime < DataHelper.GetFreeSpeedupSeconds();
        TimeLeft = Helper.SecondsToString(_queueData.RemainingTime, " ");
        ScrollValue = (_queueData.TotalTime - _queueData.RemainingTime) / _queueData.TotalTime;
        // Help needs free completion to be off, no earlier help request for this queue key, and an
        // alliance with a positive id. IsHelpAvailable is read only when free completion is off.
        HelpEnabled = !FreeBoostEnabled && IsHelpAvailable
                      && CoreBase.Game.User.Alliance != null && CoreBase.Game.User.Alliance.Id > 0;
    }

    public override void CancelClick()
    {
        base.CancelClick();
        PanelManager.ShowCancelResearch(_queueData.QueueKey);
    }

    public override void BoostClick()
    {
        base.BoostClick();
        PanelManager.ShowResearchSpeedup(_queueData.QueueKey);
    }

    public override void FreeBoostClick()
    {
        base.FreeBoostClick();
        if (_queueData == null || _queueData.FreeAccelerateDisabled())
        {
            return;
        }

        CoreBase.Server.Research.Complete(_queueData.QueueKey);
    }

    public override bool IsHelpAvailable
    {
        get { return !CoreBase.Game.User.ContainsUserHelpRequest(HelpType.Research, _queueData.QueueKey, 0); }
    }

    public override void HelpClick()
    {
        SoundManager.Instance.PlaySoundByName("help_button");
        CoreBase.Server.Alliance.RequestResearchHelp(_queueData.QueueKey);
    }
}
