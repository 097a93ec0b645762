/// <summary>
/// Detail view for the reinforcement stored under "reinforce" in the panel data. It lays out a
/// flexible background with a scroll holding the info and army blocks, followed by a send-back
/// button. The button opens a yes/no alert naming the sender. Yes runs SendBack, which asks the
/// server to return that reinforcement for the panel's city and then goes back, while No just goes
/// back. While alive, the view listens to MarchManager.DefenceChanged and closes itself when that
/// reinforcement is removed for this city. FillPanel needs _scroll, so it runs after the scroll is
/// added, and Clean unsubscribes before base cleanup.
/// </summary>
public class EmbassyItemSelectedContent : DynamicControl
{
    private Scroll _scroll;

    public EmbassyItemSelectedContent()
        : base(null)
    {
    }

    protected override void CreateControls()
    {
        IsFlexibleWidth = IsFlexibleHeight = true;

        base.CreateControls();

        var container = AddChild(new BackgroundControl(14));

        container.AddChild(new VBorderSpacingControl(20));
        _scroll = container.AddChild<Scroll>();
        FillPanel();

        var data = Data.Get<Data.ReinforceData>("reinforce");

        var sendBackButton = container.AddChild<EmbassySendBackButton>();
        sendBackButton.Clicked += () =>
        {
            PanelManager.OpenAlertDialog(
                Language.Message.Attention,
                string.Format(Language.Message.YouSureYouWantToRefuseFromReinforcementsOfJarlNAndSendHisForcesBack, data.User.Name),
                SendBack, Language.Common.Yes,
                PanelManager.Back, Language.Common.Noo,
                false);
        };
        container.AddChild(new VBorderSpacingControl(11));
        
        CoreBase.Game.MarchManager.DefenceChanged += DefenceChangedHandler;
    }

    private void SendBack()
    {
        var reinforce = Data.Get<Data.ReinforceData>("reinforce");
        CoreBase.Server.March.ReturnDefence(Data.CityId, reinforce.Key);
        PanelManager.Back();
    }

    public override void Clean()
    {
        CoreBase.Game.MarchManager.DefenceChanged -= DefenceChangedHandler;

        base.Clean();
    }

    private void DefenceChangedHandler(UpdateTypes type, int cityId, System.Collections.Generic.List<string> list)
    {
        if (Data == null)
        {
            return;
        }

        if (Data.CityId != cityId)
        {
            return;
        }

        var reinforce = Data.Get<Data.ReinforceData>("reinforce");
        if (!list.Contains(reinforce.Key))
        {
            return;
        }

        if (type == UpdateTypes.Remove)
        {
            PanelManager.Back();
        }
    }

    private void FillPanel()
    {
        var reinforce = Data.Get<Data.ReinforceData>("reinforce");

        ScrollAddChild(new ReinforceInfoBlock(reinforce));
        ScrollAddChild(new VBorderSpacingControl(8));
        ScrollAddChild(new ReinforceArmyBlock(reinforce, true, string.Empty));
        ScrollAddChild(new VBorderSpacingControl(20));
    }

    private void ScrollAddChild(DynamicControl control)
    {
        _scroll.AddChild(control);
    }
}
