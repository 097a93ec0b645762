/*
 * Base for the speedup panels: a subclass supplies the remaining time of one queue entry, an info
 * block and the server call, and this class builds the list of speedup items around them.
 * CreateControls resolves ISpeedupPanelHelper for spacing, lets the subclass add its block, then
 * adds the scroll, fills it with pooled ResourceItem controls and starts a once-per-second check
 * of the suitable item. FrameUpdate closes the parent panel once RemainingTime is approximately
 * zero, and Clean returns the list controls to the pool.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

/// <summary>
/// Панель ускорения базовая
/// В наследуемых панелях реюзаются итемы из пула
/// </summary>
public abstract class SpeedupPanel : CaptionPanel
{
    #region Fields

    // Блок фона
    protected DynamicControl _background;
    // Скрол с ускорениями
    protected Scroll _scroll;
    // Флаг, признак марш? 
    protected bool _isMarch;
    // Признак, что панель закрывается
    private bool _isBack;

    // Helpers
    protected ISpeedupPanelHelper _helper;

    // Хинт
    HintControl _hint;

    /// <summary>
    /// Remaining time of the entry being sped up; the subclasses return 0 when the entry cannot be
    /// found, and FrameUpdate then closes the panel.
    /// </summary>
    protected abstract float RemainingTime { get; }

    /// <summary>
    /// Every ResourceItem added by FillList, in list order; a position in it is the id given to
    /// each hint target.
    /// </summary>
    private List<ResourceItem> _items = new List<ResourceItem>();
    /// <summary>
    /// Item put first by FillList; CheckSuitableItem compares the current suitable item against it.
    /// </summary>
    private DictionaryInfo.Item _lastSuitableItem;

    #endregion

    #region CaptionPanel

    protected override void CreateControls()
    {
        base.CreateControls();
        _helper = IoCSetup.Resolve<ISpeedupPanelHelper>();

        _helper.BeforeBackgroundSpacing(this);

        _background = new BackgroundControl();
        AddChild(_background);

        _helper.BackgroundTopSpacing(_background);

        // Runs before the scroll exists, so the subclass block sits above the list, and before
        // FillList, so a flag it sets, such as the march panel's _isMarch, changes which items are
        // listed.
        AddSpeedupBlock();

        _scroll = new Scroll();
        _background.AddChild(_scroll);
        _helper.AfterScrollSpacing(this);

        // Название окна
        Caption = Language.SpeedUpProcess_Dialog.Win_Name;
        // The hint must exist before FillList, which registers competition bonus icons as its
        // targets.
        _hint = new HintControl(_scroll.Instance, 50);
        FillList();
        CheckSuitableItem();
    }

    public override void Clean()
    {
        if (_hint != null)
        {
            _hint.Clean();
            _hint = null;
        }
        SaveItemsToPool();
        base.Clean();
    }

    #region Actions

    // Добавление блока с информацией о ускоряемом айтеме
    protected abstract void AddSpeedupBlock();

    // Отработка кнопки потратить
    protected abstract void UseClickHandler(BaseItem.UseItemData data);

    #endregion

    #endregion

    #region Update

    // Обновление скрола с предметами для ускорения.
    protected void UpdateScroll()
    {
        UpdateSuitable();
    }

    /// <summary>
    /// Marks as selected and suitable only the child whose dictionary item equals the current
    /// suitable item, clears the mark on every other child, and hides the buy button and price of
    /// collection items.
    /// </summary>
    private void UpdateSuitable()
    {
        var childs = _scroll.GetChilds<ResourceItem>();
        var lastItem = GetSuitableItem();

        foreach (var child in childs)
        {
            if (child.Item.AccessType == ItemAccessTypes.Collection)
            {
                child.BuyAndUseButtonVisible = false;
                child.PriceVisible = false;
            }

            if (child.Item == lastItem)
            {
                child.Selected = true;
                child.SuitableMarkVisible = true;
            }
            else
            {
                child.Selected = false;
                child.SuitableMarkVisible = false;
            }
        }
    }
    private DictionaryInfo.Item GetSuitableItem()
    {
        // Получаем список итемов
        List<DictionaryInfo.Item> items = new List<DictionaryInfo.Item>();
        foreach (var obj in CoreBase.Game.Dictionary.Items)
        {
            if (_isMarch && obj.Value.Type != ItemType.SpeedupMarch) continue;
            if (!_isMarch && obj.Value.Type != ItemType.SpeedupMission) continue;
            if (obj.Value.AccessType == ItemAccessTypes.Collection && !CoreBase.Game.User.Items.ContainsKey(obj.Value.Id)) continue;

            items.Add(obj.Value);
        }

        DictionaryInfo.Item nowItem = DataHelper.FindSuitableItem(items, RemainingTime);
        items.Remove(nowItem);
        items.Sort((def1, def2) => def1.SortId - def2.SortId);
        List<DictionaryInfo.Item> sortedList = new List<DictionaryInfo.Item>();
        sortedList.Add(nowItem);
        sortedList.AddRange(items);

        // sortedList always starts with nowItem, so the result is exactly what FindSuitableItem
        // returned, null included.
        return sortedList.Count > 0 ? sortedList[0] : null;
    }


    #endregion

    #region List

    private void FillList()
    {
        // Layout updates stay locked while the children are added and are unlocked before the
        // scroll is updated and moved to the top.
        LockUpdate(true);
        SaveItemsToPool();

        List<DictionaryInfo.Item> items = GetSpeedupList();

        //Выделяем один итем
        bool flagSelected = true;
        foreach (var item in items)
        {
            // A pooled control is reused when the pool has one; a new one is created only when it
            // returns null.
            var child = PoolManager.Instance.GetControl<ResourceItem>();
            if (child == null) child = new ResourceItem("GameItem");

            child.SetItem(item);

            // Only the first child, the suitable item placed first by GetSpeedupList, starts
            // selected.
            child.Selected = flagSelected;
            child.UseClick += UseClickHandler;
            _scroll.AddChild(child);
            _helper.ListItemSpacing(_scroll);
            _items.Add(child);
            flagSelected = false;

            if (child.CompetitionBonus)
            {
                var itemRoot = child.Instance.transform.Find("Background/Image").gameObject;
                var targObj = child.Instance.transform.Find("Background/Image/IconContainer/CompetitionBonus").gameObject;
                // _items.Count - 1 is this child's position in _items, which HintClick later reads
                // through _hint.ActiveTarget.Id to get its bonus value.
                _hint.RegisterTarget(targObj, itemRoot, _scroll, HintClick, null, 5, _items.Count - 1, 720);
            }
        }

        LockUpdate(false);
        _scroll.Update();
        _scroll.ScrollToPosition(0);
    }

    void HintClick()
    {
        var data = new PanelData();
        // Language.Common.SpeedUpOn is used as a format string whose first placeholder receives
        // the bonus value wrapped in color tags.
        data.Set("text", string.Format("[FFE49C]" + Language.Common.SpeedUpOn, "[-][FEDF03]" + _items[_hint.ActiveTarget.Id].CompetitionBonusValue + "[-]"));
        _hint.SetData(data);
    }

    private void SaveItemsToPool()
    {
        // Удаляем итемы ускорения из скрола и заносим в пулл
        _scroll.AddChildsToPool<BaseItem>();
        _scroll.CleanChilds();
    }

    private List<DictionaryInfo.Item> GetSpeedupList()
    {
        // Получаем список итемов
        List<DictionaryInfo.Item> items = new List<DictionaryInfo.Item>();
        foreach (var obj in CoreBase.Game.Dictionary.Items)
        {
            if (_isMarch && obj.Value.Type != ItemType.SpeedupMarch) continue;
            if (!_isMarch && obj.Value.Type != ItemType.SpeedupMission) continue;
            if (obj.Value.AccessType == ItemAccessTypes.Collection && !CoreBase.Game.User.Items.ContainsKey(obj.Value.Id)) continue;

            items.Add(obj.Value);
        }
        DictionaryInfo.Item nowItem = DataHelper.FindSuitableItem(items, RemainingTime);
        items.Remove(nowItem);
        // Final order: suitable item first, then the rest by Value descending, with items worth
        // more than the suitable one moved to the end. Example: suitable 60 and others 300, 30, 5
        // give 60, 30, 5, 300.
        items.Sort((def1, def2) => def2.Value - def1.Value);

        _lastSuitableItem = nowItem;

        // Перебрасываем итемы со значением больше, чем у подходящего, в низ
        List<DictionaryInfo.Item> temp = new List<DictionaryInfo.Item>();
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].Value > nowItem.Value)
            {
                temp.Add(items[i]);
                items.Remove(items[i]);
                // Removal shifts the later items down by one, so the index steps back to examine
                // the element now at i.
                i--;
            }
        }
        temp.Sort((def1, def2) => def2.Value - def1.Value);
        items.AddRange(temp);

        List<DictionaryInfo.Item> sortedList = new List<DictionaryInfo.Item>{nowItem};
        sortedList.AddRange(items);

        return sortedList;
    }

    /// <summary>
    /// Reschedules itself every second through Helper.Wait; the chain ends once the panel is
    /// cleaning or the game is not started.
    /// </summary>
    private void CheckSuitableItem()
    {
        if (IsCleaning)
        {
            return;
        }

        if (!CoreBase.Game.IsStarted)
        {
            return;
        }

        // _lastSuitableItem is set only by FillList, so the comparison is against the item chosen
        // when the list was built.
        if (_lastSuitableItem != GetSuitableItem())
        {
            UpdateSuitable();
        }

        Helper.Wait(1f, CheckSuitableItem, null);
    }

    protected override void FrameUpdate()
    {
        base.FrameUpdate();

        if (IsCleaning)
        {
            return;
        }

        // первая операция - проверка на закрытие
        if (!CoreBase.Game.IsStarted)
        {
            return;
        }

        // Closes the parent panel once the remaining time is approximately zero, which also covers
        // a subclass returning 0 for a missing entry.
        if (!Mathf.Approximately(RemainingTime, 0f) || IsCleaning)
            return;

        PanelManager.Close(ParentPanel);
    }

    #endregion
}
