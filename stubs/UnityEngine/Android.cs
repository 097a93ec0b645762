// Stand-in for the Unity engine's Android Java bridge: there is no Java VM here, so calls only
// are listed in Calls, and a static field that holds a Java object answers a blank bridge object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        /// <summary>
        /// The Java methods called so far, with their arguments, oldest first.
        /// </summary>
        public static readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

        public void Call(string methodName, params object[] args)
        {
            Calls.Add(new KeyValuePair<string, object[]>(methodName, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }
    }
}
