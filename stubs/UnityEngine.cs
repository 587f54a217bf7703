// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI). Unity is not rebuilt: this is a plain
// engine with the members the game's scripts call, running them as Unity does (Awake, OnEnable, Start,
// Update, OnDisable, coroutines, Invoke, SendMessage, input, PlayerPrefs, Resources). Nothing is drawn
// and no sound is heard. The static class Engine is the host's side: it ticks frames and gives input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in. Objects built after Reset or a LoadLevel are woken (Awake,
    /// OnEnable) at the next frame, as a loaded level's objects are; later ones at once.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static bool loading = true;
        internal static int frame;
        internal static double now;
        internal static Vector3? tap;
        internal static KeyCode? keyUp;

        /// <summary>A fresh start of the program: no objects, level 0, offline, PlayerPrefs as last saved.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
            pending.Clear();
            routines.Clear();
            loading = true;
            frame = 0;
            now = 0;
            tap = null;
            keyUp = null;
            Application.loadedLevel = 0;
            Application.internetReachability = NetworkReachability.NotReachable;
            Application.openedURLs.Clear();
            Application.isQuit = false;
            PlayerPrefs.Load();
        }

        /// <summary>A tap at this world point during the next frame.</summary>
        public static void Tap(Vector2 worldPoint) { tap = worldPoint; }

        /// <summary>This key released during the next frame.</summary>
        public static void KeyUp(KeyCode key) { keyUp = key; }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (double end = now + seconds - 1e-6; now < end; ) Frame(deltaTime);
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            frame++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            loading = false;
            MonoBehaviour[] woken = pending.ToArray();
            pending.Clear();
            foreach (MonoBehaviour mb in woken) mb.Activate();
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.onEnabled && !mb.started) { mb.started = true; mb.Call("Start"); }
            }
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.onEnabled && mb.started) mb.Call("Update");
            }
            foreach (Coroutine routine in routines.ToArray())
            {
                if (routine.Due) routine.Step();
            }
            routines.RemoveAll(r => r.done);
            tap = null;
            keyUp = null;
        }

        static MonoBehaviour[] Behaviours()
        {
            return objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
        }
    }

#pragma warning disable 660, 661
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }

        /// <summary>
        /// Destruction takes effect at once here, including OnDisable and detaching from the
        /// parent. Unity instead destroys the object after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (Dead(obj)) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (GameObject g in go.Tree())
                {
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>()) mb.Deactivate();
                    foreach (Component c in g.components) c.destroyed = true;
                    g.destroyed = true;
                    Engine.objects.Remove(g);
                }
                go.transform.parent = null;
            }
            else if (obj is Component c)
            {
                (c as MonoBehaviour)?.Deactivate();
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.kept = true;
        }

        /// <summary>Copies the object, its children and their components (field by field) to this place.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = ((original as GameObject) ?? (original as Component).gameObject).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (GameObject g in copy.Tree())
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>()) mb.Activate();
            }
            return copy as T;
        }

        internal Object Clone() { return (Object)MemberwiseClone(); }
    }
