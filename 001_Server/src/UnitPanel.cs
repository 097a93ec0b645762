/*
 * Shows one unit kind taken from "unitId" in the panel data, titled by its localized name, with
 * its content resolved from the IoC container.
 */
using Braredex.Vikings.Server.API.Dictionary;

/// <summary>
/// Панель номера вкладки - юнит.
/// </summary>
public class UnitPanel : CaptionPanel
{
    #region Unit Panel
    
    protected override void CreateControls()
    {
        base.CreateControls();

        unitId = Data.Get<UnitId>("unitId");

        // With UnitId.None the panel keeps only the base controls and the base caption.
        if (unitId == UnitId.None)
            return;

        Caption = (string)Language.Units.Name[(int)unitId];

        AddChild(IoCSetup.Resolve<CommonUnitContent>());
    }    

    #endregion

    #region Fields

    public UnitId unitId;

    #endregion
}
