/*
 * Shows a daily competition's bonus in a compact dialog and closes it when that competition is
 * deleted. CreateControls subscribes to CompetitionsManager.Deleted and Clean unsubscribes.
 */
using EZData;

public class DailyQuestBonusDialog : CompactDialog
{
	private readonly Collection<MonsterItem> _privateSkins = new Collection<MonsterItem>(false);

	public DailyQuestBonusDialog() : base("EmptyDialogWithShading")
  {}

	public Collection<MonsterItem> Skins
	{
		get { return _privateSkins; }
	}

	public override void Clean()
	{
		base.Clean();
		CoreBase.Game.CompetitionsManager.Deleted -= EventDeleteHandler;
	}

	protected override void CreateControls()
	{
		base.CreateControls();
		AddCompactControl(AddChild(new DialogCaptionControl(Language.DailyCompetitions_Dialog.Bonus, maxWidth: 570)));
		DynamicControl bg = AddChild(new ModalBackground());
		AddCompactControl(bg.AddChild(new VBorderSpacingControl(3)));
		AddCompactControl(bg.AddChild<DailyQuestBonusControl>());
		AddBottomSpacing(bg);
		CoreBase.Game.CompetitionsManager.Deleted += EventDeleteHandler;
	}

	/// <summary>
	/// Virtual so subclasses can change the bottom spacing.
	/// </summary>
	protected virtual void AddBottomSpacing(DynamicControl bg)
	{
		AddCompactControl(bg.AddChild(new VBottomBorderSpacingControl(15)));
	}

	/// <summary>
	/// Goes back only when the deleted timer id matches the TimerId of the "competition" data;
	/// without that data nothing happens.
	/// </summary>
	void EventDeleteHandler(int timerId)
	{
		var competition = Data.Get<CompetitionData>("competition");
		if (competition == null || competition.TimerId != timerId)
			return;
		PanelManager.Back();
	}
}
