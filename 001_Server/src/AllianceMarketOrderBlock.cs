/*
 * Lets the user choose how many units of one alliance-market item to procure with valour points
 * (substate 1) or buy with loyalty points (any other substate), then sends that amount to the
 * server. CreateControls reads the item from panel data, fills the bound labels and works out the
 * starting count. Later changes come from the plus and minus buttons, held buttons in FrameUpdate,
 * the typed number, the slider or an alliance update, and they pass through UpdateUnitsHireValues.
 * That method recomputes the maximum, syncs the slider and text, and refreshes the price. Three
 * one-pass flags record which source started a change, so the slider and the count do not
 * overwrite each other. Order and Buy check balances before calling the server and closing the
 * panel.
 */
using UnityEngine;

public class AllianceMarketOrderBlock : DynamicControl
{
    /// <summary>
    /// Hold delay for repeat steps, in whole seconds of Time.time truncated to int. The real wait
    /// after a press is therefore between just over zero and one second, depending on where in the
    /// current second the press began.
    /// </summary>
    private const int DELAY_TIME = 1;

    /// <summary>
    /// Fraction of MaxItemsNumber added or removed per repeat step while a button is held (see
    /// FrameUpdate).
    /// </summary>
    private const float COUNTER_DELTA = 0.01f;

    /// <summary>
    /// Cleared by WaitUseCommandHandler once a command state other than None arrives.
    /// </summary>
    protected bool _waitingForUse;

    /// <summary>
    /// Read from panel data under "item" in CreateControls. Order, Buy, the price and the maximum
    /// all read it, so CreateControls must have run first.
    /// </summary>
    private DictionaryInfo.Item _item;

    /// <summary>
    /// _isUpdateByButtons, _isUpdateByInput and _isUpdateBySlider tell UpdateUnitsHireValues and
    /// SliderValuePropertyOnChange which source started the current change. UpdateUnitsHireValues
    /// resets all three at its end.
    /// </summary>
    private bool _isUpdateByButtons;

    /// <summary>
    /// Upper bound for the count, recomputed on each UpdateUnitsHireValues pass from balance, unit
    /// price and, in loyalty mode, stock. The plus button, the held-button step and the slider all
    /// scale to it.
    /// </summary>
    private int MaxItemsNumber;

    /// <summary>
    /// 1 selects valour-point procurement (see CatalogSubstate); any other value selects
    /// loyalty-point buying.
    /// </summary>
    private int _substate;

    /// <summary>
    /// Set in CreateControls when the balance cannot cover even one unit. It fixes the starting
    /// count at 0 and makes ClearInput do nothing.
    /// </summary>
    private bool _notEnoughPoints;

    private bool _isUpdateByInput;

    private bool _isUpdateBySlider;

    /// <summary>
    /// Backing stores for the bound view values. SelectedItemsNumber and SliderValue also drive
    /// logic through the OnChange handlers subscribed in CreateControls.
    /// </summary>
    private readonly EZData.Property<int> _privateSelectedItemsNumberProperty = new EZData.Property<int>();

    private readonly EZData.Property<Texture2D> _privateImageProperty = new EZData.Property<Texture2D>();

    private readonly EZData.Property<string> _privateCountLabelProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateCancelButtonTextProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateOrderButtonTextProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privatePriceProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privatePriceLabelProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateItemDescriptionProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateItemNameProperty = new EZData.Property<string>();

    private readonly EZData.Property<float> _privateSliderValueProperty = new EZData.Property<float>();

    private readonly EZData.Property<string> _privateItemsValuesProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privateSelectedItemsTextProperty = new EZData.Property<string>();

    private readonly EZData.Property<bool> _privateOrderVisibleProperty = new EZData.Property<bool>();

    private readonly EZData.Property<bool> _privateBuyVisibleProperty = new EZData.Property<bool>();

    private readonly EZData.Property<string> _privateBuyButtonTextProperty = new EZData.Property<string>();

    private readonly EZData.Property<string> _privatePointsIconProperty = new EZData.Property<string>();

    private readonly EZData.Property<bool> _privateDisabledBtnVisibleProperty = new EZData.Property<bool>();

    private readonly EZData.Property<bool> _privateDisabledThumbVisibleProperty = new EZData.Property<bool>();

    private readonly EZData.Property<string> _privateDisabledButtonTextProperty = new EZData.Property<string>();

