using System.Collections.Generic;
using Braredex.Vikings.Server.API.Dictionary;
using EZData;
using UnityEngine;

/// <summary>
/// The part of an item card below its picture that lists what the item gives: the boosts of a city
/// skin, one row each, or the contents of a chest, in rows of chest tiles.
/// </summary>
public class ShopItemBonusBlock : DynamicControl
{
    private const int TilesPerRow = 4;

    public ShopItemBonusBlock() : base("ShopItemBonusBlock/ShopItemBonusBlock")
    {
        _layoutType = LayoutType.Vertical;
        IsFlexibleWidth = true;
    }

    /// <summary>
    /// One row per boost (BoostType id → value), named and formatted as the skin screens do.
    /// </summary>
    public void FillBoosts(Dictionary<int, double> boosts, bool loadImages)
    {
        CleanChilds();
        foreach (KeyValuePair<int, double> boost in boosts)
        {
            BoostType type = (BoostType)boost.Key;
            DictionaryInfo.BoostTypeInfo info;
            string icon = loadImages && CoreBase.Game.Dictionary.BoostTypes.TryGetValue(type, out info) ? info.IconPath : null;
            string name = boost.Key < Language.Boosts.BoostsName.Count ? (string)Language.Boosts.BoostsName[boost.Key] : type.ToString();
            AddChild(new Row(name, DataHelper.FormatCitySkinBonusValue(type, boost.Value), icon));
        }
    }

    /// <summary>
    /// The chest's presents as ChestPresentItem tiles, TilesPerRow to a row; the tiles load their
    /// icons themselves, so loadImages does not apply to them.
    /// </summary>
    public void FillItems(List<Data.PresentData> presents, bool loadImages)
    {
        CleanChilds();
        HorizontalLayout row = null;
        for (int i = 0; i < presents.Count; i++)
        {
            if (i % TilesPerRow == 0)
            {
                row = new HorizontalLayout(HorizontalAnchor.Center);
                AddChild(row);
            }
            row.AddChild(new ChestPresentItem(presents[i], null));
        }
    }

    /// <summary>
    /// One boost: its icon, name and value.
    /// </summary>
    public class Row : DynamicControl
    {
        private readonly Property<string> _privateTextProperty = new Property<string>();
        private readonly Property<string> _privateValueProperty = new Property<string>();
        private readonly Property<Texture2D> _privateIconProperty = new Property<Texture2D>();
        private readonly string _iconUrl;

        public Row(string text, string value, string iconUrl) : base("ShopItemBonusBlock/BonusItem")
        {
            Text = text;
            Value = value;
            _iconUrl = iconUrl;
            IsFlexibleWidth = true;
        }

        public Property<string> TextProperty
        {
            get { return _privateTextProperty; }
        }

        public string Text
        {
            get { return TextProperty.GetValue(); }
            set { TextProperty.SetValue(value); }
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

        public Property<Texture2D> IconProperty
        {
            get { return _privateIconProperty; }
        }

        public Texture2D Icon
        {
            get { return IconProperty.GetValue(); }
            set { IconProperty.SetValue(value); }
        }

        protected override void CreateControls()
        {
            base.CreateControls();
            SetImage(IconProperty, _iconUrl);
        }
    }
}
