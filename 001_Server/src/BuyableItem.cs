/*
 * Adds a real-money price and two purchase flows to BaseItem. Buy runs the validator and the money
 * check and then requests BuyItem. BuyAndUse also goes through the boost and skin confirmation
 * dialogs and the UseClick handlers before ForceBuyAndUse requests BuyAndUseItem. The static
 * WaitingForUse flag, shared by all instances, blocks further buy-and-use calls until
 * WaitUseCommandHandler sees the command leave the None state.
 */
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using UnityEngine.Assertions;

public class BuyableItem : BaseItem
{
    //--------------------------------------------------------------------------
    public static bool WaitingForUse { get; private set; }
    //--------------------------------------------------------------------------
    //Property Price
    private readonly EZData.Property<string> _privatePriceProperty = new EZData.Property<string>();
    public BuyableItem(string prefabName = "GameItem"):base(prefabName){ }
    
    public EZData.Property<string> PriceProperty
    {
        get{return _privatePriceProperty;}
    }
    
    public string Price
    {
        get{return PriceProperty.GetValue();}
        set{PriceProperty.SetValue(value);}
    }
    //Property PriceVisible
    private readonly EZData.Property<bool> _privatePriceVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> PriceVisibleProperty
    {
        get{return _privatePriceVisibleProperty;}
    }
    
    public bool PriceVisible
    {
        get{return PriceVisibleProperty.GetValue();}
        set{PriceVisibleProperty.SetValue(value);}
    }
    //--------------------------------------------------------------------------
    public virtual void Buy()
    {
        // Ignored while the panel is being cleaned or the server plugin is waiting for a command.
        if(IsPanelCleaning || Server.BasePlugin.IsWaitCommand)
            return;

        if (ActionValidator != null)
        {
            ActionValidator.ValidateBuy(Item, BuyValidated);
        }
        else
        {
            BuyValidated(true);
        }
    }

    private void BuyValidated(bool result)
    {
        // Checked again because the validator may answer later, after the state has changed.
        if(!result || IsPanelCleaning || Server.BasePlugin.IsWaitCommand)
            return;

        // For example, 40 money against a price of 50 records the billing trigger and opens the
        // not-enough-money dialog with the 50.
        if (CoreBase.Game.User.Money < Item.RealMoney)
        {
            BillingStatistics.SetTriggerType(DepositTriggerType.AttemptToBuyItem, Item.Id.ToString());
            PanelManager.OpenNotEnoughtMoneyDialog(null, null, Item.RealMoney);
            return;
        }

        SoundManager.Instance.PlaySoundByName("purchase");
        CoreBase.Server.Item.BuyItem(Item.Id, true);
    }

    public void BuyAndUse()
    {
        if(IsPanelCleaning || Server.BasePlugin.IsWaitCommand)
            return;

        if (WaitingForUse)
            return;

        if (ActionValidator != null)
        {
            ActionValidator.ValidateBuyAndUse(Item, BuyAndUseValided);
        }
        else
        {
            BuyAndUseValided(true);
        }
    }

    protected virtual void BuyAndUseValided(bool result)
    {
        if (!result || IsPanelCleaning || Server.BasePlugin.IsWaitCommand)
            return;

        // The flag is checked again because the validator callback can arrive after another
        // buy-and-use has started.
        if (WaitingForUse)
            return;

        if (CoreBase.Game.User.Money < Item.RealMoney)
        {
            BillingStatistics.SetTriggerType(DepositTriggerType.AttemptToBuyAndUseItem, Item.Id.ToString());
            PanelManager.OpenNotEnoughtMoneyDialog(null, null, Item.RealMoney);
            return;
        }

        if (DataHelper.HasToReActiveBoost(Item))
        {
            // Confirming goes straight to ForceBuyAndUse, skipping the UseClick handlers.
            PanelManager.ShowActivateBoostDialog(Item, DataHelper.ItemTypeToBoostType(Item.Type), ForceBuyAndUse);
            SoundManager.Instance.PlaySoundByName("click_base");
            return;
        }

        // Same rule as BaseItem.UseCitySkin: only a different active skin triggers the dialog.
        if (Item.Type == ItemType.Skin &&
            CoreBase.Game.User.CurrentCity.BoostSkin != null &&
            CoreBase.Game.User.CurrentCity.BoostSkin.Skin.Id != Item.Value)
        {
            PanelManager.ShowHasAlreadyActivatedBoostDialog(Item, ForceBuyAndUse);
            SoundManager.Instance.PlaySoundByName("click_base");
            return;
        }

        // A UseClick handler that sets Result true takes over the purchase; otherwise the request
        // is sent here.
        if (FireUseClick(true))
            return;

        SoundManager.Instance.PlaySoundByName("purchase");
        ForceBuyAndUse();
    }

    public void ForceBuyAndUse()
    {
        if (Item != null)
        {
            // The flag and the handler are set before the request, so the server's waiting
            // notifications reach WaitUseCommandHandler.
            WaitingForUse = true;
            Server.BasePlugin.Waiting += WaitUseCommandHandler;
            CoreBase.Server.Item.BuyAndUseItem(Item.Id, CoreBase.Game.User.CurrentCityId);
        }
    }

    protected override void UpdateUserData()
    {
        base.UpdateUserData();

        if(Item != null)
            Price = Helper.FormatNumberWithSeparator(Item.RealMoney);
    }
    
    /// <summary>
    /// Detaches itself on the first notification. Any state other than End clears the flag; End
    /// hands off to the use handler and calls Use.
    /// </summary>
    private void WaitBuyCommandHandler(string message, CommandWaitingType command, int error)
    {
        Server.BasePlugin.Waiting -= WaitBuyCommandHandler;

        if (command != CommandWaitingType.End)
        {
            WaitingForUse = false;
            return;
        }
        Server.BasePlugin.Waiting += WaitUseCommandHandler;
        Use();
    }

    private void WaitUseCommandHandler(string msg, CommandWaitingType cmd, int error)
    {
        CoreBase.LogVerbose("Buyable item: wait use command: msg={0}, cmd={1}", msg, cmd);

        // None is ignored and the handler stays attached. Any other state clears the flag and
        // detaches the handler, and only End refreshes the count and price.
        if (cmd == CommandWaitingType.None)
            return;

        WaitingForUse = false;
        Server.BasePlugin.Waiting -= WaitUseCommandHandler;

        if (cmd != CommandWaitingType.End)
            return;
        
        UpdateUserData();
    }
}
