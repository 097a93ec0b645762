/*
 * Shows the presents a promo code granted, read from the user's promo award list. CreateControls
 * sets the award illustration, then walks the list. Money presents are summed into one formatted
 * figure. Every other present becomes a bank bonus item, laid out in centered rows inside a scroll
 * and registered with a hint control. ItemClickHandler fills that hint with the clicked present's
 * description and amount. The money row is active only when the summed amount is non-zero.
 */
using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using System;
using Braredex.Vikings.Server.API;
using UnityEngine;
using Vikings;

public class PromocodeRewardContent : DynamicControl
{
    public EZData.Property<bool> IsActiveProperty
    {
        get
        {
            return _privateIsActiveProperty;
        }
    }

    public bool IsActive
    {
        get
        {
            return IsActiveProperty.GetValue();
        }
        set
        {
            IsActiveProperty.SetValue(value);
        }
    }


    public EZData.Property<string> MoneyProperty
    {
        get
        {
            return _privateMoneyProperty;
        }
    }

    public string Money
    {
        get
        {
            return MoneyProperty.GetValue();
        }
        set
        {
            MoneyProperty.SetValue(value);
        }
    }

    public EZData.Property<Texture2D> AwardTextureProperty
    {
        get
        {
            return _privateAwardTextureProperty;
        }
    }

    public Texture2D AwardTexture
    {
        get
        {
            return AwardTextureProperty.GetValue();
        }
        set
        {
            AwardTextureProperty.SetValue(value);
        }
    }
    
    private EZData.Property<bool> _privateIsActiveProperty = new EZData.Property<bool>();

    private EZData.Property<string> _privateMoneyProperty = new EZData.Property<string>();

    private EZData.Property<Texture2D> _privateAwardTextureProperty = new EZData.Property<Texture2D>();

    public PromocodeRewardContent() : base("Promocode/PromoReward")
    {
    }

    public override Transform ContentTransform
    {
        // Children are placed under the prefab's child named "Container" instead of the root
        // transform.
        get { return Instance.transform.Find("Container");}
    }

    public override Point PreferableSize
    {
        get
        {
            return new Point(768);
        }
    }

    public void CloseClick()
    {
        PanelManager.Back();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        SoundManager.Instance.PlaySoundByName("promo_right", string.Empty);
        SetImage(AwardTextureProperty, CoreBase.Game.Dictionary.ClientSettings.PromoAwardIllustration);
        
        _scroll = new Scroll();
        _items = new Dictionary<int, BankBonusItem>();
        AddChild(_scroll);
        
        _hint = new HintControl(_scroll.Instance, 50);
        int count = 0;
        var box = AddChild(new HorizontalLayout(HorizontalAnchor.Center));
        _scroll.AddChild(box);
        for (int i = 0; i < CoreBase.Game.User.PromoAwardPresents.Count; ++i)
        {
            Data.PresentData present = CoreBase.Game.User.PromoAwardPresents[i];
            if (present.Type != PresentType.Money)
            {
                var item = (BankBonusItem)box.AddChild(new BankBonusItem(present, false));
                item.UpdateImage();
                _hint.RegisterTarget(item.Instance, item.Instance, Parent, this.ItemClickHandler);
                // The target just registered is the last in Targets. Its id keys the item, so
                // ItemClickHandler can map the active hint target back to its present.
                _items.Add(_hint.Targets[_hint.Targets.Count - 1].Id, item);
                box.AddChild(item);
                count++;
                // After every sixth item (the 6th, the 12th, and so on), an 8-unit spacer row and
                // a fresh row are added. Each row therefore holds at most six items.
                if (count % 6 == 0)
                {
                    box = _scroll.AddChild(new HorizontalLayout(HorizontalAnchor.Center));
                    box.AddChild(new VBorderSpacingControl(8));
                    box = _scroll.AddChild(new HorizontalLayout(HorizontalAnchor.Center));
                }
            }
            else
            {
                // Money presents get no item of their own; for example, presents of 100 and 250
                // add up to a _moneyValue of 350.
                _moneyValue += present.Value;
            }
        }
        if (_moneyValue != 0)
        {
            IsActive = true;
            // The total is shown with a comma as thousands separator.
            Money = Helper.FormatNumberWithSeparator(_moneyValue, separator: ",");
        }
        else
        {
            IsActive = false;
        }
        // Update is deferred to the next frame instead of running now.
        Helper.Wait1Frame(Update);
    }

	private void ItemClickHandler()
	{
		// A hint click before CreateControls has run finds no hint control and is ignored.
		if (_hint == null) {return;}
		BankBonusItem item = _items[_hint.ActiveTarget.Id];
	    
		var data = new PanelData();
		// The text uses bracketed colour tags. The description appears in one colour, followed by
		// " x" and the present's amount in another, such as "... x3".
		data.Set ("text", "[FFE49C]" + BankOffer.GetPresentDescription(item.PresentData) + "[-][FEDF03]" + " x" + item.PresentData.Value + "[-]");
		// The hint is shifted by the scroll's current vertical offset so it lines up with the
		// scrolled item.
		data.Set ("offset", new Vector3(0, _scroll.AbsoluteYOffset, 0));

		_hint.SetData (data);
	}

    private Scroll _scroll;
    private HintControl _hint;
    private Dictionary<int, BankBonusItem> _items;
    private int _moneyValue;
}
