using System.Collections.Generic;
using EZData;

/// <summary>
/// One saved hero set: its slot and name. In the sets list a click opens the set's panel
/// (HeroSetPanel); there (details) it also offers activating, saving the current gear into it,
/// renaming, deleting and looking at its skills and bonuses.
/// </summary>
public class HeroSetBlock : DynamicControl
{
    private readonly HeroSetData _set;
    private readonly bool _details;
    private readonly Property<string> _privateTitleProperty = new Property<string>();
    private readonly Property<string> _privateSetNameProperty = new Property<string>();
    private readonly Property<bool> _privateDetailsVisibleProperty = new Property<bool>();

    public HeroSetBlock(HeroSetData set, bool details = false) : base("Hero/HeroSets/HeroSetBlock")
    {
        _set = set;
        _details = details;
        Title = string.Format("{0} {1}", Language.SetHero.SetHeroCaption, set.SetId);
        SetName = set.Name;
        DetailsVisible = details;
        IsFlexibleWidth = true;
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

    public Property<string> SetNameProperty
    {
        get { return _privateSetNameProperty; }
    }

    public string SetName
    {
        get { return SetNameProperty.GetValue(); }
        set { SetNameProperty.SetValue(value); }
    }

    /// <summary>
    /// The action buttons show in the set's panel only.
    /// </summary>
    public Property<bool> DetailsVisibleProperty
    {
        get { return _privateDetailsVisibleProperty; }
    }

    public bool DetailsVisible
    {
        get { return DetailsVisibleProperty.GetValue(); }
        set { DetailsVisibleProperty.SetValue(value); }
    }

    public void OpenClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        PanelManager.ShowHeroSetPanel(_set.SetId);
    }

    /// <summary>
    /// Opens the activation dialog, which on success goes back twice to the hero tab.
    /// </summary>
    public void ActivateBtnClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        if (CoreBase.Game.User.CurrentCity.Hero.HeroBusy())
        {
            PanelManager.OpenAlertDialog(Language.Message.Attention, Language.SetHero.YouCantAtivateSetUntilHeroOnMarch, PanelManager.Back, Language.Common.Close);
            return;
        }
        PanelData data = new PanelData();
        data.Set("setId", _set.SetId);
        PanelManager.Instance.OpenPanel(typeof(HeroSetActivateDialog), data);
    }

    public void SaveBtnClick()
    {
        Confirm(Language.SetHero.SetStoredThisSlotWillOverwrittenWithCurrentSetHero,
            () => CoreBase.Server.Hero.ResaveSet(CoreBase.Game.User.CurrentCityId, _set.SetId));
    }

    public void DeleteBtnClick()
    {
        Confirm(Language.SetHero.AreYouSureWantDeleteSetHero, () =>
        {
            if (_details)
            {
                PanelManager.Back();
            }
            CoreBase.Server.Hero.DeleteSet(CoreBase.Game.User.CurrentCityId, _set.SetId);
        });
    }

    public void RenameBtnClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        PanelData data = new PanelData();
        data.Set("setId", _set.SetId);
        data.Set("edit", true);
        PanelManager.Instance.OpenPanel(typeof(CreateChangeHeroSetDialog), data);
    }

    public void CharacteristicsBtnClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        PanelManager.ShowHeroSetCharacteristics(CoreBase.Game.User.CurrentCityId, _set.SetId);
    }

    public void SkillsBtnClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        PanelManager.ShowHeroSetSkills(CoreBase.Game.User.CurrentCityId, _set.SetId);
    }

    public override void Clean()
    {
        CoreBase.Game.HeroManager.HeroSetChanged -= HeroSetChangedHandler;
        base.Clean();
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        CoreBase.Game.HeroManager.HeroSetChanged += HeroSetChangedHandler;
    }

    private void HeroSetChangedHandler(UpdateTypes type, List<int> setIds)
    {
        if (type == UpdateTypes.Update && setIds.Contains(_set.SetId))
        {
            SetName = _set.Name;
        }
    }

    private static void Confirm(string text, EmptyHandler send)
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        PanelManager.OpenAlertDialog(Language.Message.Attention, text,
            () =>
            {
                PanelManager.Back();
                send();
            },
            Language.Common.Yes, PanelManager.Back, Language.Common.Noo);
    }
}

/// <summary>
/// One saved hero set: its name (with rename), its actions and its pieces of armour, each opening
/// HeroSetArmorPanel. Data: "setId".
/// </summary>
public class HeroSetPanel : CaptionPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        Caption = Language.SetHero.SetsHero_Tab;
        HeroSetData set;
        if (!CoreBase.Game.User.CurrentCity.Hero.Sets.TryGetValue(Data.Get<int>("setId"), out set))
        {
            return;
        }
        AddChild(new HeroSetChangeNameBlock());
        AddChild(new HeroSetBlock(set, true));
        Scroll scroll = AddChild<Scroll>();
        foreach (Data.ArmorData armor in set.Armors)
        {
            DictionaryInfo.Armor info;
            if (!CoreBase.Game.Dictionary.Armors.TryGetValue(armor.Id, out info))
            {
                continue;
            }
            Data.ArmorData each = armor;
            HeroIconListItem item = HeroIconListItem.ForArmor(info, armor, null);
            item.Clicked += () => PanelManager.ShowHeroSetArmor(each, info);
            scroll.AddChild(item);
        }
    }
}

/// <summary>
/// The skill trees of a saved hero set, read only. Unlike the hero's own skills panel it is built
/// again each time, as its data names the set.
/// </summary>
public class HeroSetSkillsPanel : HeroSkillsCategoryPanel
{
    protected override void CreateControls()
    {
        base.CreateControls();
        DontCleanPanel = false;
    }
}
