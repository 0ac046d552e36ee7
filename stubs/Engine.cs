// Stand-in for the game engine's objects, components and frame loop: only the members the scripts call,
// plus the Host members that the console player uses to build scenes, run frames and read what was drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool Gone => destroyed;
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.Gone;
        internal Object Copy() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be passed here; a Component throws InvalidCastException,
            // whereas Unity clones the component's whole object.
            var g = (GameObject)original;
            return Instantiate(original, g.transform.position, g.transform.rotation);
        }

        /// <summary>Clones the object with its components and children into the scene, named "name(Clone)".</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Host.CopyTree((GameObject)original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Awaken(copy);
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Host.doomed.Add(obj);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable messages are sent on a change, unlike Unity.
            activeSelf = value;
            if (value) Host.Awaken(this);
        }

        /// <summary>Public GUIStyle fields left null are created, as the engine's serializer does.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null) f.SetValue(c, new GUIStyle());
            components.Add(c);
            Host.Awaken(this);
            return c;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

        public Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy) return null;
            return GetComponent(type) ?? transform.children.Select(t => t.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
        }

        public static GameObject Find(string name) => Host.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Host.Active().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Gone => destroyed || gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public AudioSource audio => gameObject.GetComponent<AudioSource>();
        public Light light => gameObject.GetComponent<Light>();
        public Animation animation => gameObject.GetComponent<Animation>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // There is no scale here, so positions ignore it; Unity applies parent scale.
            get => parent == null ? localPosition : parent.rotation * localPosition + parent.position;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Transform GetChild(int index) => children[index];
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        /// <summary>Runs to the first yield now; each later step runs once a frame after Update.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Whatever the routine yields is ignored, so WaitForSeconds waits only one frame,
            // unlike Unity.
            if (routine.MoveNext()) Host.routines.Add((this, routine));
        }

        public static void print(object message) => Host.Log(message?.ToString());
    }

    public class AudioClip : Object { }
    public class Texture2D : Object { public Texture2D(int width, int height) { } }
    public class Collider : Component { }

    public class AudioSource : Component
    {
        public bool mute;
        /// <summary>
        /// Plays nothing, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
    }

    public static class AudioListener { public static bool pause; }
    public class Light : Component { public float intensity; }
    public class GUITexture : Component { public Rect pixelInset; }

    public class Animation : Component
    {
        /// <summary>The clip last played or faded to.</summary>
        public string playing;
        public void Play(string animation) => playing = animation;
        public void CrossFade(string animation) => playing = animation;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public static int StringToHash(string name) => name.Aggregate(17, (h, c) => unchecked(h * 31 + c));
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public struct RaycastHit { public float distance; }

    public static class Physics
    {
        /// <summary>The one collider here is the ground, the plane y = 0.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            direction = direction.normalized;
            // The ground plane is the only thing hit, whereas Unity tests every collider. An
            // origin exactly at y = 0 casting downward hits at distance 0.
            if (origin.y < 0 || direction.y >= 0) return false;
            hit.distance = origin.y / -direction.y;
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen { public static int width = 1280, height = 720; }

    public static class Application
    {
        public static int loadedLevel => Host.Level;
        public static void LoadLevel(int index) => Host.next = index;
        public static void LoadLevel(string name) => Host.next = Host.Scenes.FindIndex(s => s.name == name);
        public static void Quit() { Host.Log("Application.Quit"); Host.QuitRequested = true; }
        /// <summary>
        /// Only logs; no browser opens, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) => Host.Log("Application.OpenURL " + url);
    }

    public static class Resources
    {
        /// <summary>A texture named by the path when Resources/path.png ships with the game, else null.</summary>
        public static Object Load(string path) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D(1, 1) { name = path } : null;
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int>(StringComparer.Ordinal);
        static string file;
        public static IEnumerable<KeyValuePair<string, int>> All => prefs;
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void Save() { if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }

        /// <summary>Starts from the prefs that path holds, or from none; Save writes them back there.</summary>
        public static void Open(string path)
        {
            prefs.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.LastIndexOf('=');
                if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) prefs[line.Substring(0, eq)] = v;
            }
        }
    }

    /// <summary>The host's side of the engine: scenes in build order, the frame loop, collisions and the log.</summary>
    public static class Host
    {
        public const float Step = 1 / 30f;
        public static List<(string name, Action build)> Scenes = new List<(string, Action)>();
        public static int Level { get; private set; }
        public static List<GUI.Drawn> Drawn { get; internal set; } = new List<GUI.Drawn>();
        public static readonly List<string> Logs = new List<string>();
        public static event Action<string> Logged;
        public static bool QuitRequested;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(MonoBehaviour behaviour, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int? next;
        static bool loading;

        public static void Log(string line)
        {
            Logs.Add(line);
            Logged?.Invoke(line);
        }

        /// <summary>Empties the scene, the clocks, the input, the prefs and the log, as a fresh start.</summary>
        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); Logs.Clear();
            next = null; QuitRequested = false; AudioListener.pause = false;
            Time.time = 0; Time.timeScale = 1;
            Input.Clear();
            PlayerPrefs.Open(null);
            UnityEngine.Advertisements.Advertisement.initialized = false;
            AdsManager.Instance.BannerShown = false;
        }

        /// <summary>A prefab: an object kept out of the scene, to be cloned.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name);
            objects.Remove(g);
            return g;
        }

        public static void Load(int index)
        {
            if (index < 0 || index >= Scenes.Count) { Log("Level " + index + " couldn't be loaded: it is not in the build"); return; }
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear();
            Level = index;
            loading = true;
            Scenes[index].build();
            loading = false;
            foreach (GameObject g in objects.ToList()) Awaken(g);
            Log("Loaded scene " + index + " " + Scenes[index].name);
        }

        public static void Frame()
        {
            // Each frame advances game time by exactly 1/30 s times timeScale, unlike Unity's
            // measured frame time.
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs once per frame, whereas Unity runs it zero or more times per frame
            // on its own fixed step.
            if (Time.timeScale > 0) Send("FixedUpdate");
            Send("Update");
            foreach (var r in routines.ToList())
                if (!Live(r.behaviour) || !Resume(r.routine)) routines.Remove(r);
            foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.behaviour.Gone) Call(i.behaviour, i.method);
            }
            Send("LateUpdate");
            GUI.Begin();
            Send("OnGUI");
            Drawn = GUI.drawn;
            Input.EndFrame();
            // Only GameObjects are removed here; Destroy on a Component leaves it attached and
            // running, unlike Unity, which removes it.
            foreach (GameObject g in doomed.OfType<GameObject>())
            {
                foreach (GameObject d in Tree(g).ToList()) { d.destroyed = true; objects.Remove(d); }
                g.transform.parent?.children.Remove(g.transform);
            }
            doomed.Clear();
            if (next is int n) { next = null; Load(n); }
        }

        /// <summary>A collision between two objects, delivered to both.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            Hit(a, b);
            Hit(b, a);
        }

        static void Hit(GameObject g, GameObject other)
        {
            var collision = new Collision { gameObject = other, collider = new Collider { gameObject = other } };
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                if (Live(m)) Call(m, "OnCollisionEnter", collision);
        }

        public static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

        internal static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.SelectMany(t => Tree(t.gameObject)));

        /// <summary>Calls Awake on the active scripts of the object and its children that have not had it.</summary>
        internal static void Awaken(GameObject root)
        {
            if (loading || !objects.Contains(root)) return;
            foreach (GameObject g in Tree(root).ToList())
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                    if (!b.awoken && Live(b)) { b.awoken = true; Call(b, "Awake"); }
        }

        internal static GameObject CopyTree(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            if (!original.activeSelf) copy.SetActive(false);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components)
            {
                // This is a shallow copy: the clone's fields still point at the original's
                // children and share its lists and dictionaries, whereas Unity points references
                // within the cloned hierarchy to the copies.
                var clone = (Component)c.Copy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children.ToList()) CopyTree(child.gameObject, copy.transform);
            return copy;
        }

        static IEnumerable<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        static bool Live(MonoBehaviour b) => !b.Gone && b.gameObject.activeInHierarchy && objects.Contains(b.gameObject);

        static void Send(string method)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Live(b)) Call(b, method);
        }

        static bool Resume(IEnumerator routine)
        {
            try { return routine.MoveNext(); }
            catch (Exception e) { Log("Exception: " + e); return false; }
        }

        /// <summary>Calls the script's method of that name, public or private, as the engine does; logs what it throws.</summary>
        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Log("Exception in " + b.GetType().Name + "." + method + ": " + e.InnerException); }
        }
    }
}
