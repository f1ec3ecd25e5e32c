// Stand-in for the Unity engine: only the UnityEngine, UnityEngine.UI and UnityEngine.SceneManagement
// members that the scripts and the example call, with Unity's lifecycle (Awake, OnEnable, Start, Update,
// coroutines, Invoke, SendMessage) run one frame at a time by Engine, the host's side. Nothing is drawn
// and no sound is played: what would be is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object FindObjectOfType(Type type) =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake, live, started;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, methodName, Engine.frame + (int)(time * Engine.framesPerSecond)));

        // As in Unity, the coroutine runs at once up to its first yield, then one step a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine, Engine.frame));
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public readonly List<GameObject> children = new List<GameObject>();
        public readonly List<Component> components = new List<Component>();
        GameObject parentObject;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public GameObject parent
        {
            get => parentObject;
            set { parentObject = value; value.children.Add(this); }
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (var component in components.ToArray())
                    received |= Engine.Call(component, methodName, value);
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    /// <summary>
    /// The host's side of the stand-in: the loaded scene's objects, the scenes registered by name, and
    /// one frame of Unity's loop at a time.
    /// </summary>
    public static class Engine
    {
        public const int framesPerSecond = 60;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Component owner, IEnumerator routine, int frame)> coroutines = new List<(Component, IEnumerator, int)>();
        internal static readonly List<(Component owner, string method, int frame)> invokes = new List<(Component, string, int)>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static string scene;
        internal static int frame;
        static bool loading;

        /// <summary>
        /// The old scene's objects go, the registered scene builds its own, then those active in the
        /// hierarchy are woken as Unity wakes a loaded scene.
        /// </summary>
        public static void Load(string name)
        {
            loading = true;
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            scene = name;
            scenes[name]();
            loading = false;
            foreach (var root in objects.Where(o => o.parent == null).ToArray())
                Refresh(root);
        }

        /// <summary>
        /// One frame: the pending Start calls, then the input, then Updates, coroutines, Invokes and
        /// the scene loads under way.
        /// </summary>
        public static void Frame(Action input)
        {
            frame++;
            for (Component c; (c = Live().FirstOrDefault(l => !l.started)) != null;)
            {
                c.started = true;
                Call(c, "Start");
            }
            input?.Invoke();
            foreach (var c in Live())
                if (c.live && c.started)
                    Call(c, "Update");
            foreach (var r in coroutines.ToArray())
                if (!r.owner.gameObject.activeInHierarchy || r.frame < frame && !r.routine.MoveNext())
                    coroutines.Remove(r);
            foreach (var i in invokes.ToArray())
                if (i.frame <= frame)
                {
                    invokes.Remove(i);
                    Call(i.owner, i.method);
                }
            foreach (var op in loads.ToArray())
                if (op.progress < 0.9f)
                    op.progress = Math.Min(op.progress + 0.1f, 0.9f);
                else if (op.allowSceneActivation)
                {
                    loads.Remove(op);
                    Load(op.scene);
                    op.progress = 1;
                    op.isDone = true;
                }
        }

        static Component[] Live() => objects.SelectMany(o => o.components).Where(c => c.live).ToArray();

        // Awake once, on first becoming active in the hierarchy; OnEnable each time it becomes active.
        internal static void Refresh(GameObject o)
        {
            if (loading)
                return;
            bool active = o.activeInHierarchy;
            foreach (var c in o.components.ToArray())
                if (c.live != active)
                {
                    c.live = active;
                    if (!active)
                        continue;
                    if (!c.awake)
                    {
                        c.awake = true;
                        Call(c, "Awake");
                    }
                    Call(c, "OnEnable");
                }
            foreach (var child in o.children.ToArray())
                Refresh(child);
        }

        // Calls the named method if the component has one, with the value if it takes one; what it
        // throws is logged and the frame goes on, as in Unity.
        internal static bool Call(Component target, string method, object value = null)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return false;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (Exception e)
            {
                e = e.InnerException ?? e;
                Debug.Log(e.GetType().Name + ": " + e.Message);
            }
            return true;
        }
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioSource : Component
    {
        public void Play() => Debug.Log("AudioSource.Play on " + gameObject.name);
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component { }

    /// <summary>
    /// Kept in a plain file in the working folder, a line a key, so a second start finds what the
    /// first stored.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, string> stored;

        static Dictionary<string, string> Stored => stored ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static void Set(string key, string value)
        {
            Stored[key] = value;
            File.WriteAllLines(file, stored.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key) => Stored.ContainsKey(key);
        public static string GetString(string key) => Stored.TryGetValue(key, out var value) ? value : "";
        public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;
        public static float GetFloat(string key) =>
            float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
        public static void SetString(string key, string value) => Set(key, value);
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Stored.Clear();
            File.Delete(file);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;

        // There is no browser here: the address is printed.
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitting?.Invoke();
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
        public static ScreenOrientation orientation;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum ScreenOrientation { LandscapeLeft }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
        public static float Clamp01(float value) => Clamp(value, 0, 1);
    }

    /// <summary>
    /// progress climbs a tenth a frame and stops at exactly 0.9 while allowSceneActivation is false.
    /// </summary>
    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
        internal string scene;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Slider : Component
    {
        public float value;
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
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(op);
            return op;
        }
    }
}
