// Stand-in for the Unity engine's PlayerPrefs: the values live in memory; Save writes them as JSON
// to PlayerPrefs.json under Application.persistentDataPath, and the first use reads that file.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Holds typed values in one dictionary that the Values property loads from the file on first
    /// use. Save sorts that dictionary into string, int and float tables by each value's runtime
    /// type, and Load merges the tables back into one dictionary.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";
        private static readonly JsonSerializerOptions _json = new JsonSerializerOptions
        {
            WriteIndented = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        };

        // Null until read from the file.
        private static Dictionary<string, object> _values;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = Load();
                }
                return _values;
            }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Get(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? string.Empty;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            Stored stored = new Stored();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                if (pair.Value is int)
                {
                    stored.Ints[pair.Key] = (int)pair.Value;
                }
                else if (pair.Value is float)
                {
                    stored.Floats[pair.Key] = (float)pair.Value;
                }
                else
                {
                    stored.Strings[pair.Key] = (string)pair.Value;
                }
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath(), JsonSerializer.Serialize(stored, _json));
        }

        /// <summary>
        /// Empty values that are not read from the file: a fresh device, for Engine.Reset.
        /// </summary>
        internal static void Reset()
        {
            _values = new Dictionary<string, object>();
        }

        /// <summary>
        /// Drops the values in memory; the next use reads the file again.
        /// </summary>
        internal static void Reload()
        {
            _values = null;
        }

        private static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        private static string FilePath()
        {
            return Path.Combine(Application.persistentDataPath, FileName);
        }

        private static Dictionary<string, object> Load()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (!File.Exists(FilePath()))
            {
                return values;
            }
            try
            {
                Stored stored = JsonSerializer.Deserialize<Stored>(File.ReadAllText(FilePath()), _json);
                foreach (KeyValuePair<string, string> pair in stored.Strings)
                {
                    values[pair.Key] = pair.Value;
                }
                foreach (KeyValuePair<string, int> pair in stored.Ints)
                {
                    values[pair.Key] = pair.Value;
                }
                foreach (KeyValuePair<string, float> pair in stored.Floats)
                {
                    values[pair.Key] = pair.Value;
                }
            }
            catch (JsonException e)
            {
                Debug.LogWarning("PlayerPrefs: " + FilePath() + " is unreadable and is ignored: " + e.Message);
            }
            return values;
        }

        private sealed class Stored
        {
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();

            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();

            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
        }
    }
}
