// Stand-in for Unity's bridge to the Android (Java) side: a Java class is the .NET class of that
// full name (see stubs/Android), reached by reflection; a raw object is a small handle number.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private static readonly Dictionary<int, object> handles = new Dictionary<int, object>();
        private static int lastHandle;
        private readonly object target;
        private int handle;

        internal AndroidJavaObject(object target)
        {
            this.target = target;
        }

        public void Call(string methodName, params object[] args)
        {
            // The stub invokes the single public .NET method of that name by reflection, which
            // throws AmbiguousMatchException if it is overloaded; Unity chooses the Java method by
            // name and argument types.
            target.GetType().GetMethod(methodName).Invoke(target, args);
        }

        /// <summary>0 for a null object.</summary>
        public IntPtr GetRawObject()
        {
            if (target != null && handle == 0)
            {
                handle = ++lastHandle;
                handles[handle] = target;
            }
            return new IntPtr(handle);
        }

        public void Dispose()
        {
            handles.Remove(handle);
        }

        internal static object FromRawObject(IntPtr rawObject)
        {
            return handles[rawObject.ToInt32()];
        }

        internal static T Wrap<T>(object value)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly Type type;

        public AndroidJavaClass(string className) : base(null)
        {
            type = typeof(AndroidJavaClass).Assembly.GetType(className, true);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Wrap<T>(type.GetMethod(methodName).Invoke(null, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Wrap<T>(type.GetField(fieldName).GetValue(null));
        }
    }

    public class AndroidJNIHelper
    {
        public static ArrayType ConvertFromJNIArray<ArrayType>(IntPtr array)
        {
            return (ArrayType)AndroidJavaObject.FromRawObject(array);
        }
    }
}
