/*
 * Shows the bonuses a research gives at the user's current level as a block of ResearchBonusItem
 * children. UpdateValues reads the research type from Data and looks it up in the game dictionary.
 * It passes the user's level to FillBonuses, which rebuilds the children and returns whether the
 * block should stay visible. It reruns after every building or research change.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class ResearchBonusBlock : BonusBlock
{
    public ResearchBonusBlock() {}


    /// <summary>
    /// Returns early when no Data is set, without touching Visible, so the block keeps whatever
    /// visibility it had.
    /// </summary>
    public virtual void UpdateValues()
    {
        if (Data == null)
        {
            return;
        }

        ResearchType researchType = Data.Get<ResearchType>("researchType");

        DictionaryInfo.Research research = CoreBase.Game.Dictionary.Research[researchType];

        if (research == null)
        {
            Visible = false;
            return;
        }

        int researchLevel = DataHelper.GetUserResearchLevel(researchType);

        Visible = FillBonuses(research, researchLevel);
    }

    protected override void BuildingsUpdated()
    {
        base.BuildingsUpdated();
        UpdateValues();
    }

    protected override void ResearchUpdated()
    {
        base.ResearchUpdated();
        UpdateValues();
    }

    private bool FillBonuses(DictionaryInfo.Research research, int level)
    {
        // Level 0 (not yet learned) is allowed even though Levels has no entry for it; a positive
        // level missing from Levels hides the block.
        if (level > 0 && !research.Levels.ContainsKey(level))
        {
            return false;
        }

        CleanChilds();
        AddChild(IoCSetup.Resolve<ResearchBonusItem>(research, level, ResearchBonusType.Value));
        // Below max level the caption invites improvement, and the Xp and Power rewards follow the
        // value item; at max level only the value item remains.
        if (level != research.MaxLevel)
        {
            Caption = Language.Researches_Dialog.RewardForImprove;

            AddSpacing();

            AddChild(IoCSetup.Resolve<ResearchBonusItem>(research, level, ResearchBonusType.Xp));

            AddSpacing();

            AddChild(IoCSetup.Resolve<ResearchBonusItem>(research, level, ResearchBonusType.Power));
        }
        else
        {
            Caption = Language.Researches_Dialog.Bonuses;
        }
        Parent.Update();
        return true;
    }

    /// <summary>
    /// Empty hook; subclasses can insert spacing between the items.
    /// </summary>
    protected virtual void AddSpacing()
    {
    }
}
