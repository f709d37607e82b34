// Stand-in for the Unity engine (not Unity's code). Engine is the host's part, which Unity does
// itself and which is not Unity API: it runs the frames of one scene and holds the input, the GUI
// record and the sound record that the example and the tests set and read. Beside it: time,
// screen, platform, prefs, log, resources and input as the game's scripts read them.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timed
        {
            public Object target;
            public string method;
            public float due, repeat;
        }

        /// <summary>What GUI.DrawTexture, GUI.Label or GUI.Button drew: its rect and texture or text.</summary>
        public class Drawn
        {
            public Rect rect;
            public Texture texture;
            public string text;
        }

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Timed> invokes = new List<Timed>(), removals = new List<Timed>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The touches held down; they stay until the host changes them.</summary>
        public static List<Touch> touches = new List<Touch>();
        public static HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        /// <summary>Keys pressed down in the next frame only.</summary>
        public static HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        /// <summary>A click in GUI coordinates (y down) for the next frame only.</summary>
        public static Vector2? click;
        /// <summary>What the GUI drew in the last frame.</summary>
        public static List<Drawn> gui = new List<Drawn>();
        /// <summary>Every clip played since the last Reset.</summary>
        public static List<AudioClip> played = new List<AudioClip>();

        /// <summary>Takes the object out of the scene, as a prefab asset that Instantiate copies into it.</summary>
        public static GameObject Prefab(GameObject asset)
        {
            scene.Remove(asset);
            foreach (Transform child in asset.transform.children)
                Prefab(child.gameObject);
            return asset;
        }

        /// <summary>Runs frames: Awake and Start where not yet run, FixedUpdate, rigidbody motion,
        /// Update, OnGUI, due invokes and removals; then time advances 1/60 s times timeScale.</summary>
        public static void Step(int frames = 1)
        {
            for (int f = 0; f < frames; f++)
            {
                List<MonoBehaviour> scripts = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
                foreach (MonoBehaviour s in scripts)
                    if (Live(s) && !s.awoken)
                    {
                        s.awoken = true;
                        Call(s, "Awake");
                    }
                foreach (MonoBehaviour s in scripts)
                    if (Live(s) && s.enabled && !s.started)
                    {
                        s.started = true;
                        Call(s, "Start");
                    }
                Run(scripts, "FixedUpdate");
                foreach (GameObject g in scene.ToList())
                    if (g.activeInHierarchy && g.rigidbody is Rigidbody body && body.constraints != RigidbodyConstraints.FreezeAll)
                        g.transform.position += body.velocity * Time.deltaTime;
                Run(scripts, "Update");
                gui.Clear();
                Run(scripts, "OnGUI");
                foreach (Timed t in invokes.ToList())
                    if (!t.target)
                        invokes.Remove(t);
                    else if (t.due <= Time.time)
                    {
                        if (t.repeat < 0)
                            invokes.Remove(t);
                        t.due += t.repeat;
                        if (Live((MonoBehaviour)t.target))
                            Call((MonoBehaviour)t.target, t.method);
                    }
                foreach (Timed t in removals.ToList())
                    if (t.due <= Time.time)
                    {
                        removals.Remove(t);
                        Remove(t.target);
                    }
                pressedKeys.Clear();
                click = null;
                Time.time += Time.deltaTime;
            }
        }

        /// <summary>An empty scene at time 0, with no input, prefs, GUI or sound record, on a 1280 x 720 touch device.</summary>
        public static void Reset()
        {
            scene.Clear();
            invokes.Clear();
            removals.Clear();
            touches.Clear();
            heldKeys.Clear();
            pressedKeys.Clear();
            axes.Clear();
            click = null;
            gui.Clear();
            played.Clear();
            PlayerPrefs.prefs.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Screen.width = 1280;
            Screen.height = 720;
            Application.platform = RuntimePlatform.Android;
            Application.loadedLevel = 0;
            AudioListener.volume = 1;
        }

        static bool Live(MonoBehaviour s) => s && s.gameObject.activeInHierarchy;

        static void Run(List<MonoBehaviour> scripts, string method)
        {
            foreach (MonoBehaviour s in scripts)
                if (Live(s) && s.enabled && s.started)
                    Call(s, method);
        }

        internal static void Call(MonoBehaviour target, string name, object value = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(type, name)] = method;
            }
            try
            {
                method?.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                scene.Remove(g);
                g.transform.parentT?.children.Remove(g.transform);
                foreach (Transform child in g.transform.children.ToList())
                    Remove(child.gameObject);
            }
            else if (o is Component c)
                c.gameObject.components.Remove(c);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; internal set; }
        public static float deltaTime => timeScale / 60f;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum RuntimePlatform { WindowsEditor, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel;

        /// <summary>Records the level; loading a scene is the host's part.</summary>
        public static void LoadLevel(int index) => loadedLevel = index;
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void SetString(string key, string value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => prefs[key] = value;
    }

    /// <summary>Writes to Player.log in the working folder, not to the console.</summary>
    public static class Debug
    {
        static StreamWriter log;

        public static void Log(object message)
        {
            if (log == null)
            {
                log = new StreamWriter("Player.log", true);
                AppDomain.CurrentDomain.ProcessExit += (s, e) => log.Flush();
            }
            log.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) => Log("ray " + start + " " + dir);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) => Log("line " + start + " " + end);
    }

    public static class Resources
    {
        /// <summary>The texture Resources/&lt;path&gt;.png beside the program, null when absent.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file))
                return null;
            byte[] png = File.ReadAllBytes(file);
            // The PNG header's IHDR chunk holds width and height, big-endian, at bytes 16 and 20.
            return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))) { name = path };
        }
    }

    public enum KeyCode { Escape, LeftControl }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public int tapCount;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Count;
        public static Touch GetTouch(int index) => Engine.touches[index];
        public static bool GetKey(KeyCode key) => Engine.heldKeys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.pressedKeys.Contains(key);
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out float v) ? v : 0f;
    }
}
