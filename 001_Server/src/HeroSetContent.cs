/*
 * Lists the hero's sets for the current city in a scroll below the current hero info block. Saved
 * sets with a name get a set block; unnamed ones, and dictionary sets the user lacks, get a create
 * or unlock block. Any change to sets, hero armor or crafted armor throws away all children and
 * builds them again.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroSetContent : DynamicControl
{
    private Scroll _scroll;	
    
    public HeroSetContent() : base (DynamicPanelsConstants.EmptyControlWithBackgroundPrefab) {}

    public override void Clean()
    {
        base.Clean();
        CoreBase.Game.HeroManager.HeroSetChanged -= HeroSetChangedHandler;
        CoreBase.Game.HeroManager.HeroArmorChanged -= HeroArmorChangedHandler;
        CoreBase.Game.CraftManager.ArmorChanged -= ArmorChangedHandler;
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        IsFlexibleWidth = IsFlexibleHeight = true;

        AddBlocks();

        Update();
        CoreBase.Game.HeroManager.HeroSetChanged += HeroSetChangedHandler;
        CoreBase.Game.HeroManager.HeroArmorChanged += HeroArmorChangedHandler;
        CoreBase.Game.CraftManager.ArmorChanged += ArmorChangedHandler;
    }

    private void AddBlocks()
    {
        AddChild(new VBorderSpacingControl(16));
        AddChild<CurrentHeroInfoBlock>();
        AddChild(new VBorderSpacingControl(7));

        _scroll = AddChild<Scroll>();

        var sets = CoreBase.Game.User.CurrentCity.Hero.Sets;
        var dictSets = CoreBase.Game.Dictionary.HeroSets;

        // The user's own sets come first, in collection order, then the dictionary sets whose
        // SetId is not a key of that collection; each block is followed by a 7-unit spacer.
        foreach (var setPair in sets)
        {
            if (!string.IsNullOrEmpty(setPair.Value.Name))
            {
                _scroll.AddChild(new HeroSetBlock(setPair.Value));
            }
            else
            {
                // An unnamed set is shown through its dictionary entry, which is found by the
                // set's SetId.
                _scroll.AddChild(new HeroCreateUnblockSetBlock(dictSets[setPair.Value.SetId]));
            }
            
            _scroll.AddChild(new VBorderSpacingControl(7));
        }

        foreach (var setPair in dictSets)
        {
            if (!sets.ContainsKey(setPair.Value.SetId))
            {
                _scroll.AddChild(new HeroCreateUnblockSetBlock(setPair.Value));
                _scroll.AddChild(new VBorderSpacingControl(7));
            }
        }

        AddChild(new VBottomBorderSpacingControl(14));
    }

    private void ResetData()
    {
        // A full rebuild rather than a partial one: CleanChilds removes everything, AddBlocks
        // creates it again, and Update runs just as it does after creation.
        CleanChilds();
        AddBlocks();
        Update();
    }

    #region Hanlders

    private void HeroSetChangedHandler(UpdateTypes type, List<int> keys)
    {
        ResetData();
    }

    private void HeroArmorChangedHandler(int v1, List<Data.ArmorData> v2)
    {
        ResetData();
    }

    private void ArmorChangedHandler(UpdateTypes v1, Data.ArmorData v2)
    {
        ResetData();
    }

    #endregion
}
