// Stand-in for the Unity engine, which is not rebuilt: the object, component and scene types that
// the game's scripts call, with no scene, renderer or player loop behind them.
using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";
        private bool destroyed;

        // False for null and once destroyed, as Unity's objects test.
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }

        public static GameObject Instantiate(GameObject original)
        {
            return new GameObject(original.name + "(Clone)");
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        // Calls the component's Awake, as Unity does.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.name = name;
            component.gameObject = this;
            MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (awake != null)
            {
                awake.Invoke(component, null);
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class Transform : Component
    {
        public Transform parent;

        public void SetParent(Transform parent)
        {
            this.parent = parent;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the coroutine to its end at once; a yielded IEnumerator runs in place.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                IEnumerator nested = routine.Current as IEnumerator;
                if (nested != null)
                {
                    StartCoroutine(nested);
                }
            }
        }
    }

    public class ScriptableObject : Object
    {
    }

    public static class Resources
    {
        // Prefabs are engine content, not written here: a blank GameObject named as the path's last part.
        public static T Load<T>(string path) where T : Object
        {
            return new GameObject(Path.GetFileName(path)) as T;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
