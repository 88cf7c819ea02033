// Stand-in for the Unity engine: no engine runs here. It keeps the live GameObjects and their
// components, sends the messages that the engine sends (Awake, OnApplicationQuit) by name, and
// writes the log to standard output.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static void Destroy(Object obj)
        {
            GameObject go = obj is Component component ? component.gameObject : obj as GameObject;
            if (go == null)
                return;
            // A destroyed GameObject takes its components with it.
            GameObject.live.Remove(go);
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
        }

        // No scene ever loads here, so there is nothing to keep across loads.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.live)
                foreach (Component c in go.components)
                    if (c is T found)
                        return found;
            return null;
        }
    }
#pragma warning restore 660, 661

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        // Messages reach private methods by name, as in Unity.
        internal void SendMessage(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            live.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                behaviour.SendMessage("Awake");
            return component;
        }
    }

    public static class Application
    {
        // Sends OnApplicationQuit to every live MonoBehaviour; the process goes on.
        public static void Quit()
        {
            foreach (GameObject go in GameObject.live.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour behaviour)
                        behaviour.SendMessage("OnApplicationQuit");
        }

        // No browser here: the URL is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }
}
