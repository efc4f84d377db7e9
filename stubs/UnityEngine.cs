// A plain stand-in for the Unity engine, not Unity itself: only the members the game's scripts call, and the few
// (Application.scenes, RunFrame, Clear, Input.keyDown) that a host needs to play Unity's part. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destroys at once and takes only a GameObject, the cast throwing for a component; Unity
        /// accepts any Object and destroys it at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            GameObject.all.Remove(gameObject);
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
                if (component.enabled)
                {
                    component.Send("OnDisable");
                    component.Send("OnDestroy");
                }
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = (object)a == null || a.destroyed;
            bool bIsNull = (object)b == null || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            all.Add(this);
        }

        public bool activeSelf { get; private set; }

        /// <summary>
        /// Only sets the flag and logs; Unity also calls OnDisable or OnEnable on the object's
        /// components.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Debug.Log(name + " - active: " + value);
        }

        /// <summary>
        /// Sends Awake and OnEnable even when the object is inactive, where Unity waits until the
        /// object is activated.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            component.Send("Awake");
            if (!component.destroyed)
            {
                component.enabled = true;
                component.Send("OnEnable");
                Application.starting.Add(component);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(component => component is T);
        }

        /// <summary>
        /// Finds inactive objects too, unlike Unity, which returns only active ones.
        /// </summary>
        public static GameObject Find(string name)
        {
            return all.Find(gameObject => gameObject.name == name);
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                received |= component.Send(methodName, value) != Component.NoReceiver;
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        internal static readonly object NoReceiver = new object();
        public GameObject gameObject;
        internal bool enabled;

        // Calls one of Unity's messages, private or public, by name.
        internal object Send(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return NoReceiver;
            }
            object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Audio - playing " + clip.name);
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        // The key the host pressed before this frame; down in this frame alone.
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }
    }

    public static class Debug
    {
        public static List<string> logged = new List<string>();

        public static void Log(object message)
        {
            Console.WriteLine(message);
            logged.Add("" + message);
        }
    }

    public static class Application
    {
        public static string productName;
        public static bool quit;
        // Each scene's objects, built by the host as the editor would have saved them.
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<Component> starting = new List<Component>();
        static List<IEnumerator> coroutines = new List<IEnumerator>();
        static string levelToLoad;

        public static void Quit()
        {
            Debug.Log("Application - quit");
            quit = true;
        }

        public static void LoadLevel(string name)
        {
            levelToLoad = name;
        }

        // One frame of Unity's player loop; true while something is left to start, run as a coroutine or load.
        public static bool RunFrame()
        {
            Component[] toStart = starting.ToArray();
            starting.Clear();
            foreach (Component component in toStart)
            {
                IEnumerator routine = component.destroyed ? null : component.Send("Start") as IEnumerator;
                if (routine != null)
                {
                    coroutines.Add(routine);
                }
            }
            foreach (GameObject gameObject in GameObject.all.ToArray())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (gameObject.activeSelf && !component.destroyed)
                    {
                        component.Send("Update");
                    }
                }
            }
            foreach (IEnumerator routine in coroutines.ToArray())
            {
                if (!routine.MoveNext())
                {
                    coroutines.Remove(routine);
                }
            }
            Input.keyDown = KeyCode.None;
            if (levelToLoad != null)
            {
                string name = levelToLoad;
                levelToLoad = null;
                foreach (GameObject gameObject in GameObject.all.ToArray())
                {
                    if (!gameObject.kept)
                    {
                        Object.Destroy(gameObject);
                    }
                }
                Debug.Log("Application - " + name + " loaded");
                scenes[name]();
            }
            return starting.Count > 0 || coroutines.Count > 0 || levelToLoad != null;
        }

        // A fresh world for the host: every object destroyed, kept ones too, and nothing pending.
        public static void Clear()
        {
            foreach (GameObject gameObject in GameObject.all.ToArray())
            {
                Object.Destroy(gameObject);
            }
            starting.Clear();
            coroutines.Clear();
            levelToLoad = null;
            quit = false;
            Input.keyDown = KeyCode.None;
            Debug.logged.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount;
    }

    public class Text : Component
    {
        public string text;
    }
}
