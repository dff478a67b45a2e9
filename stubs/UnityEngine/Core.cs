// Stand-in for UnityEngine's object model and player loop (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, scenes, Time, Screen, Input, Application, Debug). Plain: no rendering and no
// physics simulation. Engine is what player/ drives: it registers scene builders and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;
        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (obj != null) Engine.QueueDestroy(obj, Time.time + t); }
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // A child's root is kept here, whereas Unity's DontDestroyOnLoad only works on a root
            // object or a component on one, and for anything else it only warns and keeps nothing.
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, position, rotation); }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (var c in go.components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
            }
            var arr = System.Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
            return (Object[])arr;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true, keep, asset;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
        }
        public GameObject(string name, params Type[] types) : this(name) { foreach (var t in types) AddComponent(t); }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool was = activeInHierarchy;
            selfActive = value;
            Engine.ActiveChanged(this, was);
        }
        public void SetActiveRecursively(bool state)
        {
            foreach (Transform c in transform.children.ToArray()) c.gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return ReplaceTransform(type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.needed) == null) AddComponent(req.needed);
            Engine.Added(c);
            return c;
        }
        /// <summary>As Unity does for RectTransform: the new transform takes the old one's place.</summary>
        Transform ReplaceTransform(Type type)
        {
            var old = transform;
            if (old.GetType() == type) return old;
            var t = (Transform)Activator.CreateInstance(type);
            t.gameObject = this;
            t.localPosition = old.localPosition; t.localRotation = old.localRotation; t.localScale = old.localScale;
            t.children.AddRange(old.children);
            foreach (var c in old.children) c.SetParentRaw(t);
            var p = old.parent;
            if (p != null) { int i = p.children.IndexOf(old); p.children[i] = t; t.SetParentRaw(p); }
            components[components.IndexOf(old)] = t;
            transform = t;
            old.destroyed = true;
            return t;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            foreach (var c in components) if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }
        public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }
        public Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy) return null;
            var c = GetComponent(type);
            if (c != null) return c;
            foreach (var t in transform.children)
            {
                c = t.gameObject.GetComponentInChildren(type);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour m && !c.destroyed) any |= Engine.Call(m, methodName, value, true);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + ": no script on " + name + " takes it");
        }

        public static GameObject Find(string name) { return Engine.Find(name); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object carries just gives an empty array here, unlike Unity, which
            // throws when the tag is not defined in the project.
            return Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        GameObject _go;
        public GameObject gameObject { get { return _go; } internal set { _go = value; } }
        public Transform transform { get { return _go.transform; } }
        public override string name { get { return _go.name; } set { _go.name = value; } }
        public string tag { get { return _go.tag; } set { _go.tag = value; } }
        public Component GetComponent(Type type) { return _go.GetComponent(type); }
        public T GetComponent<T>() { return _go.GetComponent<T>(); }
        public Component GetComponent(string type) { return _go.GetComponent(type); }
        public Component[] GetComponents(Type type) { return _go.GetComponents(type); }
        public T[] GetComponents<T>() { return _go.GetComponents<T>(); }
        public Component GetComponentInChildren(Type type) { return _go.GetComponentInChildren(type); }
        public T GetComponentInChildren<T>() { return _go.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName) { _go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { _go.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { _go.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy)
                    Engine.Call(m, value ? "OnEnable" : "OnDisable", null, false);
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public bool useGUILayout { get; set; }
        public static void print(object message) { Debug.Log(message); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type needed;
        public RequireComponent(Type t) { needed = t; }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return _parent; } set { SetParent(value, true); } }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (_parent == p) return;
            Vector3 pos = position; Quaternion rot = rotation; Vector3 sc = lossyScale;
            bool was = gameObject.activeInHierarchy;
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) { p.children.Add(this); if (p.gameObject.asset) Engine.MakeAsset(gameObject); }
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(sc.x, ps.x), Div(sc.y, ps.y), Div(sc.z, ps.z));
            }
            Engine.ActiveChanged(gameObject, was);
        }
        internal void SetParentRaw(Transform p) { _parent = p; }
        static float Div(float a, float b) { return b == 0 ? a : a / b; }
        public Transform root { get { var t = this; while (t._parent != null) t = t._parent; return t; } }
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var m = Matrix4x4.TRS(localPosition, localRotation, localScale);
                return _parent == null ? m : _parent.localToWorldMatrix * m;
            }
        }
        public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }
        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.localToWorldMatrix.MultiplyPoint3x4(localPosition); }
            set { localPosition = _parent == null ? value : _parent.worldToLocalMatrix.MultiplyPoint3x4(value); }
        }
        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get
            {
                var s = localScale;
                return _parent == null ? s : Vector3.Scale(_parent.lossyScale, s);
            }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
    }

    public delegate void SceneBuilder();

    /// <summary>What player/ drives: scene builders, the frame loop, and the run's end.</summary>
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, SceneBuilder> scenes = new Dictionary<string, SceneBuilder>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static bool loading, quitting;
        static float fixedAccum;
        public static bool QuitRequested { get; private set; }
        static bool BuildingPrefab;
        public static event Action<string> SceneLoaded;

        public static void RegisterScene(string name, SceneBuilder builder) { scenes[name] = builder; }

        internal static void Register(GameObject go)
        {
            if (BuildingPrefab) go.asset = true;
            else objects.Add(go);
        }
        internal static void MakeAsset(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            foreach (var c in go.components) if (c is MonoBehaviour m) behaviours.Remove(m);
            foreach (var t in go.transform.children) MakeAsset(t.gameObject);
        }
        /// <summary>A GameObject outside the scene, as a prefab asset: no messages, not found, cloned by
        /// Instantiate; what build makes meanwhile (its children, other prefabs) stays outside too.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            bool was = BuildingPrefab;
            BuildingPrefab = true;
            try { var go = new GameObject(name); build?.Invoke(go); return go; }
            finally { BuildingPrefab = was; }
        }

        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed).ToList(); }
        /// <summary>The active objects of the scene, in creation order.</summary>
        public static List<GameObject> ActiveObjects() { return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour m) || c.gameObject.asset) return;
            behaviours.Add(m);
            if (!loading && c.gameObject.activeInHierarchy) Wake(m);
        }
        static void Wake(MonoBehaviour m)
        {
            if (m.awoken || m.destroyed) return;
            m.awoken = true;
            Call(m, "Awake", null, false);
            if (m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Call(m, "OnEnable", null, false);
        }
        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (go.asset || loading) return;
            bool now = go.activeInHierarchy;
            if (was == now) return;
            foreach (var m in Subtree(go).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                if (now) { if (!m.awoken) Wake(m); else if (m.enabled) Call(m, "OnEnable", null, false); }
                else if (m.awoken && m.enabled) Call(m, "OnDisable", null, false);
            }
        }
        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (var t in go.transform.children.ToList())
                foreach (var g in Subtree(t.gameObject)) yield return g;
        }

        /// <summary>Calls a message by name, public or not; with a value, on a method of one parameter.</summary>
        public static bool Call(MonoBehaviour m, string name, object value, bool withValue)
        {
            var key = (m.GetType(), name + (withValue && value != null ? "/1" : ""));
            if (!methods.TryGetValue(key, out var mi))
            {
                const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                for (var t = m.GetType(); t != null && mi == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    mi = t.GetMethods(f | BindingFlags.DeclaredOnly).Where(x => x.Name == name)
                        .OrderBy(x => Math.Abs(x.GetParameters().Length - (withValue && value != null ? 1 : 0))).FirstOrDefault();
                methods[key] = mi;
            }
            if (mi == null) return false;
            var ps = mi.GetParameters();
            // An exception inside the message goes on to the caller, so it cuts off the rest of
            // Frame or LoadNow. Unity logs such an exception and goes on calling the other
            // scripts.
            try { mi.Invoke(m, ps.Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }

        static void Broadcast(string message, object value = null, bool withValue = false)
        {
            foreach (var m in behaviours.ToArray())
                if (!m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy) Call(m, message, value, withValue);
        }
        /// <summary>A message of the frame loop: as Unity, only to behaviours whose Start has run (one woken mid-frame waits for the next frame).</summary>
        static void Tick(string message)
        {
            foreach (var m in behaviours.ToArray())
                if (m.started && !m.destroyed && m.enabled && m.gameObject.activeInHierarchy) Call(m, message, null, false);
        }

        internal static GameObject Find(string path)
        {
            if (path.StartsWith("/"))
            {
                var parts = path.Substring(1).Split('/');
                foreach (var r in SceneObjects().Where(g => g.transform.parent == null && g.name == parts[0]))
                {
                    var t = parts.Length == 1 ? r.transform : r.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            var ps = path.Split('/');
            foreach (var g in SceneObjects())
            {
                if (!g.activeInHierarchy) continue;
                var t = g.transform; bool ok = true;
                for (int i = ps.Length - 1; i >= 0 && ok; i--, t = t?.parent)
                    ok = t != null && t.gameObject.name == ps[i];
                if (ok) return g;
            }
            return null;
        }

        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return original;
            var map = new Dictionary<Object, Object>();
            bool wasLoading = loading;
            loading = true;
            GameObject copy;
            try { copy = CopyTree(src, map); }
            finally { loading = wasLoading; }
            copy.name = src.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && (!(c is Transform) || c.GetType() != typeof(Transform))) CopyFields(c, (Component)pair.Value, map);
            if (pos.HasValue) copy.transform.position = pos.Value;
            if (rot.HasValue) copy.transform.rotation = rot.Value;
            if (!loading && copy.activeInHierarchy)
                foreach (var m in Subtree(copy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) Wake(m);
            return map[original];
        }
        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            bool wasPrefab = BuildingPrefab;
            BuildingPrefab = false;
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            BuildingPrefab = wasPrefab;
            if (src.transform.GetType() != typeof(Transform)) go.AddComponent(src.transform.GetType());
            go.selfActive = src.selfActive;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
                if (n is Behaviour b) b.enabled = ((Behaviour)c).enabled;
                if (n is MonoBehaviour m) behaviours.Add(m);
            }
            foreach (var t in src.transform.children)
            {
                var child = CopyTree(t.gameObject, map);
                child.transform.SetParent(go.transform, false);
            }
            return go;
        }
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var fi in t.GetFields(f))
                {
                    if (fi.IsInitOnly || fi.IsNotSerialized) continue;
                    if (!engine && !fi.IsPublic && fi.GetCustomAttribute<SerializeField>() == null) continue;
                    fi.SetValue(to, Remap(fi.GetValue(from), map));
                }
            }
        }
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v is Events.UnityEventBase) return null;
            if (v is System.Array a)
            {
                var c = (System.Array)a.Clone();
                for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
                return c;
            }
            // Only arrays are copied. A List or a nested class instance held in a field stays
            // shared by the original and the clone, whereas Unity's Instantiate gives the clone
            // its own serialized copy.
            return v;
        }

        internal static void QueueDestroy(Object o, float at) { doomed.Add(new KeyValuePair<Object, float>(o, at)); }
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var t in go.transform.children.ToList()) DestroyNow(t.gameObject);
                bool act = go.activeInHierarchy;
                foreach (var c in go.components.ToList()) Kill(c, act);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                Kill(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }
        static void Kill(Component c, bool active)
        {
            if (c is MonoBehaviour m && m.awoken)
            {
                if (active && m.enabled) Call(m, "OnDisable", null, false);
                Call(m, "OnDestroy", null, false);
            }
            c.destroyed = true;
            if (c is MonoBehaviour mb) behaviours.Remove(mb);
        }

        /// <summary>Loads the first scene now, as the player does at launch.</summary>
        public static void Start(string scene) { LoadNow(scene); }
        internal static void RequestLoad(string scene) { pendingScene = scene; }
        static void LoadNow(string scene)
        {
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(go);
            // Pending timed destroys are dropped, even for objects kept across the load. In Unity,
            // a Destroy with a delay on a kept object still happens.
            doomed.Clear();
            loading = true;
            try
            {
                // A name with no builder still destroys the current scene's objects. Unity refuses
                // to load a scene that is not in the build and keeps the current one.
                if (scenes.TryGetValue(scene, out var b)) b();
                else Debug.Log("Scene '" + scene + "' has no builder here: an empty scene stands");
            }
            finally { loading = false; }
            // SceneLoaded is raised before the new scene's Awake and OnEnable calls. Unity's
            // sceneLoaded callback comes after them, just before Start.
            SceneLoaded?.Invoke(scene);
            foreach (var m in behaviours.ToList()) if (m.gameObject.activeInHierarchy) Wake(m);
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame()
        {
            Time.BeginFrame();
            foreach (var m in behaviours.ToArray())
                if (!m.started && !m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy)
                { m.started = true; Call(m, "Start", null, false); }
            fixedAccum += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            while (Time.fixedDeltaTime > 0 && fixedAccum >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccum -= Time.fixedDeltaTime;
                Time.inFixed = true;
                Tick("FixedUpdate");
                Time.inFixed = false;
            }
            Tick("Update");
            Tick("LateUpdate");
            // OnGUI is called once a frame, with a Repaint event only. Unity calls it several
            // times a frame, with Layout and input events as well as Repaint.
            Event.current = new Event { type = EventType.Repaint };
            Tick("OnGUI");
            Event.current = null;
            Input.EndFrame();
            foreach (var d in doomed.ToList())
                if (d.Value <= Time.time + 1e-6f) { doomed.Remove(d); DestroyNow(d.Key); }
            if (quitting) { quitting = false; Broadcast("OnApplicationQuit"); QuitRequested = true; }
            if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadNow(s); }
        }
        public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused, true); }
        /// <summary>Application.Quit: OnApplicationQuit at the frame's end, then the run ends.</summary>
        public static void Quit() { quitting = true; }
        /// <summary>Quit from outside a frame (player/'s quit): OnApplicationQuit now.</summary>
        public static void QuitNow() { Broadcast("OnApplicationQuit"); QuitRequested = true; }
        public static void SetScreen(int w, int h) { Screen.width = w; Screen.height = h; }
    }

    public static class Time
    {
        public static float deltaTimeFrame = 1f / 60f;
        static float scaledFrame;
        internal static bool inFixed;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : scaledFrame; } }
        public static float unscaledDeltaTime { get { return deltaTimeFrame; } }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        internal static void BeginFrame()
        {
            // Every frame advances by exactly deltaTimeFrame times timeScale, so game time in a
            // run is fixed and repeatable. Unity measures the real time between frames.
            scaledFrame = deltaTimeFrame * timeScale;
            time += scaledFrame; unscaledTime += deltaTimeFrame;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size stays fixed until Engine.SetScreen changes it, whereas Unity reports the real
        /// screen's size.
        /// </summary>
        public static int width { get; internal set; } = 640;
        public static int height { get; internal set; } = 960;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
    public static class SleepTimeout { public const int SystemSetting = -2; }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        /// <summary>
        /// Always Android here, whatever machine runs the code, whereas Unity reports the platform
        /// actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static void Quit() { Engine.Quit(); }
        public static string persistentDataPath
        {
            get
            {
                // The path comes from the PERSISTENT_DATA_PATH environment variable, or else a
                // folder in the user's home, and the folder is created on each read. Unity gives a
                // fixed per-platform folder for the app.
                var p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p))
                    p = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".medalgame");
                System.IO.Directory.CreateDirectory(p);
                return p;
            }
        }
    }

    public static class Debug
    {
        public static Action<string> Sink = s => Console.WriteLine(s);
        public static void Log(object message) { Sink(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Written as a plain log line through Sink, whereas Unity marks it as an error in the
        /// console and the log.
        /// </summary>
        public static void LogError(object message) { Log(message); }
    }

    public enum TouchPhase { Began, Moved, Ended }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Home = 278, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly List<Touch> touchList = new List<Touch>();
        static bool mouse, mouseDown, mouseUp;
        public static Vector3 mousePosition { get; private set; }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static bool GetKey(KeyCode k) { return held.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        /// <summary>
        /// Only button 0 exists here, driven by the touch; any other button is never down.
        /// </summary>
        public static bool GetMouseButtonDown(int b) { return b == 0 && mouseDown; }
        /// <summary>
        /// Only "Fire1" is known, held with the touch, and any other name gives false, unlike
        /// Unity, which throws for a button not set up in the input manager.
        /// </summary>
        public static bool GetButton(string n) { return n == "Fire1" && mouse; }
        public static bool GetButtonDown(string n) { return n == "Fire1" && mouseDown; }
        public static bool GetButtonUp(string n) { return n == "Fire1" && mouseUp; }

        /// <summary>player/: a touch (with mouse button 0) at a screen pixel for the next frame.</summary>
        public static void SetTouch(float x, float y, TouchPhase phase)
        {
            touchList.Clear();
            var p = new Vector2(x, y);
            touchList.Add(new Touch { position = p, phase = phase });
            mousePosition = new Vector3(x, y, 0);
            mouse = phase != TouchPhase.Ended;
            mouseDown = phase == TouchPhase.Began;
            mouseUp = phase == TouchPhase.Ended;
        }
        /// <summary>player/: a key held for the next frame.</summary>
        public static void SetKey(KeyCode k) { held.Add(k); down.Add(k); }
        internal static void EndFrame()
        {
            held.Clear(); down.Clear();
            touchList.Clear(); mouse = mouseDown = mouseUp = false;
        }
    }

    public enum EventType { Repaint = 7 }
    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type;
        public Vector2 mousePosition;
    }
}
