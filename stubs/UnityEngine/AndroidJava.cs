// Stand-in for the engine's Android Java bridge (AndroidJavaClass, AndroidJavaObject): there is no Java VM here, so
// each call is recorded and answers the type's default value.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every call made through any Java object, as "class.method", in order.</summary>
        public static readonly List<string> Calls = new List<string>();
        readonly string m_className;

        public AndroidJavaObject(string className, params object[] args) { m_className = className; }

        public T Call<T>(string methodName, params object[] args) { Calls.Add(m_className + "." + methodName); return default(T); }
        public void Call(string methodName, params object[] args) { Calls.Add(m_className + "." + methodName); }
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Calls.Add(m_className + "." + methodName);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(m_className + "." + methodName) : default(T);
        }
        public void CallStatic(string methodName, params object[] args) { Calls.Add(m_className + "." + methodName); }
        public T GetStatic<T>(string fieldName)
        {
            Calls.Add(m_className + "." + fieldName);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(m_className + "." + fieldName) : default(T);
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
