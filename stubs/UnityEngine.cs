// Stand-in for the Unity engine, which hosts these scripts and cannot run here. It holds only what
// src/ calls, plus Engine: the small part of the host that makes objects wake, start, update and
// receive Invokes and key presses, driven frame by frame by the example program.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public IEnumerable<Component> Components { get { return components; } }

        /// <summary>Behaviours that have not woken yet wake when their object is made active.</summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value)
                foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                    b.Wake();
        }

        public Component AddComponent(System.Type type)
        {
            Component c = (Component)System.Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (active && c is MonoBehaviour b)
                b.Wake();
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.active && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        bool awoken;
        internal bool started;

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Call("Awake");
        }

        /// <summary>Calls the named method of this behaviour, private ones too, if it has one.</summary>
        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Engine.now + (long)System.Math.Round(time * 1000) });
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    /// <summary>Keeps its ints in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Engine.prefs.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { Engine.prefs[key] = value; }

        public static void Save() { }
    }

    /// <summary>Loading a level only records its build index; the scene's objects stay as they are.</summary>
    public static class Application
    {
        public static int loadedLevel { get; private set; }

        public static void LoadLevel(int index) { loadedLevel = index; }

        public static void LoadLevel(string name) { LoadLevel(System.Array.IndexOf(Engine.scenes, name)); }

        public static void OpenURL(string url) { Debug.Log("open URL: " + url); }

        public static void Quit()
        {
            Debug.Log("application quit");
            Engine.quit = true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    /// <summary>The host's side: the scene's objects, pending Invokes, the frame clock and keys.</summary>
    public static class Engine
    {
        public const int FrameMs = 20;

        internal class Pending
        {
            public MonoBehaviour target;
            public string method;
            public long due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static long now;
        internal static string[] scenes = new string[0];

        /// <summary>Preferences are kept across scene builds, as on a device.</summary>
        public static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int>(System.StringComparer.Ordinal);
        public static bool quit;

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        /// <summary>Empties the scene and starts the clock again at the given build index.</summary>
        public static void Reset(string[] buildList, int buildIndex)
        {
            objects.Clear();
            invokes.Clear();
            keys.Clear();
            now = 0;
            quit = false;
            Time.timeScale = 1;
            scenes = buildList;
            Application.LoadLevel(buildIndex);
        }

        /// <summary>The key is seen by Input.GetKeyDown during the next frame only.</summary>
        public static void Press(KeyCode key) { keys.Add(key); }

        /// <summary>Game time passes, due Invokes fire, then Start once and Update for active behaviours.</summary>
        public static void Frame()
        {
            now += (long)(FrameMs * Time.timeScale);
            foreach (Pending p in invokes.Where(p => p.due <= now).OrderBy(p => p.due).ToList())
            {
                invokes.Remove(p);
                p.target.Call(p.method);
            }
            List<MonoBehaviour> live = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in live.Where(b => b.gameObject.activeSelf))
                b.Call("Update");
            keys.Clear();
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds * 1000 / FrameMs); i > 0; i--)
                Frame();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }

    public class Image : Behaviour { }

    public class Slider : Behaviour { public float value; }

    public class Scrollbar : Behaviour { public float value; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { buildIndex = Application.loadedLevel }; }
    }
}
