/*
 * Shows one prize tile from a chest, built from a PresentData and an optional HintControl.
 * CreateControls finds the Tile child's alpha and scale tweens, leaves the tile nearly transparent
 * with both tweens off, and then fills the bindable properties through ApplyPresentData. The icon
 * is picked by present type: local resource sprites for gold, experience, VIP points and
 * resources, and dictionary icons for items, units, materials and jewels. The value text and a
 * colour-tagged title are also set there. The tile stays hidden until EnableEffect starts the
 * tweens. When a hint is given, clicking the tile shows the present's title in it.
 */
using EZData;

using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;
using System;

public class ChestPresentItem : DynamicControl
{
  private Data.PresentData _presentData;
  private HintControl _hint;
  private TweenAlpha _tweenAlpha;
  private TweenScale _tweenScale;

  /// <summary>
  /// Backing stores for the EZData properties below; each is exposed as a Property accessor plus a
  /// plain value wrapper that reads and writes the same store.
  /// </summary>
  private readonly Property<bool> _privatePrizeEnabledProperty = new Property<bool>();
  private readonly Property<bool> _privateIsJewelProperty = new Property<bool>();
  private readonly Property<Texture2D> _privateIconProperty = new Property<Texture2D>();
  private readonly Property<bool> _privateShowTileRoundProperty = new Property<bool>();
  private readonly Property<bool> _privateIsUnitProperty = new Property<bool>();
  private readonly Property<string> _privateValueProperty = new Property<string>();
  private readonly Property<string> _privatePrizeTitleProperty = new Property<string>();

  public ChestPresentItem(Data.PresentData data, HintControl hint)
    : base("ChestPanel/ChestPanelAward")
  {
    _presentData = data;
    _hint = hint;
  }

  public Property<bool> PrizeEnabledProperty
  {
    get { return _privatePrizeEnabledProperty; }
  }

  public bool PrizeEnabled
  {
    get { return PrizeEnabledProperty.GetValue(); }
    set { PrizeEnabledProperty.SetValue(value); }
  }

  public Property<bool> IsJewelProperty
  {
    get { return _privateIsJewelProperty; }
  }

  public bool IsJewel
  {
    get { return IsJewelProperty.GetValue(); }
    set { IsJewelProperty.SetValue(value); }
  }

  public Property<Texture2D> IconProperty
  {
    get { return _privateIconProperty; }
  }

  public Texture2D Icon
  {
    get { return IconProperty.GetValue(); }
    set { IconProperty.SetValue(value); }
  }

  public Property<bool> ShowTileRoundProperty
  {
    get { return _privateShowTileRoundProperty; }
  }

  public bool ShowTileRound
  {
    get { return ShowTileRoundProperty.GetValue(); }
    set { ShowTileRoundProperty.SetValue(value); }
  }

  public Property<bool> IsUnitProperty
  {
    get { return _privateIsUnitProperty; }
  }

  public bool IsUnit
  {
    get { return IsUnitProperty.GetValue(); }
    set { IsUnitProperty.SetValue(value); }
  }

  public Property<string> ValueProperty
  {
    get { return _privateValueProperty; }
  }

  public string Value
  {
    get { return ValueProperty.GetValue(); }
    set { ValueProperty.SetValue(value); }
  }

  public Property<string> PrizeTitleProperty
  {
    get { return _privatePrizeTitleProperty; }
  }

  public string PrizeTitle
  {
    get { return PrizeTitleProperty.GetValue(); }
    set { PrizeTitleProperty.SetValue(value); }
  }

  protected override void CreateControls()
  {
    base.CreateControls();
    // The tweens and widget all live on the "Tile" child of the prefab instance, so they are
    // looked up by that path.
    _tweenAlpha = Instance.transform.Find("Tile").GetComponent<TweenAlpha>();
    _tweenScale = Instance.transform.Find("Tile").GetComponent<TweenScale>();
    // The tile starts almost fully transparent; EnableEffect enables the alpha tween that makes it
    // visible.
    Instance.transform.Find("Tile").GetComponent<UIWidget>().alpha = 0.001f;

    // Both tweens are switched off so nothing animates on creation; EnableEffect turns them back
    // on.
    _tweenAlpha.enabled = false;
    _tweenScale.enabled = false;

    ApplyPresentData();
    // ItemClickHandler writes into _hint, so the click target is only registered when a hint was
    // passed in.
    if (_hint != null)
        _hint.RegisterTarget(Instance, Instance, Parent, ItemClickHandler);
  }

