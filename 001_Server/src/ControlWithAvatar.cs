using EZData;
using UnityEngine;

/// <summary>
/// A control that shows a player's avatar picture (Avatar), or the default one when the player
/// has none.
/// </summary>
public class ControlWithAvatar : DynamicControl
{
    public const string DefaultAvatar = "Avatars/default_avatar";

    private readonly Property<Texture2D> _privateAvatarProperty = new Property<Texture2D>();

    public ControlWithAvatar(string prefabName) : base(prefabName)
    {
    }

    public Property<Texture2D> AvatarProperty
    {
        get { return _privateAvatarProperty; }
    }

    public Texture2D Avatar
    {
        get { return AvatarProperty.GetValue(); }
        set { AvatarProperty.SetValue(value); }
    }

    protected virtual void InitAvatar(string avatarUrl)
    {
        SetImage(AvatarProperty, string.IsNullOrEmpty(avatarUrl) ? DefaultAvatar : avatarUrl);
    }
}
