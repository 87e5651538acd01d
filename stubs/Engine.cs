// Stand-in for the Unity engine: objects, components, their lifecycle and scenes, run by a plain
// frame step that the host calls. Only the members that the project and its host use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType(typeof(T), false).Cast<T>().ToArray();
        }

        /// <summary>
        /// The loaded scene's objects and components of the type, in the order they were made.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            var found = new List<Object>();
            foreach (var go in GameObject.loaded.Where(o => includeInactive || o.activeInHierarchy))
            {
                found.AddRange(new Object[] { go }.Concat(go.components).Where(type.IsInstanceOfType));
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> loaded = new List<GameObject>();

        /// <summary>
        /// True while a scene is built: its components wake once it is complete, as after a load.
        /// </summary>
        internal static bool building;

        internal readonly List<Component> components = new List<Component>();

        private bool _activeSelf = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            loaded.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (!building && activeInHierarchy)
            {
                (component as MonoBehaviour)?.Enable();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Wakes and enables, or disables, the behaviours of this object and of the children whose
        /// activity in the hierarchy changes with it.
        /// </summary>
        public void SetActive(bool value)
        {
            var under = loaded.FindAll(o => o.transform.IsChildOf(transform));
            var was = under.ConvertAll(o => o.activeInHierarchy);
            _activeSelf = value;
            for (var i = 0; i < under.Count; i++)
            {
                if (building || was[i] == under[i].activeInHierarchy)
                {
                    continue;
                }
                foreach (var behaviour in under[i].GetComponents<MonoBehaviour>())
                {
                    if (value)
                    {
                        behaviour.Enable();
                    }
                    else
                    {
                        behaviour.Call("OnDisable");
                    }
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position is a plain world value that moving the parent does not change, unlike Unity,
        /// where children move with their parent.
        /// </summary>
        public Vector3 position;

        public Vector3 eulerAngles;

        public Transform parent;

        public void Rotate(Vector3 eulers)
        {
            var sum = eulerAngles + eulers;
            // The remainder keeps the sign, so -30 stays -30, while Unity's eulerAngles reads 330.
            eulerAngles = new Vector3(sum.x % 360, sum.y % 360, sum.z % 360);
        }

        public bool IsChildOf(Transform other)
        {
            return this == other || (parent != null && parent.IsChildOf(other));
        }
    }

    /// <summary>
    /// Awake, OnEnable, OnDisable, Start and Update are found by name, private or not, as Unity does.
    /// </summary>
    public class MonoBehaviour : Component
    {
        private bool _awoken;

        private bool _started;

        /// <summary>
        /// Routines here run on until the next scene load even when this object is deactivated,
        /// unlike Unity, which stops them.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var steps = EngineLoop.Steps(routine);
            if (steps.MoveNext())
            {
                EngineLoop.routines.Add(steps);
            }
        }

        internal void Enable()
        {
            if (!_awoken)
            {
                _awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        internal void Step()
        {
            if (!_started)
            {
                _started = true;
                Call("Start");
            }
            Call("Update");
        }

        internal void Call(string method)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                // A Start or other message that returns IEnumerator is called and its result
                // dropped, so it never runs as a coroutine, unlike Unity.
                var found = type.GetMethod(method, flags, Type.EmptyTypes);
                if (found != null)
                {
                    found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// The frame step that the host calls in Unity's place.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<IEnumerator> routines = new List<IEnumerator>();

        public static void RunFrame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Step();
                }
            }
            foreach (var routine in routines.ToArray())
            {
                if (!routine.MoveNext())
                {
                    routines.Remove(routine);
                }
            }
        }

        /// <summary>
        /// One step a frame; a WaitForSeconds holds the routine for that much scaled time.
        /// </summary>
        internal static IEnumerator Steps(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                // A yielded IEnumerator or other value waits one frame here, where Unity would
                // first run the nested routine to its end.
                var wait = routine.Current as WaitForSeconds;
                var left = wait == null ? 0 : wait.seconds;
                do
                {
                    yield return null;
                    left -= Time.deltaTime;
                }
                while (left > 0);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// How each scene is built, registered by the host in place of Unity's scene files.
        /// </summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        private static Scene _activeScene;

        public static Scene GetActiveScene()
        {
            return _activeScene;
        }

        public static void LoadScene(string sceneName)
        {
            // Old objects are dropped without OnDisable, and the new scene is built at once rather
            // than at the next frame as in Unity.
            GameObject.loaded.Clear();
            EngineLoop.routines.Clear();
            _activeScene = new Scene { name = sceneName };
            GameObject.building = true;
            builders[sceneName]();
            GameObject.building = false;
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                behaviour.Enable();
            }
        }
    }
}
