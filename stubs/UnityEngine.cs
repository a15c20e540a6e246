// Stand-in for the Unity engine's object model (not Unity's code): game objects, components,
// transforms, and the player loop that sends the scripts' messages in Unity's order — Awake and
// OnEnable when an object becomes active, Start before its first Update, then FixedUpdate and
// Update each frame, coroutines, OnDisable and OnDestroy. Engine is what the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static void DontDestroyOnLoad(Object target) => Engine.Owner(target).kept = true;

        /// <summary>
        /// Destroys the whole object even when given a component, where Unity's removes only that
        /// component.
        /// </summary>
        public static void DestroyImmediate(Object target) => Engine.Owner(target).Destroy();

        /// <summary>Components of the type on active objects, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            var found = new List<T>();
            foreach (GameObject o in Engine.objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (Component c in o.components)
                        if (c is T t) found.Add(t);
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        private bool active = true;

        /// <summary>
        /// Takes any string, where Unity throws when this is set to a tag the project does not
        /// define.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy =>
            active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            Engine.Refresh(this);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = activeInHierarchy ? GetComponent<T>() : null;
            foreach (Transform child in transform)
                found = found ?? child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        /// <summary>
        /// Matches the whole name only, where Unity also accepts a path of names split by slashes.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);

        internal void Destroy()
        {
            if (destroyed) return;
            bool wasActive = activeInHierarchy;
            foreach (Transform child in transform)
                child.gameObject.Destroy();
            foreach (Component c in components)
            {
                if (c is MonoBehaviour m && m.awoken)
                {
                    if (m.live && wasActive) Engine.Send(m, "OnDisable");
                    Engine.Send(m, "OnDestroy");
                }
                c.destroyed = true;
            }
            destroyed = true;
            transform.parent = null;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        private bool on = true;

        /// <summary>A script switched off gets no Start or Update; its coroutines go on, as in Unity.</summary>
        public virtual bool enabled
        {
            get => on;
            set
            {
                on = value;
                if (gameObject) Engine.Refresh(gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        /// <summary>
        /// Returns nothing where Unity returns a Coroutine, and a routine started on an inactive
        /// object is dropped silently, where Unity logs an error.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(new Engine.Routine { owner = this, body = routine });
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        /// <summary>
        /// Kept on each transform alone: moving a parent leaves its children where they are, unlike
        /// Unity.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>The direct children, inactive ones included.</summary>
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    /// <summary>The player loop the host drives: frames of 0.02 s, key presses and trigger contacts.</summary>
    public static class Engine
    {
        private const float FrameTime = 0.02f;

        internal sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal int frame;
            internal double resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool building;
        internal static int frameCount;
        internal static double scaledTime, realTime;

        /// <summary>Destroys every object and starts again from empty prefs, or from those saved in prefsFile.</summary>
        public static void Reset(string prefsFile = null)
        {
            foreach (GameObject o in objects.ToArray())
                if (o.transform.parent == null) o.Destroy();
            routines.Clear();
            keysDown.Clear();
            Time.timeScale = 1;
            SceneManager.pending = null;
            Application.loadedLevel = -1;
            Advertisements.AdServer.Reset();
            PlayerPrefs.Open(prefsFile);
        }

        /// <summary>Runs one frame; true when a scene was loaded at its end.</summary>
        public static bool Frame()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            scaledTime += Time.deltaTime;
            realTime += FrameTime;
            // Scripts switched on by a Start get theirs in the same frame, before any Update.
            List<MonoBehaviour> starting;
            while ((starting = Live().FindAll(m => !m.started)).Count > 0)
                foreach (MonoBehaviour m in starting)
                    if (!m.started && m.live)
                    {
                        m.started = true;
                        Send(m, "Start");
                    }
            // One FixedUpdate per frame while time runs, where Unity runs one for each fixed step
            // of scaled time that has passed.
            if (Time.timeScale > 0)
                foreach (MonoBehaviour m in Live())
                    if (m.started && m.live) Send(m, "FixedUpdate");
            foreach (MonoBehaviour m in Live())
                if (m.started && m.live) Send(m, "Update");
            foreach (Routine r in routines.ToArray())
                if (r.frame < frameCount && r.resumeAt <= scaledTime + 1e-6) Step(r);
            keysDown.Clear();
            return SceneManager.LoadPending();
        }

        public static void PressKey(KeyCode key) => keysDown.Add(key);

        /// <summary>The collider of other enters the trigger on target: OnTriggerEnter on target's scripts.</summary>
        public static void Trigger(GameObject target, Collider other)
        {
            foreach (Component c in target.components.ToArray())
                if (c is MonoBehaviour m && m.live) Send(m, "OnTriggerEnter", other);
        }

        internal static GameObject Owner(Object o) => o as GameObject ?? ((Component)o).gameObject;

        private static List<MonoBehaviour> Live()
        {
            var live = new List<MonoBehaviour>();
            foreach (GameObject o in objects)
                foreach (Component c in o.components)
                    if (c is MonoBehaviour m && m.live) live.Add(m);
            return live;
        }

        /// <summary>Brings the scripts under o in line with their objects' active state.</summary>
        internal static void Refresh(GameObject o)
        {
            if (building) return;
            foreach (Component c in o.components.ToArray())
            {
                if (!(c is MonoBehaviour m) || o.destroyed) continue;
                bool active = o.activeInHierarchy && m.enabled;
                if (active && !m.awoken)
                {
                    m.awoken = true;
                    Send(m, "Awake");
                }
                if (o.destroyed) return;
                if (active && !m.live)
                {
                    m.live = true;
                    Send(m, "OnEnable");
                }
                else if (!active && m.live)
                {
                    m.live = false;
                    Send(m, "OnDisable");
                }
            }
            foreach (Transform child in o.transform)
                Refresh(child.gameObject);
        }

        internal static void Send(MonoBehaviour m, string message, params object[] args)
        {
            for (Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (method == null) continue;
                method.Invoke(m, method.GetParameters().Length == 0 ? null : args);
                return;
            }
        }

        internal static void Run(Routine r)
        {
            r.frame = frameCount;
            Step(r);
        }

        private static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext()) return;
            r.frame = frameCount;
            r.resumeAt = scaledTime + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }
    }
}