    /// <summary>
    /// Loads the order prefab; substate fixes the points mode for the block's lifetime.
    /// </summary>
    public AllianceMarketOrderBlock(int substate) : base("AlliancePanel/AllianceMarket/AllianceMarketOrder")
    {
        _substate = substate;
    }

    /// <summary>
    /// Held-button state: set by the press-start methods, cleared by the press-end methods, and
    /// polled by FrameUpdate each frame.
    /// </summary>
    private bool IsMinusPressed
    {
        get;
        set;
    }

    private bool IsPlusPressed
    {
        get;
        set;
    }

    /// <summary>
    /// TickCounter holds the whole second of the last press start; DeltaCounter counts frames
    /// between repeat steps.
    /// </summary>
    private int TickCounter
    {
        get;
        set;
    }

    private int DeltaCounter
    {
        get;
        set;
    }

    public EZData.Property<int> SelectedItemsNumberProperty
    {
        get { return _privateSelectedItemsNumberProperty; }
    }

    public int SelectedItemsNumber
    {
        get { return SelectedItemsNumberProperty.GetValue(); }
        set { SelectedItemsNumberProperty.SetValue(value); }
    }

    public EZData.Property<Texture2D> ImageProperty
    {
        get { return _privateImageProperty; }
    }

    public Texture2D Image
    {
        get { return ImageProperty.GetValue(); }
        set { ImageProperty.SetValue(value); }
    }

    public EZData.Property<string> CountLabelProperty
    {
        get { return _privateCountLabelProperty; }
    }

    public string CountLabel
    {
        get { return CountLabelProperty.GetValue(); }
        set { CountLabelProperty.SetValue(value); }
    }

    public EZData.Property<string> CancelButtonTextProperty
    {
        get { return _privateCancelButtonTextProperty; }
    }

    public string CancelButtonText
    {
        get { return CancelButtonTextProperty.GetValue(); }
        set { CancelButtonTextProperty.SetValue(value); }
    }

    public EZData.Property<string> OrderButtonTextProperty
    {
        get { return _privateOrderButtonTextProperty; }
    }

    public string OrderButtonText
    {
        get { return OrderButtonTextProperty.GetValue(); }
        set { OrderButtonTextProperty.SetValue(value); }
    }

    public EZData.Property<string> PriceProperty
    {
        get { return _privatePriceProperty; }
    }

    public string Price
    {
        get { return PriceProperty.GetValue(); }
        set { PriceProperty.SetValue(value); }
    }

    public EZData.Property<string> PriceLabelProperty
    {
        get { return _privatePriceLabelProperty; }
    }

    public string PriceLabel
    {
        get { return PriceLabelProperty.GetValue(); }
        set { PriceLabelProperty.SetValue(value); }
    }

    public EZData.Property<string> ItemDescriptionProperty
    {
        get { return _privateItemDescriptionProperty; }
    }

    public string ItemDescription
    {
        get { return ItemDescriptionProperty.GetValue(); }
        set { ItemDescriptionProperty.SetValue(value); }
    }

    public EZData.Property<string> ItemNameProperty
    {
        get { return _privateItemNameProperty; }
    }

    public string ItemName
    {
        get { return ItemNameProperty.GetValue(); }
        set { ItemNameProperty.SetValue(value); }
    }

    public EZData.Property<float> SliderValueProperty
    {
        get { return _privateSliderValueProperty; }
    }

    public float SliderValue
    {
        get { return SliderValueProperty.GetValue(); }
        set { SliderValueProperty.SetValue(value); }
    }

    public EZData.Property<string> ItemsValuesProperty
    {
        get { return _privateItemsValuesProperty; }
    }

    public string ItemsValues
    {
        get { return ItemsValuesProperty.GetValue(); }
        set { ItemsValuesProperty.SetValue(value); }
    }

    public EZData.Property<string> SelectedItemsTextProperty
    {
        get { return _privateSelectedItemsTextProperty; }
    }

    public string SelectedItemsText
    {
        get { return SelectedItemsTextProperty.GetValue(); }
        set { SelectedItemsTextProperty.SetValue(value); }
    }

    public EZData.Property<bool> OrderVisibleProperty
    {
        get { return _privateOrderVisibleProperty; }
    }

    public bool OrderVisible
    {
        get { return OrderVisibleProperty.GetValue(); }
        set { OrderVisibleProperty.SetValue(value); }
    }

