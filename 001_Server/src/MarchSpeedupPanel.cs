/*
 * Speeds up a march and swaps the panel body according to the march's phase. AddSpeedupBlock sets
 * _isMarch before the base fills the list, so only SpeedupMarch items are offered, and builds two
 * hidden overlays, one for resource collection and one for fighting. The MarchSpeedupBlock reports
 * phase changes through DirectionEvent, and DirectionEventHandler shows one of the background,
 * mining or fighting controls. The information button on the mining overlay opens the city's
 * command center panel.
 */
using Data;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

// Панель для ускорения марша.
public class MarchSpeedupPanel : SpeedupPanel
{
    /// <summary>
    /// Overlay for the CollectingUnit direction; it is a child of the panel itself, not of
    /// _background, so hiding the background does not hide it.
    /// </summary>
    private DynamicControl _mining;
    /// <summary>
    /// Overlay for the Fight direction, also a direct child of the panel.
    /// </summary>
    private DynamicControl _fighting;

    #region BindSpeedupPanel

    // Оставшееся время марша
    protected override float RemainingTime
    {
        get
        {
            MarchData march = DataHelper.GetMarchData(Data.CityId, Data.QueueKey);
            return march != null ? march.RemainingTime : 0;
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        CoreBase.Server.March.SuccessSpeedUp += MarchSuccessSpeedUp;
    }

    public override void Clean()
    {
        base.Clean();

        CoreBase.Server.March.SuccessSpeedUp -= MarchSuccessSpeedUp;
    }

    void MarchSuccessSpeedUp(UpdateTypes type, MarchEventData data)
    {
        UpdateScroll();
    }

    protected override void AddSpeedupBlock()
    {
        // Must be set here because the base calls AddSpeedupBlock before FillList, and
        // GetSpeedupList chooses SpeedupMarch or SpeedupMission items by this flag.
        _isMarch = true;
        CreateMiningControl();
        CreateFightingControl();
        var speedupBlock = new MarchSpeedupBlock();
        speedupBlock.DirectionEvent += DirectionEventHandler;
        _background.AddChild(speedupBlock);
    }

    private void CreateMiningControl()
    {
        _mining = new BackgroundControl();
        _mining.Visible = false;
        AddChild(_mining);
        DynamicControl center = _mining.AddChild(new VerticalLayout(VerticalAnchor.Center));
        var infBt = new TextWithOrnamentAndButton(Language.SpeedUpProcess_Dialog.YourTroopCapturedLocation + "\n" + Language.SpeedUpProcess_Dialog.CollectingResourcesInProgress, Language.Common.Information);
        infBt.Clicked += InformationButtonClickHandler;
        center.AddChild(infBt);
    }

    private void CreateFightingControl()
    {
        _fighting = new BackgroundControl();
        _fighting.Visible = false;
        AddChild(_fighting);
        DynamicControl center = _fighting.AddChild(new VerticalLayout(VerticalAnchor.Center));
        var text = new TextWithOrnament(Language.InvadersReport_Dialog.HeroFigthWithInvaders, "[dca563]", "Common/TextWithOrnament30Font");
        center.AddChild(text);
    }

    protected override void UseClickHandler(BaseItem.UseItemData data)
    {
        SoundManager.Instance.PlaySoundByName("acceleration", string.Empty);
        CoreBase.Server.March.Speedup(Data.CityId, Data.QueueKey, data.Item.Id, data.Money);
        data.Result = true;
    }

    #endregion

    /// <summary>
    /// Directions not listed in the switch leave all three visibilities unchanged.
    /// </summary>
    private void DirectionEventHandler(MarchDirection direction)
    {
        switch (direction)
        {
            case MarchDirection.MovingToDestination:
            case MarchDirection.FinishCollecting:
            case MarchDirection.MovingToHome:
                _background.Visible = true;
                _mining.Visible = _fighting.Visible = false;
                break;
            case MarchDirection.CollectingUnit:
                _background.Visible = _fighting.Visible = false;
                _mining.Visible = true;
                break;
            case MarchDirection.Fight:
                _background.Visible = _mining.Visible = false;
                _fighting.Visible = true;
                break;
        }
    }

    private void InformationButtonClickHandler()
    {
        // Without a command center in the city the click only logs a warning; otherwise its
        // building panel opens with 3 as the second argument.
        var data = DataHelper.GetBuildingByType(DictionaryInfo.BuildingType.CommandCenter, Data.CityId);
        if (data == null)
        {
            CoreBase.LogWarning("No CommandCenter found");
            return;
        }

        PanelManager.OpenBuildingPanel(data, 3);
    }
}
