using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Braredex.Vikings.Server.API.Dictionary;
using Ionic.Zip;
using UnityEngine;

/// <summary>
/// The client's shared helpers: number and time formatting for labels, delayed calls run as
/// coroutines on the main thread, and reading one file out of a zip archive.
/// </summary>
public static class Helper
{
    private const int MaxDecimals = 2;

    private static readonly Regex _multipleSpaces = new Regex(@"\s{2,}");

    private static readonly Dictionary<string, WaitToken> _waits = new Dictionary<string, WaitToken>();

    private static GameObject _fallbackRunnerObject;

    private static HelperCoroutineRunner _fallbackRunner;

    #region Number formatting

    /// <summary>
    /// Writes a whole number with its thousands grouped by separator: 1234567 gives "1,234,567".
    /// With decimals above 0 the number gets that many digits after a "." (after a "," when the
    /// separator is itself ".").
    /// </summary>
    public static string FormatNumberWithSeparator(long value, int decimals = 0, string separator = ",")
    {
        if (decimals > 0)
        {
            return FormatNumberWithSeparator((double)value, decimals, separator);
        }
        return value.ToString("N0", CreateFormat(separator));
    }

    /// <summary>
    /// Writes a number rounded (half away from zero) to decimals digits, with its thousands grouped
    /// by separator: (1234.5, 1, ",") gives "1,234.5" and (1234.5, 0, " ") gives "1 235".
    /// </summary>
    public static string FormatNumberWithSeparator(double value, int decimals = 0, string separator = ",")
    {
        if (double.IsNaN(value) || double.IsInfinity(value))
        {
            return "0";
        }
        decimals = Math.Max(0, Math.Min(decimals, 15));
        double rounded = Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        if (rounded == 0)
        {
            // Avoids "-0" for small negative values.
            rounded = 0;
        }
        return rounded.ToString("N" + decimals, CreateFormat(separator));
    }

    /// <summary>
    /// Writes an award amount: its thousands grouped by "," and as many decimals as the value
    /// needs, at most two (1500 gives "1,500", 2.5 gives "2.5").
    /// </summary>
    public static string FormatAwardValueWithSeparator(float value)
    {
        return FormatNumberWithSeparator(value, GetDecimal(value), ",");
    }

    /// <summary>
    /// Returns how many decimals the value needs to be shown without loss, from 0 to 2: 3 gives 0,
    /// 2.5 gives 1, 0.25 gives 2, and 1.333 gives 2. Float noise (0.1f read as
    /// 0.100000001) does not count.
    /// </summary>
    public static int GetDecimal(double value)
    {
        if (double.IsNaN(value) || double.IsInfinity(value))
        {
            return 0;
        }
        double scaled = Math.Abs(value);
        for (int decimals = 0; decimals < MaxDecimals; decimals++)
        {
            if (Math.Abs(scaled - Math.Round(scaled)) < 1e-4)
            {
                return decimals;
            }
            scaled *= 10;
        }
        return MaxDecimals;
    }

    /// <summary>
    /// Shortens a count for a small label: below 1000 it is written in full, above that with the
    /// suffix K, M or B and at most one decimal, cut rather than rounded so the value is never
    /// overstated (12345 gives "12.3K", 250000 gives "250K", 1500000 gives "1.5M").
    /// </summary>
    public static string ConvertIntNumberToString(long value)
    {
        long absolute = Math.Abs(value);
        string sign = value < 0 ? "-" : string.Empty;
        if (absolute < 1000)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        long unit;
        string suffix;
        if (absolute < 1000000L)
        {
            unit = 1000L;
            suffix = "K";
        }
        else if (absolute < 1000000000L)
        {
            unit = 1000000L;
            suffix = "M";
        }
        else
        {
            unit = 1000000000L;
            suffix = "B";
        }

        long whole = absolute / unit;
        // One decimal only while the whole part is short; "123K" is already wide enough.
        long tenth = whole < 100 ? absolute % unit / (unit / 10) : 0;
        string text = whole.ToString(CultureInfo.InvariantCulture);
        if (tenth > 0)
        {
            text += "." + tenth.ToString(CultureInfo.InvariantCulture);
        }
        return sign + text + suffix;
    }

