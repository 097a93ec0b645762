// Reading helpers for the dictionary export (see Dictionary.cs for the format); enums and lists
// are read with the model's Data.Json.
using System;
using System.Collections.Generic;
using SimpleJson;

namespace DictionaryInfo
{
    internal static class JsonRead
    {
        /// <summary>
        /// An array of rows into a table keyed by each row's own key; a repeated key keeps the last row.
        /// </summary>
        public static void Fill<TKey, TValue>(Dictionary<TKey, TValue> table, JSONNode array, Func<JSONNode, TValue> make, Func<TValue, TKey> key)
        {
            foreach (JSONNode item in array)
            {
                TValue row = make(item);
                table[key(row)] = row;
            }
        }

        /// <summary>
        /// An object whose keys are numbers (enum values, levels, ids) into a table.
        /// </summary>
        public static Dictionary<TKey, TValue> Map<TKey, TValue>(JSONNode node, Func<JSONNode, TValue> make)
        {
            var map = new Dictionary<TKey, TValue>();
            foreach (string key in node.Keys)
            {
                map[(TKey)System.Enum.ToObject(typeof(TKey), int.Parse(key))] = make(node[key]);
            }
            return map;
        }

        public static Dictionary<int, TValue> IntMap<TValue>(JSONNode node, Func<JSONNode, TValue> make)
        {
            var map = new Dictionary<int, TValue>();
            foreach (string key in node.Keys)
            {
                map[int.Parse(key)] = make(node[key]);
            }
            return map;
        }

        /// <summary>
        /// Rows that carry a "level" into a table keyed by level.
        /// </summary>
        public static Dictionary<int, T> Levels<T>(JSONNode array, Func<JSONNode, T> make)
        {
            var levels = new Dictionary<int, T>();
            foreach (JSONNode item in array)
            {
                levels[item["level"].AsInt] = make(item);
            }
            return levels;
        }

        public static int MaxKey<T>(Dictionary<int, T> levels)
        {
            int max = 0;
            foreach (int level in levels.Keys)
            {
                max = Math.Max(max, level);
            }
            return max;
        }
    }
}
