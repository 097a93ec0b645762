/*
 * Embassy tab content that adds an IoC-resolved reinforcement list and, on a click, plays a sound
 * and opens that reinforcement's details through PanelManager. Back and UpdateCaption work with a
 * selected-detail child and the owning tab control, restoring the list, tabs and caption when that
 * child is closed.
 */
using Zenject;

public class EmbassyAssaultContent : BuildingContentControl
{
    /// <summary>
    /// May be null; SetTabsVisibility checks before use.
    /// </summary>
    private readonly TabControl _tabControl;
    private EmbassyClassListContent _listClass;
    private EmbassyItemSelectedContent _selectedDefence;

    public EmbassyAssaultContent(TabControl tabControl, string prefab = "EmptyControlWithBackground")
        : base(prefab)
    {
        _tabControl = tabControl;
    }

    private CaptionPanel CaptionPanel
    {
        get { return ParentPanel as CaptionPanel; }
    }

    /// <summary>
    /// Returns false when no detail child is held, leaving the back action to the caller. Otherwise
    /// it cleans that child, shows the tabs and list again, and returns true.
    /// </summary>
    public override bool Back()
    {
        if (_selectedDefence == null)
        {
            SetTabsVisibility(true);
            return false;
        }

        if (_selectedDefence != null)
        {
            _selectedDefence.Clean();
            _selectedDefence = null;
            SetTabsVisibility(true);
            _listClass.Visible = true;
        }

        UpdateCaption();

        return true;
    }

    public void SelectDefence(Data.ReinforceData reinforce)
    {
        // Differs from EmbassyContent.SelectDefence only in passing false as the second flag
        // instead of the wonder flag.
        PanelManager.OpenEmbassyReinforceDetails(reinforce, true, false, true);
    }

    public void UpdateCaption()
    {
        var panel = CaptionPanel;
        if (panel == null)
        {
            return;
        }

        if (_selectedDefence != null)
        {
            panel.Caption = Language.Embassy_Dialog.Connected_Win_Name;
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // The list is created by the container with the argument true, while EmbassyContent passes
        // false plus its wonder flag.
        _listClass = IoCSetup.Resolve<EmbassyClassListContent>(true);
        _listClass.Clicked += DefenceClickedHandler;
        AddChild(_listClass);
        UpdateCaption();
    }

    private void DefenceClickedHandler(Data.ReinforceData reinforce)
    {
        SoundManager.Instance.PlaySoundByName("click_base", false, string.Empty);
        SelectDefence(reinforce);
    }

    private void SetTabsVisibility(bool value)
    {
        if (_tabControl != null)
        {
            _tabControl.SetTabsVisibility(value);
        }
    }
}
