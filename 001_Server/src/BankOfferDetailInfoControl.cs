/*
 * Builds the detail view of one bank offer from the ProposalData passed to the constructor.
 * CreateControls first copies the offer's values into the bindable properties the prefab reads:
 * type, formatted money, bonus text, icon name and banner. It then appends child controls: an
 * optional additional-gold block, then one control per present. SetAdditionalPercentageValue and
 * AddAdditionalGoldBlock are virtual, so subclasses can change those two steps without repeating
 * the rest of the build. PreferableSize is measured from the "childs" transform, so it reflects
 * whatever children were added.
 */
using Data;
using Ngui.Extensions;
using UnityEngine;

public class BankOfferDetailInfoControl : DynamicControl
{
	/// <summary>
	/// Set once in the constructor; CreateControls reads its fields with no null guard, so it must
	/// be non-null by then.
	/// </summary>
	protected readonly ProposalData _proposalData;

	private readonly EZData.Property<Texture2D> _privateBannerImageProperty = new EZData.Property<Texture2D>();

	private readonly EZData.Property<bool> _privateBannerImageVisibleProperty = new EZData.Property<bool>();

	private readonly EZData.Property<string> _privateMoneyValueProperty = new EZData.Property<string>();

	private readonly EZData.Property<string> _privateAdditionalMoneyProperty = new EZData.Property<string>();

	private readonly EZData.Property<string> _privateAdditionalPercentageProperty = new EZData.Property<string>();

	private readonly EZData.Property<string> _privateAdditionalPercentageTextProperty = new EZData.Property<string>();

	private readonly EZData.Property<string> _privateCoinsQuantityIconProperty = new EZData.Property<string>();

	private readonly EZData.Property<int> _privateOfferTypeProperty = new EZData.Property<int>();

	public EZData.Property<Texture2D> BannerImageProperty
	{
		get
		{
			return _privateBannerImageProperty;
		}
	}

	public Texture2D BannerImage
	{
		get
		{
			return BannerImageProperty.GetValue();
		}
		set
		{
			BannerImageProperty.SetValue(value);
		}
	}

	public EZData.Property<bool> BannerImageVisibleProperty
	{
		get
		{
			return _privateBannerImageVisibleProperty;
		}
	}

	public bool BannerImageVisible
	{
		get
		{
			return BannerImageVisibleProperty.GetValue();
		}
		set
		{
			BannerImageVisibleProperty.SetValue(value);
		}
	}

	public EZData.Property<string> MoneyValueProperty
	{
		get
		{
			return _privateMoneyValueProperty;
		}
	}

	public string MoneyValue
	{
		get
		{
			return MoneyValueProperty.GetValue();
		}
		set
		{
			MoneyValueProperty.SetValue(value);
		}
	}

	public EZData.Property<string> AdditionalMoneyProperty
	{
		get
		{
			return _privateAdditionalMoneyProperty;
		}
	}

	public string AdditionalMoney
	{
		get
		{
			return AdditionalMoneyProperty.GetValue();
		}
		set
		{
			AdditionalMoneyProperty.SetValue(value);
		}
	}

	public EZData.Property<string> AdditionalPercentageProperty
	{
		get
		{
			return _privateAdditionalPercentageProperty;
		}
	}

	public string AdditionalPercentage
	{
		get
		{
			return AdditionalPercentageProperty.GetValue();
		}
		set
		{
			AdditionalPercentageProperty.SetValue(value);
		}
	}

	public EZData.Property<string> AdditionalPercentageTextProperty
	{
		get
		{
			return _privateAdditionalPercentageTextProperty;
		}
	}

	public string AdditionalPercentageText
	{
		get
		{
			return AdditionalPercentageTextProperty.GetValue();
		}
		set
		{
			AdditionalPercentageTextProperty.SetValue(value);
		}
	}

	public EZData.Property<string> CoinsQuantityIconProperty
	{
		get
		{
			return _privateCoinsQuantityIconProperty;
		}
	}

	public string CoinsQuantityIcon
	{
		get
		{
			return CoinsQuantityIconProperty.GetValue();
		}
		set
		{
			CoinsQuantityIconProperty.SetValue(value);
		}
	}

	public EZData.Property<int> OfferTypeProperty
	{
		get
		{
			return _privateOfferTypeProperty;
		}
	}

