/*
 * Draws a header in the alliance market list that captions one item group. The group is fixed by
 * the constructor and turned into a localized tab title when CreateControls runs.
 */
using UnityEngine;
using Braredex.Vikings.Server.API.Dictionary;

internal class AllianceMarketSeparatorBlock : DynamicControl
{
    /// <summary>
    /// Set at construction and read only in CreateControls.
    /// </summary>
    private ItemGroup _itemGroup;

    private readonly EZData.Property<string> _privateCaptionProperty = new EZData.Property<string>();

    public AllianceMarketSeparatorBlock(ItemGroup itemGroup) : base("AlliancePanel/AllianceMarket/AllianceMarketSeparator")
    {
        _itemGroup = itemGroup;
    }

    public EZData.Property<string> CaptionProperty
    {
        get { return _privateCaptionProperty; }
    }

    public string Caption
    {
        get { return CaptionProperty.GetValue(); }
        set { CaptionProperty.SetValue(value); }
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // Five groups map to store tab titles; any other group leaves Caption unset.
        switch (_itemGroup)
        {
            case ItemGroup.igMilitary:
                Caption = Language.Items_Store_Dialog.Tab_Military;
                break;

            case ItemGroup.igBonus:
                Caption = Language.Items_Store_Dialog.Tab_Bonus;
                break;

            case ItemGroup.igBoost:
                Caption = Language.Items_Store_Dialog.Tab_Boost;
                break;

            case ItemGroup.igResource:
                Caption = Language.Items_Store_Dialog.Tab_Resource;
                break;

            case ItemGroup.iLootable:
                Caption = Language.Items_Store_Dialog.Tab_Treasure;
                break;
        }
    }
}
