/*
 * Titled group block of a monster report, loaded from a fixed resource path; its children go under
 * the instance's "childs" child, which is looked up on every access.
 */
using UnityEngine;

public class ReportMonsterBonusGroup : DynamicControl
{
    public ReportMonsterBonusGroup() : base("Mail/Report/Block/ReportMonsterBonusGroup")
    {
    }

    private readonly EZData.Property<string> _privateTitleProperty = new EZData.Property<string>();
    public EZData.Property<string> TitleProperty 
    {
        get { return _privateTitleProperty; }
    }
    public string Title 
    {
        get { return TitleProperty.GetValue(); }
        set { TitleProperty.SetValue(value); }
    }

    public override Transform ContentTransform
    {
        get { return Instance.transform.Find("childs"); }
    }
}
