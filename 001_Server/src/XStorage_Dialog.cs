/// <summary>
/// Supplies a storage dialog's texts. Each property casts the entry under a fixed Language.listId
/// key to string on every read, and the class keeps no state.
/// </summary>
public class XStorage_Dialog
{
	public XStorage_Dialog()
	{
	}

    public string Tab_Storage { get { return (string)Language.listId["id1166"]; } }
    public string ForcesInTheCity { get { return (string)Language.listId["id1167"]; } }
    /// <summary>
    /// Storage reads id1178, not the id1166 of Tab_Storage, so the tab label and this text can
    /// differ.
    /// </summary>
    public string Storage { get { return (string)Language.listId["id1178"]; } }
    public string NotEnoughPlace { get { return (string)Language.listId["id1180"]; } }
    public string HideInStorage { get { return (string)Language.listId["id1177"]; } }
    public string StorageCapacity { get { return (string)Language.listId["id1169"]; } }
    public string ChooseUnitTypeAndAmountToTransferOrJustDragIt { get { return (string)Language.listId["id1176"]; } }
    public string Tab_Info { get { return (string)Language.listId["id1165"]; } }
    public string ReturnAll { get { return (string)Language.listId["id1175"]; } }
    public string ForcesInStorage { get { return (string)Language.listId["id1168"]; } }
}
