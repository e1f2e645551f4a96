// Stand-in for the Unity engine: AndroidJavaClass/AndroidJavaObject. The phone's Java side is not
// here: every call is recorded (class name, method and arguments, in AndroidJavaObject.Recorded) and
// answers the type's default; a call that returns a Java object gives a new AndroidJavaObject
// standing for it, so calls on the result are recorded too. A stand-in for a Java class's side can
// be set in JavaSide (under "*" for every class without one of its own): it gets the calls on that
// class and on the objects its calls hand back, and its non-null answers are returned.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public struct RecordedCall
        {
            public string className;
            public string methodName;
            public object[] args;
        }

        public static readonly List<RecordedCall> Recorded = new List<RecordedCall>();

        // stand-ins for the Java side by class name: (method, args) -> answer, or null for the default
        public static readonly Dictionary<string, Func<string, object[], object>> JavaSide = new Dictionary<string, Func<string, object[], object>>();

        protected readonly string m_ClassName;
        Func<string, object[], object> m_Side;

        static AndroidJavaObject()
        {
            EngineLoop.Resetting += () => { lock (Recorded) Recorded.Clear(); };
        }

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
            if (!JavaSide.TryGetValue(className, out m_Side)) JavaSide.TryGetValue("*", out m_Side);
            if (!(this is AndroidJavaClass)) Record("<init>", args);
        }

        // A Java object handed back by a call.
        AndroidJavaObject(string className, Func<string, object[], object> side)
        {
            m_ClassName = className;
            m_Side = side;
        }

        object Record(string methodName, object[] args)
        {
            RecordedCall c;
            c.className = m_ClassName;
            c.methodName = methodName;
            c.args = args ?? new object[0];
            lock (Recorded) Recorded.Add(c);
            return m_Side == null ? null : m_Side(methodName, c.args);
        }

        T Answer<T>(string methodName, object answer)
        {
            if (answer is T) return (T)answer;
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
                return (T)(object)new AndroidJavaObject("<" + methodName + ">", m_Side);
            return default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Answer<T>(methodName, Record(methodName, args));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Answer<T>(methodName, Record(methodName, args));
        }

        public T Get<T>(string fieldName)
        {
            return Answer<T>(fieldName, Record(fieldName, null));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Answer<T>(fieldName, Record(fieldName, null));
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
