/*
 * Resource item variant for boost items. For skin items it adds a bonus block listing the skin's
 * boosts from the dictionary. On a plain use it shows the boost reactivation dialog when one is
 * needed. _isBuyAndUse is true only while base.BuyAndUseValided runs with a positive result, so a
 * Use reached from inside that call skips the dialog.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

internal class BuyableBoostItem : ResourceItem
{
    private bool _isBuyAndUse;
    private ShopItemBonusBlock _bonusBlock;
    public BuyableBoostItem() : base("GameItem") { }

    public override Transform ContentTransform
    {
        get { return InnerContent.transform; }
    }

    protected override void CreateControls()
    {
        base.CreateControls(); 

        // Item must already be set here, because Item.Type and the CitySkins lookup by Item.Value
        // read it.
        if (Item.Type == ItemType.Skin)
        {
            if (_bonusBlock == null)
            {
                //void top
                var vBorderSpacingControl = new VBorderSpacingControl(220);
                AddChild(vBorderSpacingControl);

                _bonusBlock = IoCSetup.Resolve<ShopItemBonusBlock>();
                AddChild(_bonusBlock);
            }
            else
            {
                _bonusBlock.Visible = true;
            }

            Dictionary<int, double> boosts = CoreBase.Game.Dictionary.CitySkins[Item.Value].Boosts;
            _bonusBlock.FillBoosts(boosts, AutoLoadImage);
        }
    }

    public override void Use()
    {
        if (!_isBuyAndUse)
        {
            var boostType = DataHelper.ItemTypeToBoostType(Item.Type);
            if (DataHelper.HasToReActiveBoost(Item))
            {
                PanelManager.ShowActivateBoostDialog(Item, boostType, () =>
                {
                    FireUseClick(false);
                });
                SoundManager.Instance.PlaySoundByName("click_base");
                return;
            }
        }

        // The flag is cleared before base.Use, so the dialog check applies again to the next plain
        // use.
        _isBuyAndUse = false;
        base.Use();
    }

    protected override void BuyAndUseValided(bool result)
    {
        if (result)
        {
            _isBuyAndUse = true;
        }
        base.BuyAndUseValided(result);
        _isBuyAndUse = false;
    }
}
