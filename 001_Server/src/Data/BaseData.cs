using System;
using System.Collections.Generic;
using SimpleJson;

namespace Data
{
    /// <summary>
    /// Base of the model objects. Timed objects (queues, boosts, marches...) carry their start and
    /// end as server seconds ("st", "et"); remaining and total time are worked out from them and
    /// CoreBase.Game.ServerTime, never stored.
    /// </summary>
    public abstract class BaseData
    {
        public double StartSeconds;
        public double EndSeconds;

        protected BaseData()
        {
        }

        protected BaseData(JSONNode node)
        {
            StartSeconds = node["st"].AsDouble;
            EndSeconds = node["et"].AsDouble;
        }

        /// <summary>
        /// The server's clock in seconds; without a running game, the machine's Unix time.
        /// </summary>
        public static double Now
        {
            get
            {
                return CoreBase.Game != null ? CoreBase.Game.ServerTime : DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            }
        }

        public float RemainingTime
        {
            get
            {
                return (float)Math.Max(0d, EndSeconds - Now);
            }
        }

        public float TotalTime
        {
            get
            {
                return (float)Math.Max(0d, EndSeconds - StartSeconds);
            }
        }

        /// <summary>
        /// The end as a local time, for reminders.
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return DateTime.Now.AddSeconds(EndSeconds - Now);
            }
        }
    }

    /// <summary>
    /// Small readers shared by the model constructors.
    /// </summary>
    internal static class Json
    {
        /// <summary>
        /// Reads "x", "y", "z" (z = kingdom); a missing node gives 0:0:0.
        /// </summary>
        public static Point Point(JSONNode node)
        {
            return new Point(node["x"].AsInt, node["y"].AsInt, node["z"].AsInt);
        }

        public static T ToEnum<T>(JSONNode node) where T : struct, System.Enum
        {
            return (T)(object)node.AsInt;
        }

        public static DateTime UnixToLocal(double seconds)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds((long)(seconds * 1000)).LocalDateTime;
        }

        public static List<T> ToList<T>(JSONNode array, Func<JSONNode, T> make)
        {
            var list = new List<T>();
            if (array != null)
            {
                foreach (JSONNode item in array)
                {
                    list.Add(make(item));
                }
            }
            return list;
        }

        public static Dictionary<TKey, TValue> ToMap<TKey, TValue>(JSONNode array, Func<JSONNode, TValue> make, Func<TValue, TKey> key)
        {
            var map = new Dictionary<TKey, TValue>();
            if (array != null)
            {
                foreach (JSONNode item in array)
                {
                    TValue value = make(item);
                    map[key(value)] = value;
                }
            }
            return map;
        }

        /// <summary>
        /// Reads [{"id":k,"c":n}...] into a map of counts.
        /// </summary>
        public static Dictionary<TKey, int> Counts<TKey>(JSONNode array, string countKey = "c")
        {
            var map = new Dictionary<TKey, int>();
            if (array != null)
            {
                foreach (JSONNode item in array)
                {
                    map[(TKey)(object)item["id"].AsInt] = item[countKey].AsInt;
                }
            }
            return map;
        }
    }
}
