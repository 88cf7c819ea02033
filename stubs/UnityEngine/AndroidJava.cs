// Stand-in for Unity's Java bridge: no JVM or Android device here. The Java class that the code
// names is the C# class of the same full name in stubs/Java/, reached by reflection.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private const BindingFlags Flags = BindingFlags.Public | BindingFlags.DoNotWrapExceptions;
        protected readonly Type type;
        private readonly object target;

        public AndroidJavaObject(string className, params object[] args)
            : this(FindClass(className), null)
        {
            target = Activator.CreateInstance(type, Flags | BindingFlags.Instance, null, Unwrap(args), null);
        }

        internal AndroidJavaObject(Type type, object target)
        {
            this.type = type;
            this.target = target;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Result<T>(Invoke(BindingFlags.Instance, target, methodName, args));
        }

        // A Java reference has nothing to release here.
        public void Dispose()
        {
        }

        protected object Invoke(BindingFlags kind, object obj, string methodName, object[] args)
        {
            MethodInfo method = type.GetMethod(methodName, Flags | kind);
            if (method == null)
                throw new MissingMethodException(type.FullName, methodName);
            return method.Invoke(obj, Flags | kind, null, Unwrap(args), null);
        }

        // A result asked for as AndroidJavaObject comes wrapped.
        protected static T Result<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && value != null)
                return (T)(object)new AndroidJavaObject(value.GetType(), value);
            return (T)value;
        }

        // An AndroidJavaObject argument reaches the Java class as the object it wraps.
        private static object[] Unwrap(object[] args)
        {
            object[] plain = (object[])args.Clone();
            for (int i = 0; i < plain.Length; i++)
                if (plain[i] is AndroidJavaObject wrapped)
                    plain[i] = wrapped.target;
            return plain;
        }

        protected static Type FindClass(string className)
        {
            Type found = typeof(AndroidJavaObject).Assembly.GetType(className);
            if (found == null)
                throw new TypeLoadException("Java class not found: " + className);
            return found;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(FindClass(className), null)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(BindingFlags.Static, null, methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Result<T>(Invoke(BindingFlags.Static, null, methodName, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Result<T>(type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null));
        }
    }

    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface)
        {
        }

        // A Java class calls the proxy back through Invoke, which calls the C# method of that name.
        public virtual object Invoke(string methodName, object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
