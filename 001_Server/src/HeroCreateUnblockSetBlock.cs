/*
 * Shows the state of one hero set slot from the HeroSets dictionary. The slot is either already
 * owned and ready to save, locked behind an earlier slot, or locked until enough set points are
 * gathered. UpdateData compares the slot with the user's sets and with the dictionary. It runs on
 * creation and on every hero level or hero change until Clean removes the handlers. The two
 * buttons open the naming dialog for this slot or the panel for adding points to it.
 */
using System.Linq;

using EZData;

public class HeroCreateUnblockSetBlock : DynamicControl
{
    /// <summary>
    /// The dictionary entry for the slot this block shows.
    /// </summary>
    private readonly DictionaryInfo.HeroSet _heroSet;

    private readonly Property<string> _privateTitleProperty = new Property<string>();

    private readonly Property<string> _privateDescriptionProperty = new Property<string>();

    private readonly Property<bool> _privateCanCreateSaveProperty = new Property<bool>();

    private readonly Property<bool> _privateUnblockIsActiveProperty = new Property<bool>();

    public HeroCreateUnblockSetBlock(DictionaryInfo.HeroSet heroSet)
        : base("Hero/HeroSets/HeroCreateUnblockSetBlock")
    {
        _heroSet = heroSet;
    }

    public Property<string> TitleProperty
    {
        get { return _privateTitleProperty; }
    }

    public string Title
    {
        get { return TitleProperty.GetValue(); }
        set { TitleProperty.SetValue(value); }
    }

    public Property<string> DescriptionProperty
    {
        get { return _privateDescriptionProperty; }
    }

    public string Description
    {
        get { return DescriptionProperty.GetValue(); }
        set { DescriptionProperty.SetValue(value); }
    }

    public Property<bool> CanCreateSaveProperty
    {
        get { return _privateCanCreateSaveProperty; }
    }

    public bool CanCreateSave
    {
        get { return CanCreateSaveProperty.GetValue(); }
        set { CanCreateSaveProperty.SetValue(value); }
    }

    public Property<bool> UnblockIsActiveProperty
    {
        get { return _privateUnblockIsActiveProperty; }
    }

    public bool UnblockIsActive
    {
        get { return UnblockIsActiveProperty.GetValue(); }
        set { UnblockIsActiveProperty.SetValue(value); }
    }

    /// <summary>
    /// Opens the naming dialog with only this slot's setId in the data; no "edit" key is placed in
    /// it.
    /// </summary>
    public void CreateSetBtnClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base", string.Empty);
        PanelData data = new PanelData();
        data.Set("setId", _heroSet.SetId);
        PanelManager.Instance.OpenPanel(typeof (CreateChangeHeroSetDialog), data);
    }

    /// <summary>
    /// Opens the points panel for this slot's id.
    /// </summary>
    public void UnblockBtnClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base", string.Empty);
        PanelManager.ShowHeroSetsAddPointsPanel(_heroSet.SetId);
    }

    /// <summary>
    /// Undoes both subscriptions made in CreateControls.
    /// </summary>
    public override void Clean()
    {
        base.Clean();

        CoreBase.Game.HeroManager.HeroLevelChanged -= HeroUpdateHandler;
        CoreBase.Game.HeroManager.HeroChanged -= HeroUpdateHandler;
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        UpdateData();

        CoreBase.Game.HeroManager.HeroLevelChanged += HeroUpdateHandler;
        CoreBase.Game.HeroManager.HeroChanged += HeroUpdateHandler;              
    }

    private void UpdateData()
    {
        var info = CoreBase.Game.User.CurrentCity.Hero;
        // The highest owned set id is the highest opened slot. With no sets it is the first slot id
        // minus one.
        var heroSetDate = info.Sets.ToList();
        var heroSetDict = CoreBase.Game.Dictionary.HeroSets.ToList();

        // The highest owned id, or the first dictionary id minus one. For example, owned sets 1
        // and 2 give index 2, and no sets with a first dictionary id of 1 give index 0.
        var index = heroSetDate.Count > 0 ? heroSetDate.Max(s => s.Value.SetId) : heroSetDict[0].Value.SetId - 1;
        
        // Marks the slot as ready to save when any user set already has this slot's id.
        foreach (var data in info.Sets)
        {
            if (data.Value.SetId == _heroSet.SetId)
            {
                CanCreateSave = true;
                break;
            }
        }

        if (CanCreateSave)
        {
            Title = Language.SetHero.AvailableSlot;
            Description = Language.SetHero.ToSaveCurrentSetHeroSlotPress;
            UnblockIsActive = true;
        }
        else
        {
            // A slot is only locked behind earlier slots when it is not the first dictionary slot
            // and lies beyond the next one. With index 2, slot 4 fails the check because 4 > 3,
            // while slot 3 falls through to the points message.
            if (_heroSet.SetId != heroSetDict[0].Value.SetId && _heroSet.SetId > index + 1)
            {
                Title = Language.SetHero.InaccessibleSlot;
                Description = Language.SetHero.YouNeedOpenPreviousSlot;
                UnblockIsActive = false;
            }
            else
            {
                Title = Language.SetHero.InaccessibleSlot;
                // Missing points are the requirement minus the points the hero has, floored at
                // zero. For example, 500 required with 320 held gives 180, and 600 held gives 0.
                float need = _heroSet.RequeredPoints - info.SetsPoints;
                if (need < 0f)
                {
                    need = 0f;
                }
                Description = string.Format(Language.SetHero.InsufficientMemoryPoints, Helper.FormatNumberWithSeparator(need, 0, ","));
                UnblockIsActive = true;
            }
        }
    }

    /// <summary>
    /// The level value is ignored; any hero change recomputes the whole block.
    /// </summary>
    private void HeroUpdateHandler(int v)
    {
        UpdateData();
    }
}
