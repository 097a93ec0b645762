/*
 * A bindable content block holding a text, a second line with its own visibility flag, a lock flag
 * and a picture. Each value sits in an EZData Property that the prefab binds to. The class only
 * stores these values, and callers or subclasses set them.
 */
using EZData;
using UnityEngine;

/// <summary>
/// A picture beside a text and a second line (level, bonus) that subclasses fill in; IsLock shows
/// the picture in black and white.
/// </summary>
public class DescriptionBlock : BaseBlock
{
    /// <summary>
    /// These backing stores are exposed by the public Property getters, and the plain properties
    /// read and write through them, so each set reaches the view.
    /// </summary>
    private readonly Property<string> _privateDescriptionProperty = new Property<string>();
    private readonly Property<string> _privateAdditionalInfoProperty = new Property<string>();
    private readonly Property<bool> _privateAdditionalInfoVisibilityProperty = new Property<bool>();
    private readonly Property<bool> _privateIsLockProperty = new Property<bool>();
    private readonly Property<Texture2D> _privateBuildingImageProperty = new Property<Texture2D>();

    /// <summary>
    /// A null prefab takes the common description block; additionalInfoVisibility is the first
    /// state of the second line.
    /// </summary>
    public DescriptionBlock(string prefabName = null, bool additionalInfoVisibility = false)
        : base(!string.IsNullOrEmpty(prefabName) ? prefabName : "Blocks/Description")
    {
        // This is set after the base constructor, so the flag has its given value from creation;
        // the default false keeps the second line hidden until a caller shows it. An empty prefab
        // name also falls back to the common prefab, because the check is IsNullOrEmpty.
        AdditionalInfoVisibility = additionalInfoVisibility;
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

    public Property<string> AdditionalInfoProperty
    {
        get { return _privateAdditionalInfoProperty; }
    }

    public string AdditionalInfo
    {
        get { return AdditionalInfoProperty.GetValue(); }
        set { AdditionalInfoProperty.SetValue(value); }
    }

    public Property<bool> AdditionalInfoVisibilityProperty
    {
        get { return _privateAdditionalInfoVisibilityProperty; }
    }

    public bool AdditionalInfoVisibility
    {
        get { return AdditionalInfoVisibilityProperty.GetValue(); }
        set { AdditionalInfoVisibilityProperty.SetValue(value); }
    }

    public Property<bool> IsLockProperty
    {
        get { return _privateIsLockProperty; }
    }

    /// <summary>
    /// This is a stored flag only; nothing in this class reads it.
    /// </summary>
    public bool IsLock
    {
        get { return IsLockProperty.GetValue(); }
        set { IsLockProperty.SetValue(value); }
    }

    public Property<Texture2D> BuildingImageProperty
    {
        get { return _privateBuildingImageProperty; }
    }

    public Texture2D BuildingImage
    {
        get { return BuildingImageProperty.GetValue(); }
        set { BuildingImageProperty.SetValue(value); }
    }
}
