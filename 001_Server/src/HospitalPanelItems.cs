/// <summary>
/// Hospital panel blocks, each passing its own BuildingsPanel/Hospital path to its base
/// constructor. The over-progress block shows the city's recovery queue as a title, a remaining
/// time and a progress value. Its boost click opens the speed-up panel, and its cancel click asks
/// for confirmation before it sends the cancel request. While the confirmation dialog is up, the
/// block listens for queue removals so that a removal closes the dialog, and it stops listening
/// once the dialog is cleaned. The under-progress block does the same progress calculation with
/// colors from subclasses, and the message block refreshes its units once its controls exist.
/// </summary>
internal class HospitalHealImageBlock : DynamicControl
{
    public HospitalHealImageBlock() : base("BuildingsPanel/Hospital/HospitalHealImageBlock") { }
}

internal class HospitalOverProgressBlock : ProgressBlock
{
    public HospitalOverProgressBlock() : base("BuildingsPanel/Hospital/HospitalOverProgressBlock")
    {
    }

    /// <summary>
    /// Raised after a boost, right after the cancel dialog opens, after either answer to it, and
    /// when a queue removal closes it; it is also handed to the speed-up panel.
    /// </summary>
    public event EmptyHandler VisibilityHandler;

    public override void BoostClick()
    {
        base.BoostClick();
        PanelManager.ShowHospitalSpeedup(this.Data.CityId, this.Data.QueueKey, this.VisibilityHandler);
        if (this.VisibilityHandler != null)
            this.VisibilityHandler();
    }

    public override void CancelClick()
    {
        base.CancelClick();
        var yesText = Language.Common.Yes;
        PanelManager.OpenAlertDialog(Language.Message.Attention, Language.Message.IfInterruptProcessOfRecoveryOfWarriorsSpentResourcesWontBeRefundedYouSureYouWantToDoThis, () =>
        {
            CoreBase.Server.Recovery.CancelRecover(this.Data.CityId, this.Data.QueueKey);
            PanelManager.Back();
            // The handler removes itself on its first call, so only the next Waiting notification
            // is seen, and the canceled sound plays only if that notification is End.
            Server.BasePlugin.Waiting += WaitCancelCommandHandler;
            if (this.VisibilityHandler != null)
                this.VisibilityHandler();
        }, yesText, () =>
        {
            SoundManager.Instance.PlaySoundByName("window_close", false, string.Empty);
            PanelManager.Back();
            if (this.VisibilityHandler != null)
                this.VisibilityHandler();
        }, Language.Common.Noo, false);
        if (this.VisibilityHandler != null)
            this.VisibilityHandler();
        // Pairs the queue subscription below with its removal: once this dialog is cleaned,
        // AlertCleanedHandler unsubscribes RecoveryQueueChangedHandler.
        PanelManager.Instance.GetPanel<AlertDialog>().Cleaned += AlertCleanedHandler;
        CoreBase.Game.UnitsManager.RecoveryQueueChanged += RecoveryQueueChangedHandler;
    }

    private void WaitCancelCommandHandler(string message, CommandWaitingType command, int error)
    {
        Server.BasePlugin.Waiting -= this.WaitCancelCommandHandler;
        if (command != CommandWaitingType.End)
            return;
        SoundManager.Instance.PlaySoundByName("action_canceled", string.Empty);
    }

    private void RecoveryQueueChangedHandler(UpdateTypes type, int cityId, System.Collections.Generic.List<string> list)
    {
        // Only removals matter; a removal while an alert dialog exists closes it with Back and
        // Clean.
        if (type != UpdateTypes.Remove)
            return;
        var panel = PanelManager.Instance.GetPanel<AlertDialog>();
        if (panel == null)
            return;
        if (this.VisibilityHandler != null)
            this.VisibilityHandler();
        PanelManager.Back();
        panel.Clean();
    }

    private void AlertCleanedHandler()
    {
        CoreBase.Game.UnitsManager.RecoveryQueueChanged -= this.RecoveryQueueChangedHandler;
    }

    protected override void UpdateProgressTime()
    {
        base.UpdateProgressTime();
        if (this.Data == null) return;
        var data = DataHelper.GetRecoveryQueueData(Data.CityId);
        if (data == null)
            return;
        // The localized text is the format string, so its placeholder receives the unit count;
        // NGUI color tags wrap both parts.
        this.Title = string.Format("[E4BB5A]" + Language.Lazaret_Dialog.RecoveringWarriors + "[-]", "[FFE49C]" + Helper.FormatNumberWithSeparator(DataHelper.GetRecoveryQueueUnitsNumber(this.Data.CityId), 0, ",") +
                                                                                                   "[-]");
        this.TimeLeft = Helper.SecondsToString(data.RemainingTime, " ");
        // Ratio of elapsed to total recovery time, used as the progress bar value.
        this.ScrollValue = (data.TotalTime - data.RemainingTime) / data.TotalTime;
    }
}


public abstract class HospitalUnderProgressBlock : ProgressBlock
{
    /// <summary>
    /// Subclasses supply the opening color tags for the title text and for the unit count; each is
    /// closed with [-].
    /// </summary>
    protected abstract string GetRecoveringWarriorsColor();
    protected abstract string GetRecoveryQueueColor();
    public HospitalUnderProgressBlock() : base("BuildingsPanel/Hospital/HospitalUnderProgressBlock")
    {
    }

    protected override void UpdateProgressTime()
    {
        base.UpdateProgressTime();
        if (this.Data == null) return;
        var data = DataHelper.GetRecoveryQueueData(Data.CityId);
        if (data == null)
            return;
        this.Title = string.Format(this.GetRecoveringWarriorsColor() + Language.Lazaret_Dialog.RecoveringWarriors + "[-]", this.GetRecoveryQueueColor() +
                                                                                                                         Helper.FormatNumberWithSeparator(DataHelper.GetRecoveryQueueUnitsNumber(this.Data.CityId), 0, ",") +
                                                                                                                         "[-]");
        this.TimeLeft = Helper.SecondsToString(data.RemainingTime, " ");
        this.ScrollValue = (data.TotalTime - data.RemainingTime) / data.TotalTime;
    }
}


public class HospitalMessageBlock : MessageBlock
{
    public HospitalMessageBlock(string text) : base(text, "BuildingsPanel/Hospital/HospitalMessageBlock") { }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Refreshes the unit data once the base controls exist.
        this.UnitsUpdated();
    }
}
