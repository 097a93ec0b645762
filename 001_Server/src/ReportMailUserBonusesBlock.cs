/*
 * Bonus block of one report side: a party block on the "UserBonuses" prefab part, with children
 * under "content", flexible width and the Bonuses caption.
 */
using Braredex.Vikings.Server.API.Dictionary;

using UnityEngine;

public class ReportMailUserBonusesBlock : ReportMailBattlePartyBlock
{
    public ReportMailUserBonusesBlock(bool attacker)
        : base(attacker, "UserBonuses")
    {
    }

    public override Transform ContentTransform
    {
        get { var obj = Instance.transform.Find("content"); return obj; }
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        IsFlexibleWidth = true;

        ActionText = Language.ReportsMoreDetailed_Dialogs.Bonuses;
    }
}
