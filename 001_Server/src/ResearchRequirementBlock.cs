/*
 * Lists what the next level of a research still requires, rebuilding its rows on every building or
 * research change. It hides while the research is queued, or when the next level has no condition
 * or no requirements.
 */
using Data;
using Braredex.Vikings.Server.API.Dictionary;

public class ResearchRequirementBlock : RequirementBlock
{
    public ResearchRequirementBlock() {}

    protected override void ResearchUpdated()
    {
        base.ResearchUpdated();
        UpdateValues();
    }

    protected override void BuildingsUpdated()
    {
        base.BuildingsUpdated();
        UpdateValues();
    }

    private void UpdateValues()
    {
        if (Data == null)
        {
            return;
        }

        // Rows are cleared first, so even a hidden block keeps no stale entries.
        CleanChilds();

        ResearchType researchType = Data.Get<ResearchType>("researchType");

        ResearchData researchData = ResearchManager.FindResearchQueueByType(researchType);
        if (researchData != null)
        {
            Visible = false;
            return;
        }

        int researchLevel = DataHelper.GetUserResearchLevel(researchType);
        DictionaryInfo.Condition researchProblems = DataHelper.GetUpgradeProblems(researchType, researchLevel + 1);

        if (researchProblems == null || researchProblems.Requirements.Count == 0)
        {
            Visible = false;
            return;
        }

        RequirementsText = Language.Researches_Dialog.RequirementsForResearch;
        FillRequirements(researchProblems);
        Visible = true;
    }
}
