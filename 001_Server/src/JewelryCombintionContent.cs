/// <summary>
/// Hosts the jewel-combination tab: an info block, a combination block and an elements block, with
/// child events routed into the info block's state. A jewel click, or SelectJewel, passes type,
/// class and count to the combination block and highlights that jewel; each combination-block
/// outcome event sets a matching info state, with a PanelData payload for ready, level-error and
/// result. IsProgressActive and the progress events follow the craft manager's jewel-craft Add and
/// Remove notices, starting active if the jewel craft queue is non-empty at creation. Becoming
/// visible outside the combine state resets all three blocks; Clean unsubscribes the handlers.
/// </summary>
public class JewelryCombintionContent : VerticalDynamicContent, ITabProgressContent
{
    public event EmptyHandler ProgressStarted;

    public event EmptyHandler ProgressFinished;

    public JewelryCombinationInfoBlock InfoBlock;
    public JewelryCombinationBlock CombinationBlock;
    public JewelryElementsBlock ElementsBlock;

    public JewelryCombintionContent()
        : base("EmptyControl", 768)
    {
    }

    public bool IsProgressActive { get; private set; }

    protected override void CreateControls()
    {
        base.CreateControls();

        AddChild(InfoBlock = new JewelryCombinationInfoBlock());
        AddChild(CombinationBlock = new JewelryCombinationBlock());
        AddChild(ElementsBlock = new JewelryElementsBlock());

        ElementsBlock.OnJewelClickEvent += ElementsBlockOnOnJewelClickEvent;
        CombinationBlock.ReadyToCompineEvent += ReadyToCompineEvent;
        CombinationBlock.NotEnoughtJewelsEvent += NotEnoughtJewelsEvent;
        CombinationBlock.MaxJewelClassEvent += MaxJewelClassEvent;
        CombinationBlock.BuildingLevelErrorEvent += BuildingLevelErrorEvent;
        CombinationBlock.ResultEvent += JewelResultEvent;
        CoreBase.Game.CraftManager.JewelCraftChanged += CraftManagerOnJewelCraftChanged;

        if (CoreBase.Game.User.JewelCraftQueue.Count != 0) 
            StartProgress();

        InfoBlock.SetState(JewelryCombinationInfoBlock.InfoState.CombineInfoBlock, null);
    }

    public void SelectJewel(int type, MaterialClassType classtype, int count)
    {
        CombinationBlock.UpdateJewels(type, classtype, count);
        ElementsBlock.HighlightChosenJewel(type, classtype);
    }

    public override void Clean()
    {
        if (ElementsBlock != null)
            ElementsBlock.OnJewelClickEvent -= ElementsBlockOnOnJewelClickEvent;

        if (CombinationBlock != null)
        {
            CombinationBlock.ReadyToCompineEvent -= ReadyToCompineEvent;
            CombinationBlock.NotEnoughtJewelsEvent -= NotEnoughtJewelsEvent;
            CombinationBlock.MaxJewelClassEvent -= MaxJewelClassEvent;
            CombinationBlock.BuildingLevelErrorEvent -= BuildingLevelErrorEvent;
            CombinationBlock.ResultEvent -= JewelResultEvent;
        }

        CoreBase.Game.CraftManager.JewelCraftChanged -= CraftManagerOnJewelCraftChanged;

        base.Clean();
    }

    private void CraftManagerOnJewelCraftChanged(UpdateTypes type, string data)
    {
        switch (type)
        {
            case UpdateTypes.Add:
                StartProgress();
                break;
            case UpdateTypes.Remove:
                StopProgress();
                break;
        }
    }

    protected override void VisibleChanged()
    {
        base.VisibleChanged();
        if (Visible && CombinationBlock != null && InfoBlock != null && InfoBlock.CurrentState != JewelryCombinationInfoBlock.InfoState.CombineInfoBlock)
        {
            InfoBlock.SetState(JewelryCombinationInfoBlock.InfoState.CombineInfoBlock, null);
            CombinationBlock.ResetValues();
            ElementsBlock.ResetJewels();
        }
    }

    private void ElementsBlockOnOnJewelClickEvent(int type, MaterialClassType classType, int count)
    {
        CombinationBlock.UpdateJewels(type, classType, count);
        ElementsBlock.HighlightChosenJewel(type, classType);
    }

    private void JewelResultEvent(int type, MaterialClassType classType)
    {
        var data = new PanelData();
        data.Set("result", classType);
        data.Set("type", type);
        InfoBlock.SetState(JewelryCombinationInfoBlock.InfoState.Result, data);
    }

    private void BuildingLevelErrorEvent(int type, MaterialClassType classType)
    {
        var data = new PanelData();
        data.Set("classType", classType);
        InfoBlock.SetState(JewelryCombinationInfoBlock.InfoState.LevelError, data);
    }

    private void MaxJewelClassEvent(int type, MaterialClassType classType)
    {
        InfoBlock.SetState(JewelryCombinationInfoBlock.InfoState.MaxJewelError, null);
    }

    private void NotEnoughtJewelsEvent(int type, MaterialClassType classType)
    {
        InfoBlock.SetState(JewelryCombinationInfoBlock.InfoState.NotEnoughtJewelError, null);
    }

    private void ReadyToCompineEvent(int type, MaterialClassType jewels, MaterialClassType result)
    {
        var data = new PanelData();
        data.Set("type", type);
        data.Set("jewels", jewels);
        data.Set("result", result);
        InfoBlock.SetState(JewelryCombinationInfoBlock.InfoState.ReadyToCombine, data);
    }

    private void StartProgress()
    {
        IsProgressActive = true;
        if (ProgressStarted != null)
            ProgressStarted();
    }

    private void StopProgress()
    {
        IsProgressActive = false;
        if (ProgressFinished != null)
            ProgressFinished();
    }
}