    /// <summary>
    /// Moves current towards target by at most speed units per second of the current frame, and
    /// never past it, so a loop that calls it every frame reaches target exactly.
    /// </summary>
    public static float Lerp(float current, float target, float speed)
    {
        float step = Math.Abs(speed) * Time.deltaTime;
        float distance = target - current;
        if (Math.Abs(distance) <= step)
        {
            return target;
        }
        return current + Math.Sign(distance) * step;
    }

    #endregion

    #region Text

    /// <summary>
    /// Writes a time span for a timer label from its largest non-zero unit down, at most three
    /// parts: weeks, days, hours, minutes and seconds, each followed by its unit word from
    /// Language.Common (or w, d, h, m, s before the texts are loaded). 3725 seconds gives
    /// "1h 2m 5s" with the default separator; a negative time reads as 0 seconds.
    /// </summary>
    public static string SecondsToString(double seconds, string separator = " ")
    {
        long total = double.IsNaN(seconds) || seconds <= 0 ? 0 : (long)Math.Ceiling(seconds - 1e-6);
        long[] parts =
        {
            total / 604800,
            total % 604800 / 86400,
            total % 86400 / 3600,
            total % 3600 / 60,
            total % 60,
        };
        string[] units =
        {
            TimerUnit(() => Language.Common.Timer_Week, "w"),
            TimerUnit(() => Language.Common.Timer_Day, "d"),
            TimerUnit(() => Language.Common.Timer_Hour, "h"),
            TimerUnit(() => Language.Common.Timer_Minute, "m"),
            TimerUnit(() => Language.Common.Timer_Second, "s"),
        };

        int first = 0;
        while (first < parts.Length - 1 && parts[first] == 0)
        {
            first++;
        }

        StringBuilder text = new StringBuilder();
        int last = Math.Min(first + 3, parts.Length);
        for (int i = first; i < last; i++)
        {
            // Zero parts after the first are left out: 1 h 0 m 5 s reads "1h 5s".
            if (i != first && parts[i] == 0)
            {
                continue;
            }
            if (text.Length > 0)
            {
                text.Append(separator);
            }
            text.Append(parts[i].ToString(CultureInfo.InvariantCulture)).Append(units[i]);
        }
        return text.ToString();
    }