    public EZData.Property<bool> BuyVisibleProperty
    {
        get { return _privateBuyVisibleProperty; }
    }

    public bool BuyVisible
    {
        get { return BuyVisibleProperty.GetValue(); }
        set { BuyVisibleProperty.SetValue(value); }
    }

    public EZData.Property<string> BuyButtonTextProperty
    {
        get { return _privateBuyButtonTextProperty; }
    }

    public string BuyButtonText
    {
        get { return BuyButtonTextProperty.GetValue(); }
        set { BuyButtonTextProperty.SetValue(value); }
    }

    public EZData.Property<string> PointsIconProperty
    {
        get { return _privatePointsIconProperty; }
    }

    public string PointsIcon
    {
        get { return PointsIconProperty.GetValue(); }
        set { PointsIconProperty.SetValue(value); }
    }

    public EZData.Property<bool> DisabledBtnVisibleProperty
    {
        get { return _privateDisabledBtnVisibleProperty; }
    }

    public bool DisabledBtnVisible
    {
        get { return DisabledBtnVisibleProperty.GetValue(); }
        set { DisabledBtnVisibleProperty.SetValue(value); }
    }

    public EZData.Property<bool> DisabledThumbVisibleProperty
    {
        get { return _privateDisabledThumbVisibleProperty; }
    }

    public bool DisabledThumbVisible
    {
        get { return DisabledThumbVisibleProperty.GetValue(); }
        set { DisabledThumbVisibleProperty.SetValue(value); }
    }

    public EZData.Property<string> DisabledButtonTextProperty
    {
        get { return _privateDisabledButtonTextProperty; }
    }

    public string DisabledButtonText
    {
        get { return DisabledButtonTextProperty.GetValue(); }
        set { DisabledButtonTextProperty.SetValue(value); }
    }

