/*
 * Shows the name of one hero set, chosen by the "setId" panel data, with a button to rename it.
 * The name is read from the current city's sets on creation and refreshed from HeroSetChanged
 * updates until Clean detaches the handler.
 */
using System.Collections.Generic;

public class HeroSetChangeNameBlock : DynamicControl
{
    private readonly EZData.Property<string> _privateSetNameProperty = new EZData.Property<string>();

    public HeroSetChangeNameBlock() : base(DynamicPanelsConstants.HeroSetChangeNameBlockPrefab) {}

    public EZData.Property<string> SetNameProperty
    {
        get { return _privateSetNameProperty; }
    }
    
    public string SetName
    {
        get { return SetNameProperty.GetValue(); }
        set { SetNameProperty.SetValue(value); }
    }

    public void ChangeBtnClick()
    {
        // When the renameDisabled flag is set, the click does nothing: no sound and no dialog.
        if (Data.Get<bool>("renameDisabled"))
            return;

        SoundManager.Instance.PlaySoundByName(SoundNames.click_base);
        
        // The edit dialog receives the same set id plus edit=true.
        var editData = new PanelData();
		editData.Set("setId", Data.Get<int>("setId"));
		editData.Set("edit", true);
		PanelManager.Instance.OpenPanel(typeof(CreateChangeHeroSetDialog), editData);		
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Game.HeroManager.HeroSetChanged -= HeroSetChangedHandler;
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        var id = Data.Get<int>("setId");
        var set = CoreBase.Game.User.CurrentCity.Hero.Sets[id];
        SetName = set.Name;
        CoreBase.Game.HeroManager.HeroSetChanged += HeroSetChangedHandler;
    }

    private void HeroSetChangedHandler(UpdateTypes type, List<int> keys)
    {
        var id = Data.Get<int>("setId");
        HeroSetData set;

        switch (type)
        {
            // Only Update events whose key list contains this block's set id reread the name; all
            // other update types are ignored.
            case UpdateTypes.Update:
                if (keys.Contains(id))
                {
                    set = CoreBase.Game.User.CurrentCity.Hero.Sets[id];
                    SetName = set.Name;
                }
                break;
        }
    }
}
