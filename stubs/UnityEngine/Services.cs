// Stand-in for the Unity engine's services: Debug, PlayerPrefs (kept in a file), JsonUtility,
// Resources (blank placeholders for missing prefabs and art, rule 3; TextAssets from the game's
// Resources folder), Screen, Application, Handheld, Event, and the phone side of the SDK calls
// (AndroidJavaClass), which prints and keeps each request and never answers by itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        internal static void Write(string kind, object message) { if (!Engine.Quiet) Console.WriteLine($"[{kind}] {message}"); }
        public static void Log(object message, Object context = null) => Write("Log", message);
        public static void LogWarning(object message, Object context = null) => Write("Warning", message);
        public static void LogError(object message, Object context = null) => Write("Error", message);
    }

    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }
        static Store store;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Store Data => store ??= Read();

        static Store Read() => File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
        internal static void Load() => store = null;
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }

        static void Set<T>(Dictionary<string, T> d, string key, T value)
        {
            DeleteKey(key);
            d[key] = value;
            // Each set writes the file at once in this stub, while Unity keeps changes in memory
            // until Save or a normal quit.
            Save();
        }
        public static void SetInt(string key, int value) => Set(Data.Ints, key, value);
        public static void SetString(string key, string value) => Set(Data.Strings, key, value);
        public static int GetInt(string key, int defaultValue = 0) => Data.Ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.Strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static bool HasKey(string key) => Data.Ints.ContainsKey(key) || Data.Strings.ContainsKey(key);
        public static void DeleteKey(string key)
        {
            Data.Ints.Remove(key); Data.Strings.Remove(key);
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json here also writes and reads public properties, which Unity's JsonUtility
        /// leaves out.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }
    public class Sprite : Object { }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        /// <summary>
        /// A missing sprite, clip, prefab or untyped asset gives a blank named placeholder in this
        /// stub, where Unity's Resources.Load gives null. Only a missing TextAsset gives null here.
        /// </summary>
        static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            if (cache.TryGetValue(key, out Object cached)) return cached;
            string fileName = Path.GetFileName(path);
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, fileName + ".*").FirstOrDefault() : null;
            Object result;
            if (file != null && (type == typeof(TextAsset) || type == typeof(Object)))
                result = new TextAsset { name = fileName, text = File.ReadAllText(file) };
            else if (type == typeof(TextAsset))
                return null;
            else if (type == typeof(Sprite))
                result = new Sprite { name = fileName };
            else if (type == typeof(AudioClip))
                result = new AudioClip { name = fileName };
            else
            {
                var prefab = new GameObject(fileName, true, true);
                Type script = Placeholders.ScriptFor(fileName);
                if (script != null) prefab.AddComponent(script);
                result = type == typeof(Transform) ? prefab.transform : prefab;
            }
            return cache[key] = result;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 in this stub, while Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static string persistentDataPath => Engine.DataPath;
    }

    public static class Handheld
    {
        public static int Vibrations { get; internal set; }
        public static void Vibrate()
        {
            Vibrations++;
            Debug.Write("phone", "vibrate");
        }
    }

    public enum EventType { MouseDown, MouseDrag }

    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type;
        public Vector2 mousePosition;
    }

    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every request the game sent to the phone, in order.</summary>
        public static List<string> Requests { get; } = new List<string>();
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);
        public void CallStatic(string methodName, params object[] args)
        {
            string request = string.Join(", ", args);
            Requests.Add(request);
            Debug.Write("phone", methodName + " " + request);
        }
        /// <summary>The stand-in holds no phone-side reference, so there is nothing to release.</summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