    /// <summary>
    /// Checks the valour balance first, then rejects a zero count, and only then sends the
    /// procurement request. The panel closes right after the request, without waiting for a reply.
    /// </summary>
    public void Order()
    {
        // Example: unit price 40, count 3, balance 100 gives a total of 120, which is over 100, so
        // the alert shows. The unit-price test makes a zero count with an unaffordable price show
        // this alert rather than the zero-amount one.
        if (SelectedItemsNumber * _item.ValourPoints > CoreBase.Game.User.ValourPoints ||
            _item.ValourPoints > CoreBase.Game.User.ValourPoints)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                Language.Message.NotEnoughPointsOfValorForMakingOrder,
                PanelManager.Back,
                Language.Common.Close,
                null,
                null,
                false);
            return;
        }

        if (SelectedItemsNumber == 0)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                Language.Message.NecessaryPointAmountPurchasedItem,
                PanelManager.Back,
                Language.Common.Close,
                null,
                null,
                false);
            return;
        }

        CoreBase.Server.Alliance.AllianceItemOrder(_item.Id, SelectedItemsNumber);
        PanelManager.Back();
    }


    /// <summary>
    /// Same checks and flow as Order, but against loyalty points and the item's loyalty price,
    /// sending a buy request instead.
    /// </summary>
    public void Buy()
    {
        if (SelectedItemsNumber * _item.LoyaltyPoints > CoreBase.Game.User.LoyaltyPoints ||
            _item.LoyaltyPoints > CoreBase.Game.User.LoyaltyPoints)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                (string) Language.Message.Warnings[91],
                PanelManager.Back,
                Language.Common.Close,
                null,
                null,
                false);
            return;
        }

        if (SelectedItemsNumber == 0)
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention,
                Language.Message.NecessaryPointAmountPurchasedItem,
                PanelManager.Back,
                Language.Common.Close,
                null,
                null,
                false);
            return;
        }

        CoreBase.Server.Alliance.AllianceItemBuy(_item.Id, SelectedItemsNumber);
        PanelManager.Back();
    }

    public void Cancel()
    {
        SoundManager.Instance.PlaySoundByName("window_close", string.Empty);
        PanelManager.Back();
    }

    /// <summary>
    /// Resets the count to 0 and marks the pass as input-driven, so UpdateUnitsHireValues moves the
    /// slider to 0 from the count. When the balance covers no unit, the count is already 0 and the
    /// call is ignored.
    /// </summary>
    public void ClearInput()
    {
        if (_notEnoughPoints)
        {
            return;
        }

        SelectedItemsNumber = 0;

        SelectedItemsText = string.Empty;
        _isUpdateByInput = true;
        // The argument is only read on the button branch, which the input flag rules out here.
        UpdateUnitsHireValues(1);
    }

    /// <summary>
    /// A click steps by one. Holding is handled separately through the press start and end methods
    /// and FrameUpdate.
    /// </summary>
    public void MinusClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base", false, string.Empty);
        UpdateUnitsHireValueByMinusButton(1);
    }

    public void PlusClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base", false, string.Empty);
        UpdateUnitsHireValueByPlusButton(1);
    }

    /// <summary>
    /// Starts hold-to-repeat: stores the current whole second so FrameUpdate waits DELAY_TIME, and
    /// restarts the frame counter.
    /// </summary>
    public void MinusPressStart()
    {
        IsMinusPressed = true;
        TickCounter = (int) Time.time;
        DeltaCounter = 0;
    }

    public void MinusPressEnd()
    {
        IsMinusPressed = false;
    }

    public void PlusPressStart()
    {
        IsPlusPressed = true;
        TickCounter = (int) Time.time;
        DeltaCounter = 0;
    }

    public void PlusPressEnd()
    {
        IsPlusPressed = false;
    }

    /// <summary>
    /// Converts the pointer's screen x into a fraction of the pressed widget's width. The left edge
    /// is the screen centre plus the widget's relative centre minus half its width. Example: screen
    /// width 1000, centre offset 0, width 400 gives a left edge of 300, so a tap at x 400 sets
    /// 0.25.
    /// </summary>
    public void SliderClick()
    {
        // Mobile reads the first touch; other platforms read the mouse.
        float inputPos = Application.isMobilePlatform
            ? Input.GetTouch(0).position.x
            : Input.mousePosition.x;

        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(UICamera.mainCamera.transform,
            UICamera.currentTouch.current.transform);
        float min = bounds.center.x + 0.5f * (Screen.width - bounds.size.x);
        float total = bounds.size.x;
        SliderValue = (inputPos - min) / total;
        // With the slider flag cleared, UpdateUnitsHireValues sets the slider from the current
        // count, so it lands on the position of a whole number of items.
        _isUpdateBySlider = false;
        UpdateUnitsHireValues(SelectedItemsNumber);
    }

    /// <summary>
    /// Runs hold-to-repeat. It does nothing unless a button is held, and it waits until the
    /// whole-second clock has moved DELAY_TIME past the press. After that it applies one step every
    /// sixth frame, as DeltaCounter runs 0 to 5. If both buttons are held, both steps apply in the
    /// same frame.
    /// </summary>
    protected override void FrameUpdate()
    {
        base.FrameUpdate();

        if (!IsMinusPressed && !IsPlusPressed)
        {
            return;
        }

        if ((int) Time.time - TickCounter < DELAY_TIME)
        {
            return;
        }

        // Step is 1% of the maximum, truncated, and never below 1. Example: a max of 80 gives 0.8,
        // so the step is 1; a max of 450 gives 4.5, so the step is 4.
        int deltaCount = COUNTER_DELTA * MaxItemsNumber < 1f
            ? 1
            : (int) (COUNTER_DELTA * MaxItemsNumber);

        if (DeltaCounter < 5)
        {
            DeltaCounter++;
            return;
        }

        DeltaCounter = 0;
        
        if (IsMinusPressed)
        {
            UpdateUnitsHireValueByMinusButton(deltaCount);
        }

        if (IsPlusPressed)
        {
            UpdateUnitsHireValueByPlusButton(deltaCount);
        }
    }

    /// <summary>
    /// Removes the three handlers CreateControls adds; otherwise the alliance manager and
    /// properties would keep calling into the closed block.
    /// </summary>
    public override void Clean()
    {
        SliderValueProperty.OnChange -= SliderValuePropertyOnChange;
        SelectedItemsNumberProperty.OnChange -= SelectedUnitInputHandler;
        CoreBase.Game.AllianceManager.AllianceChanged -= AllianceChangedHandler;
        base.Clean();
    }

    /// <summary>
    /// Builds the price text from the total cost, a slash and the user's balance, each formatted
    /// with ',' separators. The NGUI colour tags give the balance its own colour, and the two [-]
    /// close both colours. The method is virtual so a subclass can restyle it.
    /// </summary>
    protected virtual void SetPrice(int val1, int val2)
    {
        Price = "[ffe49c]" +
                Helper.FormatNumberWithSeparator(val1, 0, ",") +
                "/" +
                string.Format("[febe72]{0}[-][-]", Helper.FormatNumberWithSeparator(val2, 0, ","));
    }

    /// <summary>
    /// Reads the item, fills the labels, and picks the mode's button, icon sprite and balance. It
    /// then sets the starting count and subscribes last, so those initial writes do not run the
    /// change handlers.
    /// </summary>
    protected override void CreateControls()
    {
        base.CreateControls();

        _item = Data.Get<DictionaryInfo.Item>("item");
        SetImage(ImageProperty, _item.IconURL);

        OrderButtonText = Language.Common.Procure;
        CancelButtonText = Language.Common.Cancel;
        BuyButtonText = Language.Common.Buy;
        // The disabled button shows the label of whichever action this mode offers.
        DisabledButtonText = CatalogSubstate() ? OrderButtonText : BuyButtonText;

        ItemName = (string) Language.Items.Name[_item.Id];
        ItemDescription = (string) Language.Items.Description_tech[_item.Id];
        CountLabel = Language.ClanStore_Dialog.Number;
        PriceLabel = Language.ClanStore_Dialog.Cost;

        if (CatalogSubstate())
        {
            OrderVisible = true;
            PointsIcon = "doblest";
        }
        else
        {
            PointsIcon = "loyalnost";
            BuyVisible = true;
        }

        // A balance below one unit's price starts the block at 0 with the disabled thumb shown,
        // e.g. 30 loyalty points against a price of 50.
        if ((CatalogSubstate() ? CoreBase.Game.User.ValourPoints : CoreBase.Game.User.LoyaltyPoints) <
            (CatalogSubstate() ? _item.ValourPoints : _item.LoyaltyPoints))
        {
            _notEnoughPoints = true;
            DisabledThumbVisible = true;
        }

        SelectedItemsNumber = _notEnoughPoints ? 0 : 1;
        SelectedItemsText = _notEnoughPoints ? "0" : "1";

        UpdateUnitsHireValues(SelectedItemsNumber);

        CoreBase.Game.AllianceManager.AllianceChanged += AllianceChangedHandler;
        SliderValueProperty.OnChange += SliderValuePropertyOnChange;
        SelectedItemsNumberProperty.OnChange += SelectedUnitInputHandler;
    }

    /// <summary>
    /// Only full updates are handled. The price is refreshed with the new balance, and the count is
    /// recomputed from the current slider position.
    /// </summary>
    private void AllianceChangedHandler(UpdateTypes v)
    {
        if (v == UpdateTypes.Update)
        {
            UpdatePrice();
            SliderValuePropertyOnChange();
        }
    }

    /// <summary>
    /// Recomputes MaxItemsNumber and writes the max and count labels. It moves the slider unless
    /// the slider started this pass, clears the three source flags and refreshes the price.
    /// itemsNumber is only used when the buttons started the pass.
    /// </summary>
    private void UpdateUnitsHireValues(int itemsNumber)
    {
        if (CatalogSubstate())
        {
            // Valour mode: units the balance can buy. Mathf.Max guards against a zero price, and
            // the cast truncates: 250 points at 40 each gives 6.25, so 6.
            MaxItemsNumber = (int) (System.Math.Floor((double) CoreBase.Game.User.ValourPoints) /
                                    Mathf.Max(_item.ValourPoints, 1));
        }
        else if (CoreBase.Game.User.AllianceMarketItems[_item.Id].Count >= 0)
        {
            // Loyalty mode caps affordable units by stock. Example: 100 points at 30 each gives 3,
            // but a stock of 2 makes the max 2. A negative stock count skips the cap and falls to
            // the next branch.
            MaxItemsNumber =
                Mathf.Min(
                    (int) (System.Math.Floor((double) CoreBase.Game.User.LoyaltyPoints) / Mathf.Max(_item.LoyaltyPoints, 1)),
                    CoreBase.Game.User.AllianceMarketItems[_item.Id].Count);
        }
        else
        {
            MaxItemsNumber = (int) (System.Math.Floor((double) CoreBase.Game.User.LoyaltyPoints) /
                                    Mathf.Max(_item.LoyaltyPoints, 1));
        }

        ItemsValues = Helper.FormatNumberWithSeparator(MaxItemsNumber, 0, ",");

        SelectedItemsText = Helper.FormatNumberWithSeparator(SelectedItemsNumber, 0, ",");

        // Button passes set the slider from the new count; other passes not started by the slider
        // take the second branch. A zero maximum puts the slider at 0. SliderValuePropertyOnChange
        // returns while the input or button flag is set, so these writes are not turned back into
        // a count.
        if (_isUpdateByButtons && !_isUpdateByInput)
        {
            SliderValueProperty.SetValue(MaxItemsNumber > 0 ? (float) itemsNumber / (float) MaxItemsNumber : 0);
        }
        else if (!_isUpdateBySlider)
        {
            SliderValue = MaxItemsNumber > 0 ? (float) SelectedItemsNumber / (float) MaxItemsNumber : 0;
        }

        // Each flag lasts one pass only, so the next change starts with no stale source.
        _isUpdateByButtons = false;
        _isUpdateBySlider = false;
        _isUpdateByInput = false;
        UpdatePrice();
    }

    /// <summary>
    /// Total cost is the mode's unit price times the count, shown against the balance in the same
    /// points: 3 units at 40 each with 250 points shows 120/250.
    /// </summary>
    private void UpdatePrice()
    {
        int val1 = (CatalogSubstate() ? _item.ValourPoints : _item.LoyaltyPoints) * SelectedItemsNumber;
        int val2 = CatalogSubstate() ? CoreBase.Game.User.ValourPoints : CoreBase.Game.User.LoyaltyPoints;
        SetPrice(val1, val2);
    }

    private bool CatalogSubstate()
    {
        return _substate == 1;
    }

    /// <summary>
    /// Runs when SelectedItemsNumber changes. It marks the pass as input-driven, so the slider
    /// follows the count instead of taking the button path.
    /// </summary>
    private void SelectedUnitInputHandler()
    {
        _isUpdateByInput = true;
        UpdateUnitsHireValues(1);
        // A typed number is held to the maximum, as the buttons and the slider are.
        if (SelectedItemsNumber > MaxItemsNumber)
        {
            SelectedItemsNumber = MaxItemsNumber;
        }
    }

    /// <summary>
    /// Turns the slider fraction into a count using the maximum from the previous pass: 0.3 of 10
    /// rounds to 3. It then recomputes everything through UpdateUnitsHireValues.
    /// </summary>
    private void SliderValuePropertyOnChange()
    {
        if (_isUpdateByInput || _isUpdateByButtons)
        {
            return;
        }

        _isUpdateBySlider = true;
        SelectedItemsNumber = Mathf.RoundToInt(SliderValue * MaxItemsNumber);
        SelectedItemsText = Helper.FormatNumberWithSeparator(SelectedItemsNumber, 0, ",");
        UpdateUnitsHireValues(SelectedItemsNumber);
    }

    /// <summary>
    /// Subtracts count but never goes below 0. Marking a button pass makes UpdateUnitsHireValues
    /// place the slider from the new count.
    /// </summary>
    private void UpdateUnitsHireValueByMinusButton(int count = 1)
    {
        if (SelectedItemsNumber - count < 0)
        {
            SelectedItemsNumber = 0;
        }
        else
        {
            SelectedItemsNumber -= count;
        }

        _isUpdateByButtons = true;
        UpdateUnitsHireValues(SelectedItemsNumber);
    }

    /// <summary>
    /// Adds count but never goes above MaxItemsNumber: at 5 with a max of 6, a held step of 4 stops
    /// at 6.
    /// </summary>
    private void UpdateUnitsHireValueByPlusButton(int count = 1)
    {
        if (SelectedItemsNumber + count > MaxItemsNumber)
        {
            SelectedItemsNumber = MaxItemsNumber;
        }
        else
        {
            SelectedItemsNumber += count;
        }

        _isUpdateByButtons = true;
        UpdateUnitsHireValues(SelectedItemsNumber);
    }

    /// <summary>
    /// Ignores None. Any other state clears the waiting flag and unsubscribes, and only End closes
    /// the panel.
    /// </summary>
    private void WaitUseCommandHandler(string message, CommandWaitingType command, int error)
    {
        if (command == CommandWaitingType.None)
        {
            return;
        }

        _waitingForUse = false;
        Server.BasePlugin.Waiting -= WaitUseCommandHandler;
        if (command != CommandWaitingType.End)
        {
            return;
        }

        PanelManager.Back();
    }
}
