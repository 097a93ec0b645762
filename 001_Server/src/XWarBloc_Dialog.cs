/// <summary>
/// Supplies a war-bloc dialog's texts. Each property reads its fixed key from Language.listId and
/// casts it to string anew on every access.
/// </summary>
public class XWarBloc_Dialog
{
	public XWarBloc_Dialog()
	{
	}

    /// <summary>
    /// Reads id6250, while the property of the same name in XOnslaughtMoreDetailed_Dialog reads
    /// id6251, so the two texts can differ.
    /// </summary>
    public string TimeBeforeArrivalToTarget { get { return (string)Language.listId["id6250"]; } }
    public string AvailableOnslaughtsIsMissing { get { return (string)Language.listId["id6301"]; } }
    public string Forces { get { return (string)Language.listId["id6227"]; } }
    public string ParticipantsOfOnslaught { get { return (string)Language.listId["id6226"]; } }
    public string Tab_Onslaughts { get { return (string)Language.listId["id6225"]; } }
    public string TimeUntilBeginningOfOnslaught { get { return (string)Language.listId["id6228"]; } }
    public string Tab_Info { get { return (string)Language.listId["id6224"]; } }
    /// <summary>
    /// Reads id7499, apart from the id6224 to id6301 keys of the other entries here.
    /// </summary>
    public string OnlyClanMembersCanFormOnslaughtsOrParticipateInThem { get { return (string)Language.listId["id7499"]; } }
}
