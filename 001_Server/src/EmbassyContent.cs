/*
 * Embassy content that lists reinforcements and opens details for a clicked one. The isWonderPanel
 * flag is forwarded both to the IoC-resolved list and to the details panel, so the same class
 * serves the city embassy and a wonder's defender list. Back, UpdateCaption and the tab visibility
 * helper manage a selected-detail child, restoring the list, tabs and caption when it is closed.
 */
using Zenject;

public class EmbassyContent : BuildingContentControl
{
    private readonly TabControl _tabControl;
    /// <summary>
    /// Set once in the constructor and forwarded to both the list and the details panel.
    /// </summary>
    private readonly bool _isWonderPanel;
    private EmbassyClassListContent _listClass;
    private EmbassyItemSelectedContent _selectedDefence;

    public EmbassyContent(TabControl tabControl, bool isWonderPanel = false, string prefab = "EmptyControlWithBackground")
        : base(prefab)
    {
        _tabControl = tabControl;
        _isWonderPanel = isWonderPanel;
    }

    private CaptionPanel CaptionPanel
    {
        get { return ParentPanel as CaptionPanel; }
    }

    /// <summary>
    /// Returns false when no detail child is held, so the caller performs the default back.
    /// Otherwise it cleans that child, restores the tabs and list, updates the caption and returns
    /// true.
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
        // The wonder flag is the second argument here; the other three flags are passed as fixed
        // values.
        PanelManager.OpenEmbassyReinforceDetails(reinforce, true, _isWonderPanel, true);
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

        // The container builds the list with false and the wonder flag. Clicks from the list reach
        // DefenceClickedHandler.
        _listClass = IoCSetup.Resolve<EmbassyClassListContent>(false, _isWonderPanel);
        _listClass.Clicked += DefenceClickedHandler;
        AddChild(_listClass);
        UpdateCaption();
    }

    private void DefenceClickedHandler(Data.ReinforceData reinforce)
    {
        // Plays the click sound before the details panel opens.
        SoundManager.Instance.PlaySoundByName("click_base", false, string.Empty);
        SelectDefence(reinforce);
    }

    /// <summary>
    /// Does nothing when no tab control was given.
    /// </summary>
    private void SetTabsVisibility(bool value)
    {
        if (_tabControl != null)
        {
            _tabControl.SetTabsVisibility(value);
        }
    }
}