#pragma warning restore 660, 661

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            List<GameObject> tree = Tree();
            bool[] was = tree.Select(go => go.activeInHierarchy).ToArray();
            activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (tree[i].activeInHierarchy == was[i]) continue;
                foreach (MonoBehaviour mb in tree[i].components.OfType<MonoBehaviour>().ToArray())
                {
                    if (value) mb.Activate();
                    else
                    {
                        mb.Deactivate();
                        foreach (Coroutine routine in Engine.routines) if (routine.owner == mb && routine.invoke == null) routine.done = true;
                    }
                }
            }
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Activate();
            return component;
        }

        /// <summary>Calls the method on every script of the object, private ones too; a coroutine is started.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray()) received |= mb.Call(methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal List<GameObject> Tree()
        {
            List<GameObject> tree = new List<GameObject> { this };
            foreach (Transform child in transform.children) tree.AddRange(child.gameObject.Tree());
            return tree;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { activeSelf = activeSelf };
            copy.components.Clear();
            foreach (Component c in components)
            {
                // MemberwiseClone shares reference fields such as lists, and references into the
                // hierarchy still point at the originals. Unity's Instantiate gives the copy its
                // own serialized lists and remaps those references to the clones.
                Component clone = (Component)c.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour mb) { mb.awoken = mb.onEnabled = mb.started = false; }
                if (clone is Transform t) { copy.transform = t; t.children = new List<Transform>(); t.parent = parent; }
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();
        Transform _parent;

        public Transform parent
        {
            get { return _parent; }
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }
        public int childCount { get { return children.Count; } }
        public int GetChildCount() { return childCount; }
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set { if (_enabled == value) return; _enabled = value; EnabledChanged(); }
        }
        internal virtual void EnabledChanged() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        internal override void EnabledChanged()
        {
            if (enabled) Activate(); else Deactivate();
        }

        internal void Activate()
        {
            if (destroyed || !gameObject.activeInHierarchy) return;
            if (Engine.loading)
            {
                if (!Engine.pending.Contains(this)) Engine.pending.Add(this);
                return;
            }
            if (!awoken) { awoken = true; Call("Awake"); }
            if (enabled && !onEnabled && !destroyed && gameObject.activeInHierarchy) { onEnabled = true; Call("OnEnable"); }
        }

        internal void Deactivate()
        {
            if (onEnabled) { onEnabled = false; Call("OnDisable"); }
        }

        /// <summary>
        /// Calls a method by name as the engine does; an error in it is logged and play goes on.
        /// </summary>
        internal bool Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            try
            {
                object result = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
                if (result is IEnumerator routine) StartCoroutine(routine);
            }
            catch (Exception e)
            {
                Debug.LogError(GetType().Name + "." + methodName + ": " + e);
            }
            return true;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine r in Engine.routines)
            {
                // Stops any running routine of that method, matched by its iterator's generated
                // name. Unity's string overload stops only coroutines that were started by name.
                if (r.owner == this && r.routine.GetType().Name.StartsWith("<" + methodName + ">")) r.done = true;
            }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StartCoroutine(Repeat(methodName, time, repeatRate)).invoke = methodName;
        }

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        public void CancelInvoke(string methodName)
        {
            foreach (Coroutine r in Engine.routines) if (r.owner == this && r.invoke == methodName) r.done = true;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string invoke;
        internal double until;
        internal int yieldFrame;
        internal bool done;

        internal bool Due
        {
            get
            {
                return !done && !owner.destroyed && (invoke != null || owner.gameObject.activeInHierarchy)
                    && Engine.frame > yieldFrame && Engine.now + 1e-6 >= until;
            }
        }

        internal void Step()
        {
            if (done) return;
            try
            {
                if (!routine.MoveNext()) { done = true; return; }
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogError(owner.GetType().Name + " coroutine: " + e);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            until = Engine.now + (wait != null ? wait.seconds : 0);
            yieldFrame = Engine.frame;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static NetworkReachability internetReachability;
        /// <summary>Stand-in records: the links opened and whether Quit was called.</summary>
        public static readonly List<string> openedURLs = new List<string>();
        public static bool isQuit;

        /// <summary>Destroys every object not kept; the host then builds the level's objects.</summary>
        public static void LoadLevel(int index)
        {
            // The old level's objects go at once here, while Unity switches levels only at the end
            // of the current frame.
            Debug.Log("LoadLevel " + index);
            loadedLevel = index;
            Engine.loading = true;
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.kept && go.transform.parent == null) Object.Destroy(go);
            }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            openedURLs.Add(url);
        }

        public static void Quit()
        {
            Debug.Log("Quit");
            // Only records the call, whereas Unity's Quit ends the player.
            isQuit = true;
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    /// <summary>
    /// Only Escape is defined, unlike Unity's full KeyCode enum.
    /// </summary>
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        /// <summary>The tap's point; the stand-in's screen is in world units.</summary>
        public static Vector3 mousePosition { get { return Engine.tap ?? new Vector3(); } }
        /// <summary>
        /// Only button 0 can ever be down, unlike Unity, which also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.tap != null; }
        public static bool GetKeyUp(KeyCode key) { return Engine.keyUp == key; }
    }

    public class Camera
    {
        public static Camera main = new Camera();
        /// <summary>
        /// Returns the point unchanged, while Unity maps screen pixels through the camera's
        /// projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time { get { return (float)Engine.now; } }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// NextDouble is below 1, so max is never returned, unlike Unity's float Range, which
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Kept in PlayerPrefs.txt beside the running program: Save writes it, the next run reads it.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs { get { if (prefs == null) Load(); return prefs; } }

        internal static void Load()
        {
            prefs = new Dictionary<string, string>();
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }

        public static int GetInt(string key)
        {
            string value;
            int number;
            return Prefs.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : 0;
        }
        public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }
        public static string GetString(string key) { string value; return Prefs.TryGetValue(key, out value) ? value : ""; }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        /// <summary>
        /// Values set without Save are lost when the program ends. Unity also writes preferences
        /// when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value)); }
        public static void DeleteAll() { prefs = new Dictionary<string, string>(); File.Delete(file); }
    }

    /// <summary>Loads from the Resources folder beside the running program: a Sprite named path where a file has that name.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool found = Directory.Exists(root) && Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories)
                .Any(f => Path.ChangeExtension(Path.GetRelativePath(root, f), null) == path);
            return found && typeof(T) == typeof(Sprite) ? new Sprite { name = path } as T : null;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    /// <summary>Holds the Euler angles (0 to 360) in place of a real quaternion.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(Angle(x), Angle(y), Angle(z)) };
        }
        static float Angle(float a) { return ((a % 360) + 360) % 360; }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        /// <summary>True from Play until Stop: the stand-in has no clip lengths.</summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    /// <summary>A box of size around the object's position plus offset, which the host sizes.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        public bool OverlapPoint(Vector2 point)
        {
            Vector3 centre = transform.position;
            return enabled && Math.Abs(point.x - centre.x - offset.x) <= size.x / 2 && Math.Abs(point.y - centre.y - offset.y) <= size.y / 2;
        }
    }

    public class BoxCollider : Behaviour { }

    /// <summary>Records the triggers set; animation events come from the host by SendMessage.</summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HelpURLAttribute : Attribute { public HelpURLAttribute(string url) { } }
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Has no onClick or interactable, unlike Unity's Button.
    /// </summary>
    public class Button : Behaviour { }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