  /// <summary>
  /// Virtual, so subclasses can change how the tile is filled. Types with no case here, such as
  /// loyalty or valour points, get no icon but still receive value, title and tile shape. A
  /// resource type outside the five listed also leaves the icon unset.
  /// </summary>
  protected virtual void ApplyPresentData()
  {
    switch (_presentData.Type)
    {
      case PresentType.Gold:
        SetImageFromResource(IconProperty, "bonuses/gold", false, false);
        break;
      case PresentType.Experience:
        SetImageFromResource(IconProperty, "bonuses/xp", false, false);
        break;
      case PresentType.VikingsPoints:
        SetImageFromResource(IconProperty, "bonuses/vip", false, false);
        break;
      case PresentType.Item:
        SetImage(IconProperty, CoreBase.Game.Dictionary.Items[_presentData.ItemId].IconURL);
        break;
      case PresentType.Unit:
        // Units also flag IsUnit, and GetShowTileRound turns the round tile off for them.
        IsUnit = true;
        SetImage(IconProperty, CoreBase.Game.Dictionary.Units[_presentData.UnitId].Icon);
        break;
      case PresentType.Material:
        SetImage(IconProperty, CoreBase.Game.Dictionary.Materials[_presentData.MaterialId].Icon);
        break;
      case PresentType.Jewel:
        IsJewel = true;
        // The jewel icon level is the material class enum cast to int, so the icon varies with the
        // jewel's class.
        SetImage(IconProperty, CoreBase.Game.Dictionary.Jewels[_presentData.JewelryId].GetIconByLevel((int)_presentData.MaterialClassType));
        // The MaterialClass frame sprite is tinted with the class colour, which DataHelper returns
        // as a hex string and NguiColorBinding converts to a Color.
        var frameSprite = Instance.transform.Find("Tile/IconContainer/MaterialClass").GetComponent<UISprite>();
        Color color;
        NguiColorBinding.HexToColor(DataHelper.GetMaterialClassTypeColor(_presentData.MaterialClassType), out color);
        frameSprite.color = color;
        break;
      case PresentType.Resource:
        switch (_presentData.Resource)
        {
          case ResourceType.Food:
            SetImageFromResource(IconProperty, "market/market_food", false, false);
            break;
          case ResourceType.Wood:
            SetImageFromResource(IconProperty, "market/market_wood", false, false);
            break;
          case ResourceType.Metal:
            SetImageFromResource(IconProperty, "market/market_metal", false, false);
            break;
          case ResourceType.Stone:
            SetImageFromResource(IconProperty, "market/market_stone", false, false);
            break;
          case ResourceType.Silver:
            SetImageFromResource(IconProperty, "market/market_silver", false, false);
            break;
        }
        break;
    }

    // The prefix comes from GetPrefix and the number is formatted with a "," separator. An item
    // present with value 3 reads "x3", while a gold present gets a "+" prefix instead.
    Value = GetPrefix() + Helper.FormatNumberWithSeparator(_presentData.Value, 0, ",");
    PrizeTitle = GetPresentDescription(_presentData);
    ShowTileRound = GetShowTileRound();
  }

  /// <summary>
  /// The round tile background is shown for every type except units.
  /// </summary>
  protected virtual bool GetShowTileRound()
  {
    return _presentData.Type != PresentType.Unit;
  }

  /// <summary>
  /// Countable things (items, units, materials, jewels) read as a multiplier "x"; all other types,
  /// which are amounts, read with "+".
  /// </summary>
  protected virtual string GetPrefix()
  {
    switch (_presentData.Type)
    {
      case PresentType.Item:
      case PresentType.Unit:
      case PresentType.Material:
      case PresentType.Jewel:
        return "x";
      default:
        return "+";
    }
  }

  /// <summary>
  /// Maps a material class to the NGUI colour tag used in titles. Simple and any unlisted class
  /// share the same fallback tag.
  /// </summary>
  protected virtual string GetMaterialColor(MaterialClassType present)
  {
    switch (present)
    {
      case MaterialClassType.Legendary:
        return "[efba00]";
      case MaterialClassType.Epic:
        return "[84268f]";
      case MaterialClassType.Magic:
        return "[1860aa]";
      case MaterialClassType.Unusual:
        return "[46870d]";
      case MaterialClassType.Usual:
        return "[ffffff]";
      case MaterialClassType.Simple:
        return "[7d7d7d]";
      default:
        return "[7d7d7d]";
    }
  }

