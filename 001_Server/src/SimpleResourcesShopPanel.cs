/*
 * Lists shop items of one item type, read from the panel data under "itemType", and lets the
 * player use them in the current city. CreateControls picks the caption for materials or
 * resources, calls the virtual spacing and top-control hooks around a scroll, and fills it once.
 * Clicks that would spend money are ignored; other clicks send Item.UseItem and listen to the
 * plugin's Waiting event until a notification other than Start arrives. The two static converters
 * map the five resource kinds to their item types and back.
 */
using System;
using System.Collections.Generic;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

/// <summary>
/// Панель магазин ресурсов и материалов
/// </summary>
public class SimpleResourcesShopPanel : CaptionPanel
{
    #region Fields

    /// <summary>
    /// Holds one ResourceItem for each item returned by GetResourceItems.
    /// </summary>
    private Scroll _scroll;
    /// <summary>
    /// Set once at creation from the panel data; both the caption and the filter in
    /// GetResourceItems depend on it.
    /// </summary>
    private ItemType _currentItemType;
    #endregion

    #region CaptionPanel

    protected override void CreateControls()
    {
        base.CreateControls();

        _currentItemType = Data.Get<ItemType>("itemType");
        if (_currentItemType == ItemType.Materials)
        {
            Caption = Language.ItemsOfResourseReplenishment_Dialog.Win_Name_Materials;
        }
        else
        {
            Caption = Language.ItemsOfResourseReplenishment_Dialog.Win_Name;
        }
        // Passing the panel itself lets a subclass place a control above the background; the base
        // hook adds nothing.
        AddTopContol(this);

        // Бэкграунд отступы и спейсер
        var bg = AddChild(new BackgroundControl());
        AddTopSpacing(bg);
        _scroll = bg.AddChild<Scroll>();
        AddBottomSpacing(bg);

        FillList();
    }

    #endregion

    /// <summary>
    /// Отступ снизу
    /// </summary>
    /// <param name="bg"></param>
    protected virtual void AddBottomSpacing(DynamicControl bg)
    {
        bg.AddChild(new VBottomBorderSpacingControl(12));
    }

    /// <summary>
    /// Отступ сверху
    /// </summary>
    /// <param name="bg"></param>
    protected virtual void AddTopSpacing(DynamicControl bg)
    {
        bg.AddChild(new VBorderSpacingControl(16));
    }

    /// <summary>
    /// Дополнительный контрол в верхней части панели, над бэкраундом
    /// </summary>
    /// <param name="bg"></param>
    protected virtual void AddTopContol(DynamicControl bg)
    {

    }

    #region List

    private void FillList()
    {
        // Если итемы используеются, то не трогаем пока
        if (BuyableItem.WaitingForUse) return;


        var items = GetResourceItems(_currentItemType);

        // The drag position is saved before the children are removed and restored after Update, so
        // a rebuild keeps the scroll where it was.
        var dragAmount = _scroll.DragAmount;
        _scroll.CleanChilds();

        foreach (var item in items)
        {
            var child = new ResourceItem("GameItem");
            child.SetItem(item);
            child.UseClick += UseClickHandler;
            _scroll.AddChild(child);
        }

        _scroll.Update();
        _scroll.ResetPosition(dragAmount);
    }

    private void UseClickHandler(BaseItem.UseItemData data)
    {
        if (data.Money)
        {
            // Не поддерживаем при нехватке ресурсов и ускорении ПМ панель с покупкой денег
            return;
        }

        SoundManager.Instance.PlaySoundByName("apply_subject", string.Empty);
        CoreBase.Server.Item.UseItem(Data.CityId, data.Item.Id);
        // Subscribed after the request is sent; WaitUseCommandHandler unsubscribes itself on the
        // first notification that is not Start.
        Server.BasePlugin.Waiting += WaitUseCommandHandler;
    }

    private void WaitUseCommandHandler(string message, CommandWaitingType command, int error)
    {
        // Start notifications keep the subscription; any other command type, End included, removes
        // it.
        if (command == CommandWaitingType.Start)
        {
            return;
        }

        Server.BasePlugin.Waiting -= WaitUseCommandHandler;
        if (command != CommandWaitingType.End)
        {
            return;
        }
    }

    /// <summary>
    /// Получить список итемов с ресурсами 
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private List<DictionaryInfo.Item> GetResourceItems(ItemType type)
    {
        var items = new List<DictionaryInfo.Item>();

        foreach (var item in CoreBase.Game.Dictionary.Items)
        {
            if (item.Value.Type != type) continue;
            if (!item.Value.IsUseShop) continue;
            // Collection items are listed only when the user already owns one.
            if (item.Value.AccessType == ItemAccessTypes.Collection && !CoreBase.Game.User.Items.ContainsKey(item.Value.Id)) continue;
            items.Add(item.Value);
        }
        // Ascending by real-money price: prices 20 and 5 compare as 20 - 5 = 15, a positive
        // result, so the item priced 5 comes first.
        items.Sort((it1, it2) => it1.RealMoney - it2.RealMoney);

        return items;
    }

    #endregion


    /// <summary>
    /// Конвертация типа ресурса в тип итема из словаря
    /// </summary>
    private static ItemType ConvertToItemType(ResourceType resourceType)
    {

        switch (resourceType)
        {
            case ResourceType.Food:
                return ItemType.FoodResource;

            case ResourceType.Wood:
                return ItemType.WoodResource;

            case ResourceType.Stone:
                return ItemType.StoneResource;

            case ResourceType.Iron:
                return ItemType.IronResource;

            case ResourceType.Silver:
                return ItemType.SilverResource;

            // Any resource kind outside the five listed maps to ItemType.None.
            default:
                return ItemType.None;
        }

    }

    /// <summary>
    /// Inverse of ConvertToItemType for the five resource item types; every other item type,
    /// Materials included, gives ResourceType.None.
    /// </summary>
    private static ResourceType ConvertToResourceType(ItemType itemType)
    {

        switch (itemType)
        {
            case ItemType.FoodResource:
                return ResourceType.Food;

            case ItemType.WoodResource:
                return ResourceType.Wood;

            case ItemType.StoneResource:
                return ResourceType.Stone;

            case ItemType.IronResource:
                return ResourceType.Iron;

            case ItemType.SilverResource:
                return ResourceType.Silver;

            default:
                return ResourceType.None;
        }
    }
}
