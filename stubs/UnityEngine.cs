// Stand-in for the Unity engine: only what the SDK scripts and the bridge stand-in call.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        // No scenes here, so there is nothing to survive.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class MonoBehaviour : Object
    {
    }

    public class GameObject : Object
    {
        private static List<GameObject> objects = new List<GameObject>();

        private List<MonoBehaviour> components = new List<MonoBehaviour>();

        public string name;

        public GameObject()
        {
            objects.Add(this);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return objects.Find(obj => obj.name == name);
        }

        /// <summary>
        /// Unlike Unity, which by default logs an error when no component has the method and can
        /// call receivers without parameters, this stub skips missing methods silently and always
        /// passes one argument.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour component in components)
            {
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, new object[] { value });
            }
        }
    }

    public class AndroidJavaClass
    {
        private Type type;

        public AndroidJavaClass(string className)
        {
            type = Type.GetType(className, true);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            type.GetMethod(methodName).Invoke(null, args);
        }
    }

    public static class JsonUtility
    {
        private static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
