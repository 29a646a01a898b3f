// Stand-in for Unity's runtime services: Time, Debug, Screen, Input, Camera, PlayerPrefs,
// SceneManager, Resources and the Android Java bridge. Members marked "Host:" are the engine's
// side, set by the host; the rest is Unity's API as the game's scripts call it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }

        internal static void Advance(float frame)
        {
            deltaTime = frame * timeScale;
            time += deltaTime;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Screen
    {
        // Host: the screen size in pixels.
        public static int width = 750;
        public static int height = 1334;
    }

    public static class Input
    {
        // Host: where the mouse (finger) is, in screen pixels, and whether it is down.
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        // Host: axis values and held buttons by name.
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttons = new HashSet<string>();

        static bool wasHeld, down, up;
        static HashSet<string> lastButtons = new HashSet<string>();
        static HashSet<string> pressed = new HashSet<string>();

        internal static void BeginFrame()
        {
            down = mouseHeld && !wasHeld;
            up = !mouseHeld && wasHeld;
            wasHeld = mouseHeld;
            pressed = new HashSet<string>(buttons.Except(lastButtons));
            lastButtons = new HashSet<string>(buttons);
        }

        /// <summary>
        /// Only button 0 is ever down in this stub, unlike Unity, which also reports the right and
        /// middle buttons; any other index gives false.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float v) ? Math.Sign(v) : 0;
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        // The enabled camera tagged MainCamera.
        public static Camera main => Engine.SceneComponents<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        /// <summary>
        /// Maps as an orthographic, unrotated camera looking along +z, using only orthographicSize;
        /// Unity's also applies the camera's rotation and, for a perspective camera, its field of
        /// view.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }
    }

    // Kept in a file: its path is the environment variable PLAYERPREFS, else playerprefs.txt here.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null && loadedFrom == FilePath) return values;
                loadedFrom = FilePath;
                values = new Dictionary<string, string>();
                if (File.Exists(loadedFrom))
                    foreach (string line in File.ReadAllLines(loadedFrom))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => Values[key] = value;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // Host: registers an asset (a prefab) under its path.
        public static void Register(string path, Object asset) => assets[path] = asset;

        public static Object Load(string path) => assets.TryGetValue(path, out Object o) ? o : null;
        public static Object Load(string path, Type systemTypeInstance) => Load(path) is Object o && systemTypeInstance.IsInstanceOfType(o) ? o : null;
    }

    // A Java class by name: the C# stand-in type of that full name; calls go to its members by name.
    public class AndroidJavaObject
    {
        protected readonly object instance;
        protected Type type;

        internal AndroidJavaObject(object instance, Type type) { this.instance = instance; this.type = type; }

        public T GetStatic<T>(string fieldName)
        {
            MemberInfo m = type.GetMember(fieldName, BindingFlags.Public | BindingFlags.Static).FirstOrDefault();
            object v = m is FieldInfo f ? f.GetValue(null) : (m as PropertyInfo)?.GetValue(null);
            if (typeof(T) == typeof(AndroidJavaObject) && !(v is AndroidJavaObject) && v != null) v = new AndroidJavaObject(v, v.GetType());
            return (T)v;
        }

        public void Call(string methodName, params object[] args) => Invoke(methodName, args);
        public T Call<T>(string methodName, params object[] args) => (T)Invoke(methodName, args);

        object Invoke(string methodName, object[] args)
        {
            // Picks the first public method with that name and argument count, ignoring argument
            // types, and First throws when none matches; Unity's bridge resolves the Java method
            // from the argument types instead.
            MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .First(x => x.Name == methodName && x.GetParameters().Length == args.Length);
            return m.Invoke(m.IsStatic ? null : instance, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null, null)
        {
            type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
                ?? throw new Exception("java.lang.ClassNotFoundException: " + className);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The load happens at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(Engine.SceneName(sceneBuildIndex));
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
    }
}
