/// <summary>
/// Supplies the texts for a detailed onslaught dialog. Each property reads a fixed key from
/// Language.listId and casts it to string on every read, with no caching and no instance state.
/// </summary>
public class XOnslaughtMoreDetailed_Dialog
{
	public XOnslaughtMoreDetailed_Dialog()
	{
	}

    public string YouCanDeblockThisSlotForOneMoreJarl { get { return (string)Language.listId["id6239"]; } }
    public string TimeBeforeArrivalToTarget { get { return (string)Language.listId["id6251"]; } }
    public string TotalForces { get { return (string)Language.listId["id6231"]; } }
    public string Forces { get { return (string)Language.listId["id6232"]; } }
    public string YouCanRemoveThisJarlFromListOfParticipants { get { return (string)Language.listId["id6235"]; } }
    public string ToStartOnslaunghtNeedWarriors { get { return (string)Language.listId["id11680"]; } }
    public string YouCanSendYourForcesAndTakePartInJointOnslaught { get { return (string)Language.listId["id6237"]; } }
    public string YouSureWantStartAssaultIncompleteDetachmentSoldiers { get { return (string)Language.listId["id11681"]; } }
    public string AnOnslaughtTroopHasBeenFormed { get { return (string)Language.listId["id11953"]; } }
    public string WithHelpOfItemNYouCanOpenAdditionalSlotForOneMoreParticipantOfOnslaught { get { return (string)Language.listId["id6242"]; } }
    /// <summary>
    /// Connected_Win_Name_DeblockSlot and Win_Name read different keys (id6240 and id6229), so the
    /// similar names do not tie them to one text.
    /// </summary>
    public string Connected_Win_Name_DeblockSlot { get { return (string)Language.listId["id6240"]; } }
    public string AvailableStormIncompleteStructure { get { return (string)Language.listId["id11679"]; } }
    public string TimeUntilBeginningOfOnslaught { get { return (string)Language.listId["id6233"]; } }
    /// <summary>
    /// XWarBloc_Dialog has properties of the same names but reads other keys (id6226 there, id6230
    /// here; id6250 against id6251 for TimeBeforeArrivalToTarget), so the two dialogs can show
    /// different texts.
    /// </summary>
    public string ParticipantsOfOnslaught { get { return (string)Language.listId["id6230"]; } }
    public string ForcesArrivedAndAwaitBeginningOfOnslaught { get { return (string)Language.listId["id6234"]; } }
    public string Win_Name { get { return (string)Language.listId["id6229"]; } }
    public string LevelOfHero { get { return (string)Language.listId["id6243"]; } }
    /// <summary>
    /// Keys id6239 and id6241 hold two separate wordings about unblocking a slot; each is read
    /// independently.
    /// </summary>
    public string YouCanDeblockThisSlotAndLetOneMoreJarlTakePartInOnslaught { get { return (string)Language.listId["id6241"]; } }
}
