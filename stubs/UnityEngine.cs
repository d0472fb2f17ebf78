// Stand-in for the Unity engine (UnityEngine): a plain object model and player loop, nothing drawn
// and no physics. Only the members the game's scripts call, plus Host, which the example program
// uses to build scenes, run frames and deliver contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // A destroyed object equals null and is false, as in Unity.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (!a || !b) ? !a && !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object =>
            Host.Live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        /// <summary>
        /// This stub destroys at once, while Unity delays the actual destruction until the current
        /// Update loop ends. A destroyed component here gets neither OnDisable nor OnDestroy, and a
        /// destroyed GameObject gets OnDisable but never OnDestroy; Unity calls both.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g) Host.Unload(g);
            else if (o is Component c && c) { c.gameObject.components.Remove(c); c.destroyed = true; }
        }

        public static void DontDestroyOnLoad(Object o) => (o as GameObject ?? ((Component)o).gameObject).transform.root.gameObject.persistent = true;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool persistent, awoken;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            awoken = !Host.Building;
            transform = AddComponent<Transform>();
            Host.Live.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is Graphic && GetComponent<CanvasRenderer>() == null) AddComponent<CanvasRenderer>();
            if (c is Behaviour b && awoken && activeInHierarchy) b.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var tree = transform.Tree().Select(t => t.gameObject).ToList();
            var was = tree.Select(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            if (Host.Building) return;
            for (int i = 0; i < tree.Count; i++)
                if (was[i] != tree[i].activeInHierarchy)
                {
                    if (value) tree[i].Wake();
                    else tree[i].Sleep();
                }
        }

        internal void Wake()
        {
            awoken = true;
            foreach (var b in components.OfType<Behaviour>().ToList())
                if (activeInHierarchy) b.Wake();
        }

        internal void Sleep()
        {
            foreach (var b in components.OfType<Behaviour>().ToList())
                if (b.enabled && b.awake) b.Call("OnDisable");
            Host.Routines.RemoveAll(r => r.Owner.gameObject == this && r.Method == null);
        }

        // Calls the named method, private ones too, on every behaviour that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // This stub also sends to inactive objects and stays silent when no behaviour has the
            // method. Unity sends nothing to inactive objects and, by default, logs an error when
            // there is no receiver.
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                var m = Host.Method(b.GetType(), methodName);
                if (m == null) continue;
                var p = m.GetParameters();
                m.Invoke(b, p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType) });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Searches this object first, then its parents.
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found) return found;
            return default;
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awake, started;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awake && gameObject.activeInHierarchy) Call(value ? "OnEnable" : "OnDisable");
            }
        }

        internal void Wake()
        {
            if (!awake) { awake = true; Call("Awake"); }
            if (enabled && gameObject.activeInHierarchy) Call("OnEnable");
        }

        internal object Call(string method, params object[] args)
        {
            var m = Host.Method(GetType(), method);
            if (m == null) return null;
            try { return m.Invoke(this, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs at once up to the first yield; stopped when this object is deactivated.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { Owner = this, Body = routine };
            // On an inactive object this stub returns a coroutine that never runs and logs
            // nothing, while Unity logs an error and starts nothing.
            if (!gameObject.activeInHierarchy) return c;
            Host.Routines.Add(c);
            c.Step();
            return c;
        }

        // Calls the named method after delay seconds of scaled time, even on an inactive object.
        public void Invoke(string methodName, float time) =>
            Host.Routines.Add(new Coroutine { Owner = this, Method = methodName, Wake = Time.now + time, Frame = Time.frameCount });
    }

    public class Coroutine
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Body;
        internal string Method;
        internal double Wake;
        internal int Frame;
        internal bool Done;

        internal bool Ready => !Done && !Owner.destroyed && Time.frameCount > Frame && Time.now >= Wake;

        internal void Step()
        {
            if (Method != null) { Done = true; Owner.Call(Method); return; }
            Frame = Time.frameCount;
            if (!Body.MoveNext()) { Done = true; return; }
            Wake = Body.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform _parent;
        public Vector3 localPosition, localScale = Vector3.one;
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => _parent;
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }
        public Transform root => parent == null ? this : parent.root;
        // World position is the parents' positions added up; parents' rotation and scale are left out.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree()));
    }

    public class RectTransform : Component
    {
        public Vector2 offsetMax;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    // Kept as Euler angles: nothing here composes rotations.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public static class Mathf
    {
        public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        internal static double now;
        public static int frameCount { get; internal set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// These prefs are kept in memory only, so they are lost when the process ends; Unity keeps
        /// them on disk between runs.
        /// </summary>
        public static readonly SortedDictionary<string, object> All = new SortedDictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => All.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => All.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => All[key] = value;
        public static void SetString(string key, string value) => All[key] = value;
        public static bool HasKey(string key) => All.ContainsKey(key);
        public static void DeleteAll() => All.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string identifier = "com.example.carstunt";
        // The host may set it to play a device with no network.
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// This stub only logs the URL, and the tests search the log for it; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class TextAsset : Object { public string text; }

    public static class Resources
    {
        // Reads Resources/<path>.txt beside the program.
        public static T Load<T>(string path) where T : Object
        {
            // This stub gives only text assets, read from a .txt file. For any other T the `as`
            // cast gives null, while Unity loads any asset type from a Resources folder.
            var file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return System.IO.File.Exists(file) ? new TextAsset { name = path, text = System.IO.File.ReadAllText(file) } as T : null;
        }
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }
    public class Collision { public Collider collider; }
    public class Rigidbody : Component { public bool isKinematic; }
    public class Camera : Behaviour { public float fieldOfView = 60; }
    public class Animator : Behaviour { }
    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop, isPlaying;
        /// <summary>
        /// Play and Stop only set a flag in this stub, and no sound is made.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
    public static class AudioListener { public static bool pause; }
    public class Sprite : Object { }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class TextMesh : Component { public string text; }
    public class CanvasRenderer : Component
    {
        public float alpha = 1;
        public void SetAlpha(float value) => alpha = value;
    }
    public class Graphic : MonoBehaviour
    {
        // Fades at once: nothing is drawn.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => GetComponent<CanvasRenderer>().SetAlpha(alpha);
    }

    // The host's side: scenes, the player loop and contacts.
    public static class Host
    {
        internal static readonly List<GameObject> Live = new List<GameObject>();
        internal static readonly List<Coroutine> Routines = new List<Coroutine>();
        internal static bool Building;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string Pending, Active = "";

        public static IReadOnlyList<GameObject> Objects => Live;
        public static string ActiveScene => Active;
        public static void AddScene(string name, Action build) => scenes[name] = build;

        // The first method of that name from the most derived type up, private ones too.
        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        static IEnumerable<Behaviour> Running() => Live.ToList().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Behaviour>().ToList()).Where(b => b.enabled && b.gameObject.activeInHierarchy && !b.destroyed);

        internal static void Unload(GameObject g)
        {
            if (!g) return;
            foreach (var t in g.transform.Tree().Where(t => t.gameObject.activeInHierarchy && t.gameObject.awoken).ToList())
                t.gameObject.Sleep();
            foreach (var t in g.transform.Tree().Reverse())
            {
                t.gameObject.destroyed = true;
                t.gameObject.components.ForEach(c => c.destroyed = true);
                Live.Remove(t.gameObject);
                Routines.RemoveAll(r => r.Owner.gameObject == t.gameObject);
            }
            g.transform.parent = null;
        }

        // Unloads the scene's objects (persistent ones stay), builds the named scene, then wakes it.
        public static void Load(string name)
        {
            Pending = null;
            foreach (var g in Live.Where(g => g.transform.parent == null && !g.persistent).ToList()) Unload(g);
            Active = name;
            Building = true;
            var before = Live.Count;
            try { scenes[name](); }
            finally { Building = false; }
            foreach (var g in Live.Skip(before).ToList())
                if (g.activeInHierarchy && !g.awoken) g.Wake();
        }

        // One frame of the given unscaled length: Start, Update, coroutines and Invokes (earliest
        // due first), LateUpdate, then a scene load asked for during the frame.
        public static void Frame(float seconds)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;
            List<Behaviour> fresh;
            while ((fresh = Running().Where(b => !b.started).ToList()).Count > 0)
                foreach (var b in fresh)
                    if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; b.Call("Start"); }
            foreach (var b in Running()) b.Call("Update");
            foreach (var r in Routines.Where(r => r.Ready).OrderBy(r => r.Wake).ToList())
                if (Routines.Contains(r) && r.Ready) r.Step();
            Routines.RemoveAll(r => r.Done);
            foreach (var b in Running()) b.Call("LateUpdate");
            if (Pending != null) Load(Pending);
        }

        // Calls OnTriggerEnter/Stay/Exit (with the other object's collider) or OnCollisionEnter
        // on the target's behaviours; nothing when the target is inactive or its collider is off.
        public static bool Touch(GameObject target, string message, GameObject other)
        {
            var own = target.GetComponent<Collider>();
            if (!target.activeInHierarchy || (own != null && !own.enabled)) return false;
            var collider = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
            object arg = message == "OnCollisionEnter" ? new Collision { collider = collider } : collider;
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) b.Call(message, arg);
            return true;
        }

        // Destroys every object, persistent ones too, and sets time back, for a fresh run.
        public static void Reset()
        {
            foreach (var g in Live.Where(g => g.transform.parent == null).ToList()) Unload(g);
            Routines.Clear();
            Pending = null;
            Time.timeScale = 1;
            Time.now = 0;
            Time.frameCount = 0;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        // Done at the end of the frame, as Unity does.
        public static void LoadScene(string sceneName) => Host.Pending = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Host.Active };
    }
}

namespace UnityEngine.UI
{
    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic { public Sprite sprite; }
    public class Button : MonoBehaviour { public bool interactable = true; }

    public class Dropdown : MonoBehaviour
    {
        public class OptionData { public string text; public OptionData(string text) { this.text = text; } }
        int _value;
        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        public Action<int> onValueChanged;

        // Shows the chosen option in the caption and tells the listener when it changes.
        public int value
        {
            get => _value;
            set
            {
                bool changed = _value != value;
                _value = value;
                if (captionText) captionText.text = options[value].text;
                if (changed) onValueChanged?.Invoke(value);
            }
        }
    }
}
