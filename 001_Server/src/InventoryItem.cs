/// <summary>
/// Card of an owned item in the inventory (State INVENTORY_STATE): the count and Use.
/// </summary>
public class InventoryItem : BaseItem
{
    public InventoryItem(string prefabName = "GameItem") : base(prefabName)
    {
    }

    protected override void CreateControls()
    {
        State = INVENTORY_STATE;
        base.CreateControls();
    }

    protected override void UpdateUserData()
    {
        base.UpdateUserData();
        ItemCompetitionBonus.Apply(this);
    }
}
