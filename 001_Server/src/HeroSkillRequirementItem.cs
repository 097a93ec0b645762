/*
 * Shows one skill requirement as a line of text with the required skill's icon. The requirement is
 * fixed in the constructor. The text and icon are filled once when controls are created, from the
 * skill dictionary and localized names.
 */
using EZData;
using UnityEngine;

public class HeroSkillRequirementItem : BaseBlock
{
    private readonly DictionaryInfo.HeroSkillRequirement _requirement;

    private readonly EZData.Property<Texture2D> _privateIconImageProperty = new EZData.Property<Texture2D>();
    private readonly EZData.Property<string> _privateTextProperty = new EZData.Property<string>();

    public HeroSkillRequirementItem(DictionaryInfo.HeroSkillRequirement requirement)
        : base("Hero/HeroSkillRequirementItem")
    {
        _requirement = requirement;
    }

    public EZData.Property< Texture2D > IconImageProperty
    {
        get
        {
            return _privateIconImageProperty;
        }
    }
    public Texture2D IconImage
    {
        get
        {
            return IconImageProperty.GetValue();
        }
        set
        {
            IconImageProperty.SetValue(value);
        }
    }
    public EZData.Property< string > TextProperty
    {
        get
        {
            return _privateTextProperty;
        }
    }
    public string Text
    {
        get
        {
            return TextProperty.GetValue();
        }
        set
        {
            TextProperty.SetValue(value);
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        var model = CoreBase.Game.Dictionary.HeroSkills[_requirement.SkillId];
        // Joins the required skill's name, the required level and the localized level word. For
        // example, level 3 gives "<name> (3 <level word>)".
        Text = string.Format("{0} ({1} {2})", Language.Hero_Skills.Name[_requirement.SkillId].Value,
                _requirement.Level,
                Language.PalaceWarrior_AnySkill_Screen.Level);

        // Skills without an icon keep the image unset.
        if (model.Icon != null)
            SetImage(IconImageProperty, model.Icon);
    }
}
