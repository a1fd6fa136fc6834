// Stands in for Unity's player loop and its services: Host is the side that the Player (the host
// program) drives: scenes, frames, gizmos. Application, Input, Time, PlayerPrefs and Debug are Unity's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // The scene builders that the host registers, by level index.
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        // What the last frame (or DrawGizmos) drew.
        public static readonly List<string> lines = new List<string>();
        public static bool quit;
        internal static bool loading;
        internal static int? pending;

        // Builds a scene as Unity loads one: all its objects first, then Awake on the active ones.
        public static void Build(Action scene)
        {
            loading = true;
            scene();
            loading = false;
            foreach (var g in GameObject.all.Where(g => g.activeSelf).ToList())
                foreach (var component in g.components.ToList()) Wake(component);
        }

        public static void Frame()
        {
            lines.Clear();
            GUI.used = false;
            // Every frame lasts a fixed 0.02 s times timeScale, whereas Unity's deltaTime follows
            // real frame time.
            Time.deltaTime = 0.02f * Time.timeScale;
            var objects = GameObject.all.Where(g => g.activeSelf).ToList();
            foreach (var script in Scripts(objects).Where(s => !s.started).ToList())
            {
                script.started = true;
                Send(script, "Start", null);
            }
            var mouse = new Vector2(Input.mouse.x, Screen.height - Input.mouse.y);
            foreach (var element in objects.SelectMany(g => g.components).OfType<GUITexture>().ToList())
                if (element.HitTest(mouse) != element.mouseOver)
                {
                    element.mouseOver = !element.mouseOver;
                    element.SendMessage(element.mouseOver ? "OnMouseEnter" : "OnMouseExit", null, SendMessageOptions.DontRequireReceiver);
                }
            // FixedUpdate and the physics step run exactly once per frame; Unity may run them zero
            // or several times per frame.
            Each(objects, "FixedUpdate");
            Physics.Step(objects);
            Each(objects, "Update");
            foreach (var element in objects.SelectMany(g => g.components).OfType<GUITexture>().Where(t => t.enabled)) element.Draw();
            Each(objects, "OnGUI");
            if (pending is int level) Load(level);
        }

        public static void DrawGizmos()
        {
            lines.Clear();
            foreach (var script in GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                Send(script, "OnDrawGizmos", null);
        }

        static IEnumerable<MonoBehaviour> Scripts(List<GameObject> objects) =>
            objects.SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().Where(s => s.enabled);

        static void Each(List<GameObject> objects, string message)
        {
            foreach (var script in Scripts(objects).Where(s => s.started)) Send(script, message, null);
        }

        static void Load(int level)
        {
            pending = null;
            if (!scenes.TryGetValue(level, out var scene))
            {
                Debug.Log("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            // Objects are dropped from the list without OnDisable or OnDestroy, which Unity sends
            // to the scripts it destroys on a scene load.
            GameObject.all.RemoveAll(g => !g.kept);
            Application.loadedLevel = level;
            Build(scene);
        }

        internal static void Wake(Component component)
        {
            if (component.awoken) return;
            component.awoken = true;
            if (component is MonoBehaviour) Send(component, "Awake", null);
        }

        // Calls a message on a script, as Unity finds it: by name. False when the script has none.
        internal static bool Send(Component script, string message, object value)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }
    }

    public enum RuntimePlatform { LinuxPlayer, OSXWebPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel;
        // Unity loads at the end of the frame.
        public static void LoadLevel(int index) => Host.pending = index;
        /// <summary>
        /// Prints the URL instead of opening it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
        /// <summary>
        /// Prints the script instead of evaluating it in a web page.
        /// </summary>
        public static void ExternalEval(string script) => Console.WriteLine("ExternalEval: " + script);

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Host.quit = true;
        }
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        // Set by the host for one frame. The mouse is in screen pixels, y down; a touch is in screen pixels, y up.
        public static Vector2 mouse;
        public static int buttonDown = -1, buttonUp = -1;
        public static KeyCode? keyDown, keyUp;
        public static float mouseX;
        public static Touch? touch;

        public static bool GetMouseButtonDown(int button) => buttonDown == button;
        public static bool GetMouseButtonUp(int button) => buttonUp == button;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        public static bool GetKeyUp(KeyCode key) => keyUp == key;
        public static bool GetButtonDown(string name) => name == "Fire1" && buttonDown == 0;
        public static float GetAxis(string name) => name == "Mouse X" ? mouseX : 0;
        public static int touchCount => touch == null ? 0 : 1;
        /// <summary>
        /// The index is ignored: the one touch is returned for any index.
        /// </summary>
        public static Touch GetTouch(int index) => touch.Value;
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
    }

    // Ints in memory and in PlayerPrefs.txt (key=value lines) in the working folder.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, int> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;

        /// <summary>
        /// Each call rewrites the whole file at once, while Unity holds changes until
        /// PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            values[key] = value;
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