    /// <summary>
    /// Collapses every run of two or more white-space characters into one space.
    /// </summary>
    public static string stripMultipleSpaces(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }
        return _multipleSpaces.Replace(text, " ");
    }

    /// <summary>
    /// Writes a map point as the labels show it, "X:12, Y:34", with the kingdom (the point's Z)
    /// in front when withKingdom is set: "K:5, X:12, Y:34". A null point gives an empty string.
    /// </summary>
    public static string CoordToUIString(Point point, bool withKingdom)
    {
        if (point == null)
        {
            return string.Empty;
        }
        string text = "X:" + point.X.ToString(CultureInfo.InvariantCulture) +
            ", Y:" + point.Y.ToString(CultureInfo.InvariantCulture);
        if (withKingdom)
        {
            text = "K:" + point.Z.ToString(CultureInfo.InvariantCulture) + ", " + text;
        }
        return text;
    }

    /// <summary>
    /// Returns the translated name of an equipment slot type (a ProtectionType value: 1 helmet,
    /// 2 armor, 3 boots, 4 weapon, 5 amulet). Any other value gives an empty string.
    /// </summary>
    public static string GetLocalizedProtectionType(int protectionType)
    {
        if (Language.ArmorsMoreDetailed_Dialog == null)
        {
            return string.Empty;
        }
        switch ((ProtectionType)protectionType)
        {
            case ProtectionType.Helmet:
                return Language.ArmorsMoreDetailed_Dialog.Helmet;
            case ProtectionType.Armor:
                return Language.ArmorsMoreDetailed_Dialog.Armor;
            case ProtectionType.Boots:
                return Language.ArmorsMoreDetailed_Dialog.Boots;
            case ProtectionType.Weapon:
                return Language.ArmorsMoreDetailed_Dialog.Weapon;
            case ProtectionType.Amulet:
                return Language.ArmorsMoreDetailed_Dialog.Amulet;
            default:
                return string.Empty;
        }
    }

    #endregion

    #region Widgets

    /// <summary>
    /// Whether the widget's position refers to its top edge (a top pivot).
    /// </summary>
    public static bool IsTopAnchor(UIWidget widget)
    {
        if (widget == null)
        {
            return false;
        }
        UIWidget.Pivot pivot = widget.pivot;
        return pivot == UIWidget.Pivot.TopLeft || pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.TopRight;
    }

    /// <summary>
    /// Whether the widget's position refers to its bottom edge (a bottom pivot).
    /// </summary>
    public static bool IsBottomAnchor(UIWidget widget)
    {
        if (widget == null)
        {
            return false;
        }
        UIWidget.Pivot pivot = widget.pivot;
        return pivot == UIWidget.Pivot.BottomLeft || pivot == UIWidget.Pivot.Bottom || pivot == UIWidget.Pivot.BottomRight;
    }

    #endregion

    #region Delayed calls

    /// <summary>
    /// Calls callback on the main thread after the given seconds of game time. A key names the
    /// wait so StopWait can cancel it; a new wait under a key that is still pending replaces the
    /// old one. A null key makes a wait that cannot be cancelled.
    /// </summary>
    public static void Wait(float seconds, Action callback, string key)
    {
        Start(key, WaitSecondsCoroutine(seconds), callback);
    }

    /// <summary>
    /// Calls callback on the main thread after the given number of frames (at least one).
    /// </summary>
    public static void WaitFrame(int frames, Action callback, string key = null)
    {
        Start(key, WaitFramesCoroutine(Math.Max(1, frames)), callback);
    }

    /// <summary>
    /// Calls callback on the main thread in the next frame; with a key, StopWait can cancel it.
    /// </summary>
    public static void Wait1Frame(Action callback, string key = null)
    {
        WaitFrame(1, callback, key);
    }

    /// <summary>
    /// While the on-screen keyboard is shown, keeps the item of list that holds input in view
    /// (every frame, as the keyboard's height settles); ends when the keyboard hides.
    /// </summary>
    public static IEnumerator KeyboardShowCoroutine(ListBox list, UIInputEx input)
    {
        while (list != null && list.IsCreated && input && KeyboardWrapper.Instance.IsVisible)
        {
            for (int i = 0; i < list.ChildCount; i++)
            {
                DynamicControl item = list.GetChild(i);
                if (item.Instance != null && input.transform.IsChildOf(item.Instance.transform))
                {
                    list.ScrollToItem(i);
                    break;
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Shows the picture at a web address in target, for owner. Nothing is downloaded here (the
    /// client reaches no address outside this machine), so target is cleared and done gets null.
    /// </summary>
    public static void LoadWebTexture(string url, EZData.Property<Texture2D> target, Action<Texture2D> done, object owner)
    {
        target.SetValue(null);
        if (done != null)
        {
            done(null);
        }
    }

    /// <summary>
    /// Cancels the pending wait started under key. Nothing happens when none is pending.
    /// </summary>
    public static void StopWait(string key)
    {
        if (key == null)
        {
            return;
        }
        WaitToken token;
        if (!_waits.TryGetValue(key, out token))
        {
            return;
        }
        _waits.Remove(key);
        token.Cancel();
    }

    private static void Start(string key, IEnumerator delay, Action callback)
    {
        if (callback == null)
        {
            return;
        }
        if (key != null)
        {
            StopWait(key);
        }

        WaitToken token = new WaitToken(key);
        if (key != null)
        {
            _waits[key] = token;
        }
        MonoBehaviour runner = Runner;
        token.Runner = runner;
        token.Coroutine = runner.StartCoroutine(WaitCoroutine(token, delay, callback));
    }

    private static IEnumerator WaitCoroutine(WaitToken token, IEnumerator delay, Action callback)
    {
        while (delay.MoveNext())
        {
            yield return delay.Current;
        }
        if (token.IsCancelled)
        {
            yield break;
        }
        WaitToken current;
        if (token.Key != null && _waits.TryGetValue(token.Key, out current) && current == token)
        {
            _waits.Remove(token.Key);
        }
        callback();
    }

    private static IEnumerator WaitSecondsCoroutine(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }

    private static IEnumerator WaitFramesCoroutine(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            yield return null;
        }
    }

    /// <summary>
    /// The component that runs the waits and jobs: CoreBase.Instance, or before it exists (or
    /// after it is gone) a hidden object kept for the purpose.
    /// </summary>
    internal static MonoBehaviour Runner
    {
        get
        {
            if (CoreBase.Instance != null)
            {
                return CoreBase.Instance;
            }
            if (_fallbackRunner == null)
            {
                _fallbackRunnerObject = new GameObject("HelperCoroutines");
                UnityEngine.Object.DontDestroyOnLoad(_fallbackRunnerObject);
                _fallbackRunner = _fallbackRunnerObject.AddComponent<HelperCoroutineRunner>();
            }
            return _fallbackRunner;
        }
    }

    #endregion

    #region Archives

    /// <summary>
    /// Reads the entry named fileName out of the zip archive in zipBytes. The name is matched
    /// exactly first, then without case and folder. Throws FileNotFoundException when the archive
    /// has no such entry.
    /// </summary>
    public static byte[] GetZipFile(byte[] zipBytes, string fileName)
    {
        if (zipBytes == null)
        {
            throw new ArgumentNullException("zipBytes");
        }
        using (MemoryStream input = new MemoryStream(zipBytes))
        using (ZipFile zip = ZipFile.Read(input))
        {
            ZipEntry entry = zip[fileName];
            if (entry == null)
            {
                foreach (ZipEntry candidate in zip)
                {
                    if (!candidate.IsDirectory &&
                        string.Equals(Path.GetFileName(candidate.FileName), fileName, StringComparison.OrdinalIgnoreCase))
                    {
                        entry = candidate;
                        break;
                    }
                }
            }
            if (entry == null)
            {
                throw new FileNotFoundException("The zip archive has no entry '" + fileName + "'", fileName);
            }
            using (MemoryStream output = new MemoryStream())
            {
                entry.Extract(output);
                return output.ToArray();
            }
        }
    }

    #endregion

    private static NumberFormatInfo CreateFormat(string separator)
    {
        NumberFormatInfo format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        format.NumberGroupSeparator = separator ?? string.Empty;
        format.NumberDecimalSeparator = separator == "." ? "," : ".";
        format.NegativeSign = "-";
        return format;
    }

    private static string TimerUnit(Func<string> read, string fallback)
    {
        if (Language.listId == null || Language.Common == null)
        {
            return fallback;
        }
        string text = read();
        return string.IsNullOrEmpty(text) ? fallback : text;
    }

    /// <summary>
    /// The hidden component that runs the waits and ThreadHelper's completion checks while no
    /// CoreBase exists.
    /// </summary>
    private sealed class HelperCoroutineRunner : MonoBehaviour
    {
    }

    /// <summary>
    /// Shows the player's avatar at url in target, or the default avatar when the player has none.
    /// </summary>
    public static void LoadUserAvatar(string url, EZData.Property<Texture2D> target)
    {
        if (target == null)
        {
            return;
        }
        Bundles.Textures.Load(new LoadWaiter<Texture2D> { Callback = target.SetValue },
            string.IsNullOrEmpty(url) ? ControlWithAvatar.DefaultAvatar : url);
    }

    /// <summary>
    /// One pending wait: where it runs, and whether StopWait cancelled it.
    /// </summary>
    private sealed class WaitToken
    {
        public WaitToken(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }

        public MonoBehaviour Runner { get; set; }

        public UnityEngine.Coroutine Coroutine { get; set; }

        public bool IsCancelled { get; private set; }

        public void Cancel()
        {
            IsCancelled = true;
            if (Runner != null && Coroutine != null)
            {
                Runner.StopCoroutine(Coroutine);
            }
        }
    }
}