  /// <summary>
  /// Requires CreateControls to have run first, since the tween fields are only assigned there.
  /// </summary>
  public virtual void EnableEffect()
  {
    PrizeEnabled = true;
    _tweenAlpha.enabled = true;
    _tweenScale.enabled = true;
  }

  /// <summary>
  /// Builds the localized title shown on the tile and in the hint. Types with no case fall through
  /// to the enum name at the end, and an unlisted resource or jewel class gives an empty string.
  /// </summary>
  private string GetPresentDescription(Data.PresentData present)
  {
    switch (present.Type)
    {
      case PresentType.Experience:
        return Language.Common.Experience;
      case PresentType.Gold:
        return Language.Common.Gold;
      case PresentType.Item:
        return Language.Items.Name[present.ItemId];
      case PresentType.Resource:
        switch (present.Resource)
        {
          case ResourceType.Wood:
            return Language.Common.Wood;
          case ResourceType.Stone:
            return Language.Common.Stone;
          case ResourceType.Metal:
            return Language.Common.Metal;
          case ResourceType.Food:
            return Language.Common.Food;
          case ResourceType.Silver:
            return Language.Common.Silver;
          default:
            return string.Empty;
        }
      case PresentType.Unit:
        // The localized unit name is used only when UnitId is inside the Language.Units.Name list.
        // Otherwise the dictionary unit's own Name is used. For example, with 10 localized names,
        // UnitId 12 falls back to the dictionary.
        return (int)present.UnitId < Language.Units.Name.Count ? Language.Units.Name[(int)present.UnitId] : CoreBase.Game.Dictionary.Units[present.UnitId].Name;
      case PresentType.Material:
        // "[-]" closes any colour tag open before the name. The class colour tag and the localized
        // class name in parentheses follow, with the class name indexed by the class enum value.
        return Language.Materials.Name[present.MaterialId] + "[-] " + GetMaterialColor(present.MaterialClassType) +
                "(" + Language.Forge_Dialog.Material_Types[(int)present.MaterialClassType] + ")";
      case PresentType.VikingsPoints:
        return Language.Bank_Dialog.VipPoints;
      case PresentType.LoyaltyPoints:
        return Language.Common.PointsOfLoyalty;
      case PresentType.ValorPoints:
        return Language.Common.PointsOfValour;
      case PresentType.Jewel:
        // Jewels use the same name, then "[-]", then colour-tagged class pattern as materials. The
        // colour tags are written inline per class and match those in GetMaterialColor.
        switch (present.MaterialClassType)
        {
          case MaterialClassType.Legendary:
            return Language.Jewellery_Dialog.StoneName[present.JewelryId] +
                   "[-] [efba00](" + Language.Forge_Dialog.Material_Types[(int)present.MaterialClassType] + ")";
          case MaterialClassType.Epic:
            return Language.Jewellery_Dialog.StoneName[present.JewelryId] +
                   "[-] [84268f](" + Language.Forge_Dialog.Material_Types[(int)present.MaterialClassType] + ")";
          case MaterialClassType.Magic:
            return Language.Jewellery_Dialog.StoneName[present.JewelryId] +
                   "[-] [1860aa](" + Language.Forge_Dialog.Material_Types[(int)present.MaterialClassType] + ")";
          case MaterialClassType.Unusual:
            return Language.Jewellery_Dialog.StoneName[present.JewelryId] +
                   "[-] [46870d](" + Language.Forge_Dialog.Material_Types[(int)present.MaterialClassType] + ")";
          case MaterialClassType.Usual:
            return Language.Jewellery_Dialog.StoneName[present.JewelryId] +
                   "[-] [ffffff](" + Language.Forge_Dialog.Material_Types[(int)present.MaterialClassType] + ")";
          case MaterialClassType.Simple:
            return Language.Jewellery_Dialog.StoneName[present.JewelryId] +
                   "[-] [7d7d7d](" + Language.Forge_Dialog.Material_Types[(int)present.MaterialClassType] + ")";
          default:
            return string.Empty;
        }
    }

    // Fallback for present types without a case above: the raw enum name.
    return present.Type.ToString();
  }

  /// <summary>
  /// Does nothing while no game is running. Otherwise it sends the title, wrapped in a colour tag,
  /// to the hint under the "text" key.
  /// </summary>
  void ItemClickHandler()
  {
    if (CoreBase.Game == null)
      return;
    var page = new PanelData();
    page.Set("text", "[FFE49C]" + GetPresentDescription(_presentData) + "[-]");
    _hint.SetData(page);
  }
}
