// Small working replacement for EZData (its NGUI bindings), written for this client; not the original library.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Base of the client's components that react to a bound bool. SetValue hands the value to the
/// subclass's ApplyNewValue.
/// </summary>
public class NguiBooleanBinding : MonoBehaviour
{
    private bool _value;

    public bool Value
    {
        get { return _value; }
    }

    public void SetValue(bool value)
    {
        _value = value;
        ApplyNewValue(value);
    }

    protected virtual void ApplyNewValue(bool newValue)
    {
    }
}

/// <summary>
/// Colour helper of the bindings: turns "RRGGBB" or "RRGGBBAA" (with or without a leading '#')
/// into a Color.
/// </summary>
public static class NguiColorBinding
{
    /// <summary>
    /// Returns false and gives white when the text is not a hex colour.
    /// </summary>
    public static bool HexToColor(string hex, out Color color)
    {
        color = Color.white;
        if (string.IsNullOrEmpty(hex))
        {
            return false;
        }
        string digits = hex.StartsWith("#", StringComparison.Ordinal) ? hex.Substring(1) : hex;
        if (digits.Length != 6 && digits.Length != 8)
        {
            return false;
        }
        uint packed;
        if (!uint.TryParse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out packed))
        {
            return false;
        }
        if (digits.Length == 6)
        {
            packed = (packed << 8) | 0xFF;
        }
        color = new Color(((packed >> 24) & 0xFF) / 255f, ((packed >> 16) & 0xFF) / 255f,
            ((packed >> 8) & 0xFF) / 255f, (packed & 0xFF) / 255f);
        return true;
    }
}
