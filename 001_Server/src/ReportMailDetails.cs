/*
 * A show/hide toggle block for a battle report whose caption and expanded state are bindable.
 * ToggleDetails flips IsExpanded, rewrites the caption through ToggleText, plays a click and
 * raises StateChanged when it has subscribers, and then calls Update. CreateControls sets the
 * first caption the same way.
 */
using EZData;
using UnityEngine;

public class ReportMailDetails : ReportMailBattleBlock
{
    private readonly bool _armyDetails;
    private readonly bool _isMonsterAttack;

    public ReportMailDetails(string prefab = "Details") : base(prefab)
    {
    }

    /// <summary>
    /// The other constructor leaves both flags false, which gives the generic captions and
    /// armyDetails false for sizing.
    /// </summary>
    public ReportMailDetails(bool armyDetails = false, bool isMonsterAttack = false, string prefab = "Details"
      ) : base(prefab)
    {
      this._armyDetails = armyDetails;
      this._isMonsterAttack = isMonsterAttack;
    }

    public event ParameterHandler<bool> StateChanged;

    public Property<bool> IsExpandedProperty { get; } = new Property<bool>();

    public bool IsExpanded
    {
      get
      {
        return this.IsExpandedProperty.GetValue();
      }
      set
      {
        this.IsExpandedProperty.SetValue(value);
        // This writes the generic caption; ToggleDetails follows it with ToggleText, which
        // replaces the caption when either flag is set.
        this.Text = value ? Language.ReportsMoreDetailed_Dialogs.HideMoreDetailedInformation : Language.ReportsMoreDetailed_Dialogs.ShowMoreDetailedInformation;
      }
    }

    public Property<string> TextProperty { get; } = new Property<string>();

    public string Text
    {
      get
      {
        return this.TextProperty.GetValue();
      }
      set
      {
        this.TextProperty.SetValue(value);
      }
    }

    public void ToggleDetails()
    {
      this.IsExpanded = !this.IsExpanded;
      this.ToggleText();
      // Both the click sound and the event are skipped when nothing is subscribed.
      if (this.StateChanged != null)
      {
        SoundManager.Instance.PlaySoundByName("click_base", false, string.Empty);
        this.StateChanged(this.IsExpanded);
      }
      this.Update();
    }

    public override Point PreferableSize
    {
      get
      {
        // The size controller receives the armyDetails flag on every read, before the base
        // computes the size.
        this._preferableSizeController.SetParameter("armyDetails", this._armyDetails);
        return base.PreferableSize;
      }
    }

    protected override void CreateControls()
    {
      base.CreateControls();
      this.ToggleText();
    }

    private void ToggleText()
    {
      // Monster-attack captions take priority over army-detail captions, which take priority over
      // the generic ones.
      if (this._isMonsterAttack)
        this.Text = this.IsExpanded ? Language.ReportsMoreDetailed_Dialogs.HideHeroBonus : Language.ReportsMoreDetailed_Dialogs.ShowHeroBonus;
      else if (this._armyDetails)
        this.Text = this.IsExpanded ? Language.CommandCenter_MarchMoreDetailed_Screen.HideBonusesOfTroop : Language.CommandCenter_MarchMoreDetailed_Screen.ShowBonusesOfTroop;
      else
        this.Text = this.IsExpanded ? Language.ReportsMoreDetailed_Dialogs.HideMoreDetailedInformation : Language.ReportsMoreDetailed_Dialogs.ShowMoreDetailedInformation;
    }
}
