// Stand-in for Unity's bridge to the Android device (AndroidJavaClass, AndroidJavaObject): no
// Java runs; each object records the calls made on it, and a static field read answers a value
// naming its class and field (the same object for each read of an object field), so the host
// can read what was sent to the current activity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public readonly string className;
        public readonly List<(string methodName, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args) => calls.Add((methodName, args));

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly Dictionary<string, AndroidJavaObject> staticObjects = new Dictionary<string, AndroidJavaObject>();

        public AndroidJavaClass(string className) : base(className) { }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            string field = className + "." + fieldName;
            if (typeof(FieldType) == typeof(string))
                return (FieldType)(object)field;
            if (!staticObjects.ContainsKey(field))
                staticObjects[field] = new AndroidJavaObject(field);
            return (FieldType)(object)staticObjects[field];
        }
    }
}
