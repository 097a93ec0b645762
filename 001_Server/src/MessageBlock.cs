/*
 * A message block whose only state is a bindable Text property, created from a given prefab or,
 * when none is given, from "Common/TextMessageBlock".
 */
using EZData;
using UnityEngine;

/// <summary>
/// Reusable class MessageBlock, prefab of it can be found in prefabs storage
/// </summary>
public class MessageBlock : BaseBlock
{
    #region Fields

    private readonly Property<string> _privateTextProperty = new Property<string>();

    #endregion

    #region Properties

    public Property<string> TextProperty
    {
        get { return _privateTextProperty; }
    } 

    public string Text
    {
        get { return TextProperty.GetValue(); }
        set { TextProperty.SetValue(value); }
    }

    #endregion

    #region Methods

    /// <summary>
    /// The text is stored in the property at construction, so it is already set when the view binds
    /// to it.
    /// </summary>
    public MessageBlock(string text, string prefabName = null)
        : base(!string.IsNullOrEmpty(prefabName) ? prefabName : "Common/TextMessageBlock")
    {
        Text = text;
    } 

    #endregion
}
