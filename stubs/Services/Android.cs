// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): no Java runs; each object records
// the calls made on it, and an activity's startActivity prints the intent it was given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string _name;
        readonly List<string> _calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args) { _name = className; }

        void Record(string method, object[] args) { _calls.Add(method + "(" + string.Join(", ", args) + ")"); }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
            if (methodName == "startActivity")
                Console.WriteLine("[android] " + _name + ".startActivity " + args[0] + ": " + string.Join("; ", ((AndroidJavaObject)args[0])._calls));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            // Unity returns the Java method's result converted to T, but this stub returns the
            // same object cast to T, so value types such as int fail here.
            return (T)(object)this;
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return (T)(object)new AndroidJavaObject(_name + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string)) return (T)(object)(_name + "." + fieldName);
            return (T)(object)new AndroidJavaObject(fieldName);
        }

        public override string ToString() { return _name; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
