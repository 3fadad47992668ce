// Stand-in for the Unity engine: only the members that the project calls.
// AndroidJavaClass calls the static methods of the C# class whose full name it is given.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Application
    {
        // False means on a device; a test may set it.
        public static bool isEditor;
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class Object
    {
        public string name;

        // Takes a GameObject out of the scene.
        public static void DestroyObject(Object obj)
        {
            GameObject.sAll.Remove((GameObject)obj);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        internal static List<GameObject> sAll = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            sAll.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return sAll.Find(go => name == go.name);
        }

        // Calls the method on each component that has it, as UnitySendMessage does.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName);
                if (null != method)
                    method.Invoke(component, new object[] { value });
            }
        }
    }

    public class AndroidJavaClass
    {
        Type mType;

        public AndroidJavaClass(string className)
        {
            mType = Type.GetType(className);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            CallStatic<object>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)mType.GetMethod(methodName).Invoke(null, args);
        }
    }
}