	public int OfferType
	{
		get
		{
			return OfferTypeProperty.GetValue();
		}
		set
		{
			OfferTypeProperty.SetValue(value);
		}
	}

	public override Transform ContentTransform
	{
		get
		{
			return base.Instance.transform.Find("childs");
		}
	}

	public override Point PreferableSize
	{
		get
		{
			// The height tracks the measured content and the width is fixed. For example, content
			// 300.4 units tall gives RoundToInt 300, plus 554, so the size is 768 x 854.
			Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(ContentTransform);
			return new Point(768, Mathf.RoundToInt(bounds.size.y) + 554);
		}
	}

	public BankOfferDetailInfoControl(ProposalData proposalData)
		: base("BankPanel/SpecialOffer/BankOfferDetailInfoControl")
	{
		_proposalData = proposalData;
	}

	protected override void CreateControls()
	{
		base.CreateControls();
		// The enum is stored as an int because the binding property is typed int.
		OfferType = (int)_proposalData.Type;
		// Runs before the text values are set and may start an asynchronous texture load that
		// finishes later.
		UpdateBannerImage();
		MoneyValue = Helper.FormatNumberWithSeparator(_proposalData.Money);
		AdditionalPercentageText = Language.Bank_Dialog.SpecialBonus;
		SetAdditionalPercentageValue();
		// An IconId of 0 falls back to "icon_1". Any other id is used as is, so 5 gives "icon_5".
		CoinsQuantityIcon = "icon_" + ((_proposalData.IconId == 0) ? 1 : (int)_proposalData.IconId);
		// Goes through the virtual hook, so a subclass override decides whether a gold block
		// precedes the presents.
		AddAdditionalGoldBlock();
		foreach (PresentData present in _proposalData.Presents.List)
		{
			DictionaryInfo.Item value;
			// Only presents whose item is found in the game dictionary with type SpecialOfferBonus
			// get the special layout. Unknown item ids fall through to the generic bonus item.
			if (CoreBase.Game.Dictionary.Items.TryGetValue(present.ItemId, out value) && value.Type == Braredex.Vikings.Server.API.Dictionary.ItemType.SpecialOfferBonus)
			{
				// The 6-unit spacer and the second AddChild argument of 2 (instead of 0) both
				// depend on the same AdditionalMoney > 0 test AddAdditionalGoldBlock uses.
				if (_proposalData.AdditionalMoney > 0f)
				{
					AddChild(new VBorderSpacingControl(6));
				}
				AddChild(new BankSpecialItemControl(present), (_proposalData.AdditionalMoney > 0f) ? 2 : 0);
			}
			else
			{
				// The bonus item comes from the IoC container with the present and true as
				// constructor arguments. UpdateImage is called right after it is attached.
				BankBonusItem obj = (BankBonusItem)(object)AddChild(IoCSetup.Resolve<BankBonusItem>(new object[2] { present, true }));
				obj.UpdateImage();
			}
		}
	}

	protected virtual void SetAdditionalPercentageValue()
	{
		// Uses NGUI colour tags: the bonus amount is drawn in colour FFBD30, [-] restores the
		// previous colour, and the percentage follows in brackets with a % sign.
		AdditionalPercentage = string.Format("[FFBD30]{0}[-] ({1}%)", Helper.FormatNumberWithSeparator(_proposalData.AdditionalPercentageMoney), Helper.FormatNumberWithSeparator(_proposalData.AdditionalPercentage));
	}

	protected virtual void AddAdditionalGoldBlock()
	{
		// No block is added when AdditionalMoney is zero or negative.
		if (_proposalData.AdditionalMoney > 0f)
		{
			AddChild(new BankAdditionalGoldBlock(_proposalData.AdditionalMoney));
		}
	}

	private void UpdateBannerImage()
	{
		// The banner is hidden and no load starts if there is no proposal, an image is already
		// set, or the URL is null or empty.
		if (_proposalData == null || BannerImage != null || string.IsNullOrEmpty(_proposalData.ImgUrl))
		{
			BannerImageVisible = false;
			return;
		}
		// Visibility is turned on before the load starts. The callback then keeps it on only if a
		// texture actually arrived, so a failed load hides the banner again.
		BannerImageVisible = true;
		Helper.LoadWebTexture(_proposalData.ImgUrl, BannerImageProperty, delegate(Texture2D d)
		{
			BannerImageVisible = d != null;
		}, this);
	}
}
