// Stand-in for the game engine, which these machines lack: only the members that the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// The host's part, which the engine itself does: frames with their messages, coroutines and
    /// Invoke on scaled time, 2D triggers, mouse and button input, prefabs and scene loads.
    /// </summary>
    public static class Host
    {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string invoke;
            public double at;
            public int frame;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static HashSet<long> touching = new HashSet<long>();
        static double now;
        static int frameCount;
        static bool building;
        static string pendingScene;
        static Vector3? press;
        static Vector3? release;

        public static bool QuitRequested { get; internal set; }
        internal static Scene ActiveScene { get; private set; }

        /// <summary>
        /// Forgets every object, scene, routine and input, and sets time back to 0 at scale 1.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            toDestroy.Clear();
            scenes.Clear();
            touching.Clear();
            now = 0;
            frameCount = 0;
            pendingScene = null;
            press = release = null;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.down = Input.up = false;
            AudioListener.pause = false;
            QuitRequested = false;
            ActiveScene = new Scene("", -1);
        }

        /// <summary>
        /// Registers a scene's builder; the order of registration is the build order.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>
        /// An object outside every scene, as the asset that a field points at.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab.prefab = true;
            return prefab;
        }

        /// <summary>
        /// Sets a field as the engine does when it loads a scene's data, private [SerializeField]
        /// fields included.
        /// </summary>
        public static void SetField(Object target, string name, object value)
        {
            FieldInfo field = null;
            for (Type t = target.GetType(); field == null; t = t.BaseType)
            {
                field = t.GetField(name, AnyInstance);
            }
            field.SetValue(target, value);
        }

        public static void Press(Vector3 screenPoint)
        {
            press = screenPoint;
        }

        public static void Release(Vector3 screenPoint)
        {
            release = screenPoint;
        }

        public static void Click(Button button)
        {
            if (button.enabled && button.gameObject.activeInHierarchy && button.interactable)
            {
                button.onClick.Invoke();
            }
        }

        /// <summary>
        /// Runs one frame: Start, mouse input, Update, due coroutines and Invokes, triggers, then the
        /// frame's Destroys and the scene load asked for in it.
        /// </summary>
        public static void Frame(float seconds = 0.02f)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            foreach (MonoBehaviour b in Find<MonoBehaviour>().Where(b => b.awoken && !b.started && b.enabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            Input.down = press.HasValue;
            Input.up = release.HasValue;
            if (press.HasValue)
            {
                Input.mousePosition = press.Value;
                Vector3 point = press.Value;
                // Every object whose enabled collider box contains the press point gets
                // OnMouseDown, with screen coordinates taken as world coordinates; Unity sends it
                // only to the collider that a ray from the camera hits first.
                foreach (GameObject g in Find<Collider2D>().Where(c => c.enabled && Overlap(c.bounds, new Bounds(point, Vector3.zero))).Select(c => c.gameObject).Distinct().ToArray())
                {
                    Send(g, "OnMouseDown");
                }
            }
            if (release.HasValue)
            {
                Input.mousePosition = release.Value;
            }
            press = release = null;
            foreach (MonoBehaviour b in Find<MonoBehaviour>().Where(b => b.started && b.enabled))
            {
                Call(b, "Update");
            }
            RunRoutines();
            Triggers();
            Input.down = Input.up = false;
            while (toDestroy.Count > 0)
            {
                Object[] batch = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object obj in batch)
                {
                    DestroyNow(obj);
                }
            }
            if (pendingScene != null)
            {
                Load();
            }
        }

        internal static void Register(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static IEnumerable<T> Find<T>() where T : Object
        {
            foreach (GameObject g in objects.ToArray())
            {
                if (g.InScene && g.activeInHierarchy)
                {
                    if (g is T)
                    {
                        yield return g as T;
                    }
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is T && !c.destroyed)
                        {
                            yield return c as T;
                        }
                    }
                }
            }
        }

        internal static void Awake(Component component)
        {
            MonoBehaviour b = component as MonoBehaviour;
            if (!building && (object)b != null && !b.awoken && b.gameObject.InScene && b.gameObject.activeInHierarchy)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        internal static void AwakeTree(GameObject gameObject)
        {
            foreach (Component c in gameObject.components.ToArray())
            {
                Awake(c);
            }
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                AwakeTree(gameObject.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Calls the named method, private or inherited, on every script of the object.
        /// </summary>
        internal static void Send(GameObject gameObject, string method, params object[] args)
        {
            foreach (Component c in gameObject.components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    Call((MonoBehaviour)c, method, args);
                }
            }
        }

        static void Call(MonoBehaviour target, string method, params object[] args)
        {
            string key = target.GetType().AssemblyQualifiedName + "." + method + "/" + args.Length;
            MethodInfo info;
            if (!methods.TryGetValue(key, out info))
            {
                for (Type t = target.GetType(); info == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    info = t.GetMethods(AnyInstance).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                }
                methods[key] = info;
            }
            if (info != null)
            {
                try
                {
                    info.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    // Rethrows a script's exception out of Frame with its own stack trace, whereas
                    // Unity logs it and goes on with the frame.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            routines.Add(new Routine { owner = owner, invoke = method, at = now + time, frame = frameCount });
        }

        static void Step(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                // Any yielded value other than WaitForSeconds, such as WaitUntil or a nested
                // IEnumerator, only waits for the next frame; Unity would wait for the condition
                // or run the nested coroutine first.
                WaitForSeconds wait = routine.body.Current as WaitForSeconds;
                routine.at = now + (wait == null ? 0 : wait.seconds);
                routine.frame = frameCount;
                routines.Add(routine);
            }
        }

        /// <summary>
        /// A coroutine ends with its object's destruction or deactivation; an Invoke only with the
        /// destruction.
        /// </summary>
        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                bool stopped = r.owner == null || (r.invoke == null && !r.owner.gameObject.activeInHierarchy);
                if (stopped || (r.frame < frameCount && now >= r.at - 1e-4))
                {
                    routines.Remove(r);
                    if (!stopped && r.invoke != null)
                    {
                        Call(r.owner, r.invoke);
                    }
                    else if (!stopped)
                    {
                        Step(r);
                    }
                }
            }
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
        }

        /// <summary>
        /// Both objects of a pair of 2D colliders that newly overlap, one of them a trigger, get
        /// OnTriggerEnter2D with the other collider.
        /// </summary>
        static void Triggers()
        {
            // Only OnTriggerEnter2D is sent, tested on axis-aligned collider boxes with no
            // Rigidbody2D needed; Unity also sends OnTriggerStay2D and OnTriggerExit2D and needs a
            // Rigidbody2D on one side.
            Collider2D[] colliders = Find<Collider2D>().Where(c => c.enabled).ToArray();
            HashSet<long> overlapping = new HashSet<long>();
            List<Collider2D[]> entered = new List<Collider2D[]>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a.bounds, b.bounds))
                    {
                        long key = (long)Math.Min(a.id, b.id) << 32 | (uint)Math.Max(a.id, b.id);
                        overlapping.Add(key);
                        if (!touching.Contains(key))
                        {
                            entered.Add(new[] { a, b });
                        }
                    }
                }
            }
            touching = overlapping;
            foreach (Collider2D[] pair in entered)
            {
                Send(pair[0].gameObject, "OnTriggerEnter2D", pair[1]);
                Send(pair[1].gameObject, "OnTriggerEnter2D", pair[0]);
            }
        }

        internal static void Destroy(Object obj)
        {
            toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            GameObject g = obj as GameObject;
            Component component = obj as Component;
            if (obj.destroyed)
            {
                return;
            }
            if ((object)g != null)
            {
                for (int i = g.transform.childCount - 1; i >= 0; i--)
                {
                    DestroyNow(g.transform.GetChild(i).gameObject);
                }
                foreach (Component c in g.components.ToArray())
                {
                    DestroyNow(c);
                }
                g.transform.SetParent(null, false);
                objects.Remove(g);
            }
            else if ((object)component != null)
            {
                if (component is MonoBehaviour && ((MonoBehaviour)component).awoken)
                {
                    Call((MonoBehaviour)component, "OnDestroy");
                }
                if (!(component is Transform))
                {
                    component.go.components.Remove(component);
                }
            }
            obj.destroyed = true;
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Component component = original as Component;
            GameObject source = (object)component != null ? component.gameObject : original as GameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, copies);
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            AwakeTree(copy);
            return (T)copies[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform.SetParent(parent, false);
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.go = copy;
                copy.components.Add(cc);
                copies[c] = cc;
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                CloneTree(source.transform.GetChild(i).gameObject, copy.transform, copies);
            }
            return copy;
        }

        /// <summary>
        /// Copies what the engine serializes (a script's public and [SerializeField] fields), with
        /// references into the copied hierarchy pointed at the copies.
        /// </summary>
        static void CopyFields(Object source, Object copy, Dictionary<Object, Object> copies)
        {
            for (Type t = source.GetType(); t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(AnyInstance))
                {
                    if (!f.IsNotSerialized && !f.IsInitOnly && (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                    {
                        f.SetValue(copy, Remap(f.GetValue(source), copies));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            Object obj = value as Object;
            Array array = value as Array;
            if ((object)obj != null && copies.ContainsKey(obj))
            {
                return copies[obj];
            }
            // Only arrays are copied element by element; a List<T> or a plain serializable class
            // object is shared with the original, while Unity copies those as well.
            if (array == null)
            {
                return value;
            }
            array = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++)
            {
                array.SetValue(Remap(array.GetValue(i), copies), i);
            }
            return array;
        }

        internal static void RequestLoad(string name)
        {
            pendingScene = name;
        }

        internal static string SceneName(int buildIndex)
        {
            return scenes[buildIndex].Key;
        }

        /// <summary>
        /// Destroys the scene's objects, runs the new scene's builder, then wakes what it built.
        /// </summary>
        static void Load()
        {
            string name = pendingScene;
            int index = scenes.FindIndex(s => s.Key == name);
            pendingScene = null;
            if (index < 0)
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded because it is not in the build.");
                return;
            }
            foreach (GameObject g in objects.Where(o => o.InScene && o.transform.parent == null).ToArray())
            {
                DestroyNow(g);
            }
            touching.Clear();
            ActiveScene = new Scene(name, index);
            building = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToArray())
            {
                AwakeTree(g);
            }
        }
    }
}
