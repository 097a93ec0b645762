// Small working replacement for EZData, written for this client; not the original library.
using System;

/// <summary>
/// Names the binding path of a bindable property (the prefab's bindings use that name instead of
/// the property's own).
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class DataFieldAttribute : Attribute
{
    public DataFieldAttribute(string name)
    {
        Name = name;
    }

    public string Name { get; private set; }
}

/// <summary>
/// Marks a plain property as bindable: the bindings read it again when the context tells it
/// changed.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class NotifyValueAttribute : Attribute
{
}
