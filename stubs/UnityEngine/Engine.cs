// Plain stand-in for the Unity engine: the frame loop, scenes, time, input, saved settings and the
// application calls. Engine's public members are the host calls for example/ and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        // The scene built last, and whether Application.Quit was called.
        public static string scene;
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Pending> scheduled = new List<Pending>();
        internal static double time;
        internal static int frame;
        internal static KeyCode held;
        internal static string nextScene;
        internal static AsyncOperation loading;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // An Invoke (method) or a coroutine (routine) waiting for its frame.
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public int frame;
        }

        public static void Register(string name, Action build)
        {
            builders[name] = build;
        }

        // Destroys every object not kept by DontDestroyOnLoad and builds the named scene.
        public static void Load(string name)
        {
            if (!builders.TryGetValue(name, out Action build)) throw new ArgumentException("Scene '" + name + "' is not registered");
            nextScene = null;
            loading = null;
            foreach (GameObject g in objects.ToArray())
                if (!Kept(g)) Destroy(g);
            scene = name;
            Console.WriteLine("Loaded scene " + name);
            build();
        }

        // One frame: starts, then the host's input or physics message (during), updates, due
        // invokes and coroutines, and at its end destruction and any scene switch.
        public static void Step(KeyCode key = KeyCode.None, Action during = null)
        {
            held = key;
            frame++;
            // Every frame lasts exactly 1/60 s of game time, scaled by timeScale, in this stub;
            // Unity measures the real time each frame took.
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.started && Live(b))
                {
                    b.Awaken();
                    b.started = true;
                    Call(b, "Start");
                }
            during?.Invoke();
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Live(b)) Call(b, "Update");
            foreach (Pending p in scheduled.ToArray())
            {
                if (p.frame >= frame || time < p.due || !scheduled.Contains(p)) continue;
                if (p.routine == null && Time.timeScale == 0) continue;
                scheduled.Remove(p);
                if (p.routine == null) Call(p.owner, p.method);
                else Resume(p);
            }
            held = KeyCode.None;
            foreach (GameObject g in doomed.ToArray()) Destroy(g);
            doomed.Clear();
            if (loading != null)
            {
                // Progress rises by a fixed 0.25 at each frame end here, so the scene loads at the
                // fourth frame end after LoadLevelAsync; Unity reports the actual loading
                // progress.
                loading.progress = Math.Min(1f, loading.progress + 0.25f);
                if (loading.progress >= 1f)
                {
                    loading.isDone = true;
                    nextScene = nextScene ?? loading.scene;
                }
            }
            if (nextScene != null) Load(nextScene);
        }

        public static void Run(float seconds, KeyCode key = KeyCode.None)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !quit; i++) Step(key);
        }

        // An object by name whether active or not; an active one first.
        public static GameObject Find(string name)
        {
            return GameObject.Find(name) ?? objects.FirstOrDefault(g => g.name == name);
        }

        static bool Live(MonoBehaviour b)
        {
            return b.Alive && b.enabled && b.gameObject.activeInHierarchy;
        }

        static bool Kept(GameObject g)
        {
            return g.kept || (g.transform.parent != null && Kept(g.transform.parent.gameObject));
        }

        static void Destroy(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform child in g.transform.Children.ToArray()) Destroy(child.gameObject);
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components.ToArray()) g.Remove(c);
        }

        internal static void Forget(MonoBehaviour b)
        {
            behaviours.Remove(b);
            scheduled.RemoveAll(p => p.owner == b);
        }

        // Runs a coroutine to its next yield; it ends with its object's deactivation or destruction.
        internal static void Resume(Pending p)
        {
            if (!p.owner.Alive || !p.owner.gameObject.activeInHierarchy) return;
            bool more;
            try
            {
                more = p.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e, p.owner, "coroutine");
                return;
            }
            if (!more) return;
            p.due = time + ((p.routine.Current as WaitForSeconds)?.seconds ?? 0f);
            p.frame = frame;
            scheduled.Add(p);
        }

        // Calls a method of the behaviour by name, with the value where it takes one. An exception
        // is printed and the frame goes on, as in the engine's console.
        internal static bool Call(MonoBehaviour b, string name, object value = null)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            if (m == null) return false;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, b, name);
            }
            return true;
        }

        static void Report(Exception e, MonoBehaviour b, string where)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + where + " on " + b.gameObject.name + ")");
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>
    /// Only these two keys exist in this stub, while Unity's KeyCode covers the whole keyboard,
    /// mouse and joystick.
    /// </summary>
    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return key != KeyCode.None && key == Engine.held;
        }
    }

    public enum ScreenOrientation
    {
        LandscapeLeft
    }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        // The scene switches at the end of the current frame step.
        public static void LoadLevel(string name)
        {
            Engine.nextScene = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            Engine.loading = new AsyncOperation { scene = name };
            return Engine.loading;
        }

        public static void OpenURL(string url)
        {
            // This stub prints the address instead of opening it, unlike Unity, which hands the
            // URL to the system browser.
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            // Only a flag is set here, which the host loop checks; Unity's Application.Quit closes
            // the player.
            Engine.quit = true;
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Unity, by contrast, writes PlayerPrefs to persistent storage so they survive a restart.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
