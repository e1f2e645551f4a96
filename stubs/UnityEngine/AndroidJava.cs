// Stand-in for the Unity engine: AndroidJavaClass/AndroidJavaObject. The phone's Java side is not
// here: every call is recorded (class name, method and arguments, in AndroidJavaObject.Recorded) and
// answers the type's default; a call that returns a Java object gives a new AndroidJavaObject
// standing for it, so calls on the result are recorded too.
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

        protected readonly string m_ClassName;

        static AndroidJavaObject()
        {
            EngineLoop.Resetting += () => { lock (Recorded) Recorded.Clear(); };
        }

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
            if (!(this is AndroidJavaClass)) Record("<init>", args);
        }

        // A Java object handed back by a call.
        AndroidJavaObject(string className, bool returned)
        {
            m_ClassName = className;
        }

        void Record(string methodName, object[] args)
        {
            RecordedCall c;
            c.className = m_ClassName;
            c.methodName = methodName;
            c.args = args ?? new object[0];
            lock (Recorded) Recorded.Add(c);
        }

        static T Answer<T>(string methodName)
        {
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
                return (T)(object)new AndroidJavaObject("<" + methodName + ">", true);
            return default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return Answer<T>(methodName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return Answer<T>(methodName);
        }

        public T Get<T>(string fieldName)
        {
            Record(fieldName, null);
            return Answer<T>(fieldName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Record(fieldName, null);
            return Answer<T>(fieldName);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
