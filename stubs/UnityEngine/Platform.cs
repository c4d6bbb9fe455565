// Stand-in for Unity 4's platform services: Application (levels, quit), Screen, SystemInfo, Time,
// Input (fed by EngineDriver), PlayerPrefs (kept in a file), Resources (blank placeholders) and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, WindowsWebPlayer, IPhonePlayer, Android }
    public enum SystemLanguage { English }
    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Application
    {
        internal static string ms_loaded_level_name = "";
        internal static bool ms_quit;

        public static string loadedLevelName { get { return ms_loaded_level_name; } }
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// This always reports Android, whereas Unity reports the platform the player actually runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; }

        /// <summary>Takes effect at the end of the frame: every object not kept by DontDestroyOnLoad goes.</summary>
        public static void LoadLevel(string name) { Runtime.ms_pending_level = name; }

        /// <summary>
        /// Nothing is loaded and a fresh AsyncOperation is returned, whereas Unity loads the level
        /// additively.
        /// </summary>
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return new AsyncOperation(); }

        public static void Quit()
        {
            ms_quit = true;
            Runtime.send_to_all("OnApplicationQuit");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 768 by 1024, whereas Unity reports the real screen or window.
        /// </summary>
        public static int width { get { return 768; } }
        public static int height { get { return 1024; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        /// <summary>"Stand-in Device", or the model named by the UNITY_DEVICE_MODEL setting.</summary>
        public static string deviceModel { get { return Environment.GetEnvironmentVariable("UNITY_DEVICE_MODEL") ?? "Stand-in Device"; } }

        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + Environment.UserName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame counts as exactly one sixtieth of a second, so both time and
        /// realtimeSinceStartup advance in fixed steps rather than by measured wall time as in
        /// Unity.
        /// </summary>
        const float FRAME = 1f / 60f;
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float deltaTime { get { return FRAME * timeScale; } }

        internal static void advance()
        {
            time += deltaTime;
            realtimeSinceStartup += FRAME;
        }

        internal static void reset()
        {
            time = 0f;
            realtimeSinceStartup = 0f;
            timeScale = 1f;
        }
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public TouchPhase phase;
    }

    public static class Input
    {
        static bool ms_held, ms_down, ms_up, ms_pending_down, ms_pending_up;
        static readonly HashSet<KeyCode> ms_keys_up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> ms_pending_keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        static Touch[] ms_touches = new Touch[0];
        public static int touchCount { get { return ms_touches.Length; } }
        public static Touch[] touches { get { return (Touch[])ms_touches.Clone(); } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>
        /// Only button 0 is fed, so other buttons always read false, whereas Unity also reports the
        /// right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && ms_held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && ms_down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && ms_up; }
        public static bool GetKeyUp(KeyCode key) { return ms_keys_up.Contains(key); }

        internal static void press(Vector3 position) { mousePosition = position; ms_pending_down = true; }
        internal static void release(Vector3 position) { mousePosition = position; ms_pending_up = true; }
        internal static void press_key(KeyCode key) { ms_pending_keys.Add(key); }
        internal static void move(Vector3 position) { mousePosition = position; }
        internal static void feed_touches(Touch[] fingers) { ms_touches = fingers; }

        internal static void begin_frame()
        {
            if (ms_pending_down) { ms_down = true; ms_held = true; ms_pending_down = false; }
            else if (ms_pending_up) { ms_up = true; ms_held = false; ms_pending_up = false; }
            ms_keys_up.UnionWith(ms_pending_keys);
            ms_pending_keys.Clear();
        }

        internal static void end_frame()
        {
            ms_down = false;
            ms_up = false;
            ms_keys_up.Clear();
        }

        internal static void reset()
        {
            end_frame();
            ms_held = ms_pending_down = ms_pending_up = false;
            ms_pending_keys.Clear();
            mousePosition = Vector3.zero;
            ms_touches = new Touch[0];
        }
    }

    /// <summary>
    /// Kept in a JSON file: the path is the environment variable UNITY_PLAYERPREFS_PATH, else
    /// ~/.game_playerprefs.json. Read at first use, written by Save().
    /// </summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store ms_store;

        public static string path
        {
            get
            {
                string setting = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS_PATH");
                return string.IsNullOrEmpty(setting) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game_playerprefs.json") : setting;
            }
        }

        static Store store
        {
            get
            {
                if (ms_store == null)
                    ms_store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
                return ms_store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return store.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return store.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return store.strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { store.ints[key] = value; }
        public static void SetFloat(string key, float value) { store.floats[key] = value; }
        public static void SetString(string key, string value) { store.strings[key] = value; }
        public static bool HasKey(string key) { return store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key); }
        public static void DeleteAll() { ms_store = new Store(); }
        /// <summary>
        /// Changes reach the file only through Save, whereas Unity also writes them when the
        /// application quits.
        /// </summary>
        public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(store)); }

        /// <summary>For the host: forget what is in memory so the next use reads the file again.</summary>
        public static void Reload() { ms_store = null; }
    }

    public static class Resources
    {
        /// <summary>The prefabs a Resources folder holds, put there by the host (EngineDriver.AddResource).</summary>
        internal static readonly Dictionary<string, Object> ms_assets = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(GameObject)); }

        /// <summary>The held asset of that path, else a blank placeholder of the asked type named after the path (a prefab for GameObject).</summary>
        public static Object Load(string path, Type type)
        {
            if (ms_assets.TryGetValue(path, out Object held) && type.IsInstanceOfType(held)) return held;
            // A path that is not held gives a blank asset here, whereas Unity returns null for a
            // path it cannot find.
            Object asset = type == typeof(GameObject) || type == typeof(Object) ? new GameObject(path, false) : (Object)Activator.CreateInstance(type, true);
            asset.name = path;
            return asset;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        /// <summary>
        /// Nothing is unloaded here.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public static class Debug
    {
        /// <summary>Every line logged since the last EngineDriver.ResetWorld (the host prints or checks it).</summary>
        public static readonly List<string> log = new List<string>();

        static void write(string level, object message)
        {
            string line = level + message;
            lock (log) log.Add(line);
            Console.WriteLine(line);
        }

        public static void Log(object message) { write("", message); }
        public static void LogWarning(object message) { write("Warning: ", message); }
        public static void LogError(object message) { write("Error: ", message); }
        public static void LogException(Exception exception) { write("Exception: ", exception); }
    }
}
