/*
 * Detailed section of a monster report, loaded from a fixed resource path, with a bindable message
 * and a separate exists flag that callers set themselves.
 */
using UnityEngine;

public class ReportMonsterDetailedContainer : DynamicControl
{
    public ReportMonsterDetailedContainer() : base("Mail/Report/Block/ReportMonsterDetailedContainer")
    {
    }

    private readonly EZData.Property<string> _privateMessageProperty = new EZData.Property<string>();
    public EZData.Property<string> MessageProperty 
    {
        get { return _privateMessageProperty; }
    }
    public string Message 
    {
        get { return MessageProperty.GetValue(); }
        set { MessageProperty.SetValue(value); }
    }

    private readonly EZData.Property<bool> _privateMessageExistsProperty = new EZData.Property<bool>();
    public EZData.Property<bool> MessageExistsProperty 
    {
        get { return _privateMessageExistsProperty; }
    }
    public bool MessageExists 
    {
        get { return MessageExistsProperty.GetValue(); }
        set { MessageExistsProperty.SetValue(value); }
    }

    /// <summary>
    /// Children go under the instance's "childs" child; Transform.Find yields null if that child is
    /// missing.
    /// </summary>
    public override Transform ContentTransform
    {
        get { return Instance.transform.Find("childs"); }
    }
}
