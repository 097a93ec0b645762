/*
 * Drives the hero set naming form. Four string properties feed the prefab's title, input, length
 * hint and confirm caption, and the button handlers check the name before sending it to the
 * server. CreateControls puts a default name built from the caption and "setId" into the input, or
 * the existing set name when "edit" is set. It then hooks the input's select and deselect events,
 * so the untouched default clears on focus and comes back if the field is left empty.
 * CreateBtnClick reads the same "setId" and "edit" keys to choose between renaming and creating.
 */
using UnityEngine;
using EZData;

public class CreateChangeHeroSetDialogContent : DynamicControl
{
    /// <summary>
    /// Found among the prefab's children in CreateControls; its select and deselect events drive
    /// the default-name behaviour.
    /// </summary>
    private UIInputEx _input;
    private readonly Property<string> _privateTitleProperty = new Property<string>();

    private readonly Property<string> _privateSetNameInputProperty = new Property<string>();

    private readonly Property<string> _privateMaxLabelProperty = new Property<string>();

    private readonly Property<string> _privateYesBtnCaptionProperty = new Property<string>();

    public CreateChangeHeroSetDialogContent()
        : base("Hero/HeroSets/CreateChangeHeroSetDialogContent")
    {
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

    public Property<string> SetNameInputProperty
    {
        get { return _privateSetNameInputProperty; }
    }

    public string SetNameInput
    {
        get { return SetNameInputProperty.GetValue(); }
        set { SetNameInputProperty.SetValue(value); }
    }

    public Property<string> MaxLabelProperty
    {
        get { return _privateMaxLabelProperty; }
    }

    public string MaxLabel
    {
        get { return MaxLabelProperty.GetValue(); }
        set { MaxLabelProperty.SetValue(value); }
    }

    public Property<string> YesBtnCaptionProperty
    {
        get { return _privateYesBtnCaptionProperty; }
    }

    public string YesBtnCaption
    {
        get { return YesBtnCaptionProperty.GetValue(); }
        set { YesBtnCaptionProperty.SetValue(value); }
    }

    public void CancelBtnClick()
    {
        PanelManager.Back();
    }

    public void CreateBtnClick()
    {
        // Trimming means an input of only spaces becomes empty and shows the alert instead of
        // reaching the server.
        var name = Helper.stripMultipleSpaces(SetNameInput.Trim());
        if (string.IsNullOrEmpty(name))
        {
            PanelManager.OpenAlertDialog(
                Language.Message.Attention,
                Language.SetHero.PleaseEnterNameOfSetHero,
                PanelManager.Back, Language.Common.Close);

            return;
        }

        // This length check uses the raw input, not the trimmed name, so leading or trailing
        // spaces count toward the 20 characters. Too long a value is only logged and gets no
        // alert.
        if (SetNameInput.Length > 20)
        {
            CoreBase.LogWarning("Cheater!");
            return;
        }

        var setId = Data.Get<int>("setId");
        var edit = Data.Get<bool>("edit");
        // Both calls use the current city id and the slot's setId. Edit renames the existing set,
        // and otherwise a new set is created in that slot. The dialog closes right after the
        // request is sent.
        if (edit)
        {
            CoreBase.Server.Hero.UpdateSetName(CoreBase.Game.User.CurrentCityId, setId, name);
        }
        else
        {
            CoreBase.Server.Hero.CreateSet(CoreBase.Game.User.CurrentCityId, setId, name);
        }
        PanelManager.Back();
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // The default name is assigned first and then overwritten in edit mode. For example, with
        // setId 3 the default is the set caption followed by " 3".
        SetNameInput = AutomaticHeroSetName();
        var edit = Data.Get<bool>("edit");
        if (edit)
        {
            var setId = Data.Get<int>("setId");
            // Indexes the city hero's sets by setId, so in edit mode that set must already exist.
            SetNameInput = CoreBase.Game.User.CurrentCity.Hero.Sets[setId].Name;
        }

        Title = Language.SetHero.NewSetHeroCaption_EnterTitle;
        MaxLabel = Language.SetHero.NewSetHeroCaption_MaxSymbols;
        YesBtnCaption = edit ? Language.Common.Apply : Language.SetHero.SaveSetBtn;

        _input = Instance.GetComponentInChildren<UIInputEx>();
        _input.InputSelected += InputSelectedHandler;
        _input.InputDeselected += InputDeselectedHandler;
    }

    private string AutomaticHeroSetName()
    {
        // Falls back to slot 0 when the control has no panel data.
        return string.Format("{0} {1}", Language.SetHero.SetHeroCaption, Data != null ? Data.Get<int>("setId") : 0);
    }

    private void InputSelectedHandler(object sender, System.EventArgs e)
    {
        // Clears only the untouched default, so a name the user typed is kept when the field
        // regains focus.
        if (AutomaticHeroSetName().Equals(SetNameInput))
        {
            SetNameInput = string.Empty;
        }
    }

    private void InputDeselectedHandler(object sender, System.EventArgs e)
    {
        // Restores the default name when the user leaves the field empty.
        if (string.IsNullOrEmpty(SetNameInput))
        {
            SetNameInput = AutomaticHeroSetName();
        }
    }
}
