// Stand-in for the Unity engine (UnityEngine): the static services (Debug, Time, Application,
// PlayerPrefs in memory, Resources from the game's Resources folder, device info) and the plain
// components and assets that are names only (textures, animators, colliders).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, where Unity writes to its player log and Console window.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public sealed class Time
    {
        public static float deltaTime { get { return Engine.FrameStep; } }
        public static float time { get { return Engine.Time; } }
    }

    public class AsyncOperation : YieldInstruction { }

    public sealed class Application
    {
        public static int targetFrameRate { get; set; }
        /// <summary>
        /// A fixed "1.0" in this stub; Unity returns the version set in the project's player
        /// settings.
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static int loadedLevel { get { return Engine.LoadedLevel; } }
        /// <summary>The last address handed to OpenURL (nothing is opened).</summary>
        public static string LastOpenedUrl { get; private set; }

        public static void OpenURL(string url) { LastOpenedUrl = url; }

        public static void LoadLevel(int index) { Engine.LoadLevel(index); }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            Engine.LoadLevelAsync(index);
            return new AsyncOperation();
        }
    }

    public sealed class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out var v) ? (string)v : defaultValue;
        }

        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Values live only in memory and Save writes nothing, unlike Unity, which stores them on
        /// the device.
        /// </summary>
        public static void Save() { }
    }

    public sealed class Resources
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>A text file of that name as a TextAsset, else the blank prefab of that name.</summary>
        public static Object Load(string path)
        {
            foreach (var ext in new[] { ".txt", ".csv", ".json" })
            {
                var file = Path.Combine(Engine.ResourcesPath, path + ext);
                if (File.Exists(file)) return new TextAsset { name = path, text = File.ReadAllText(file) };
            }
            // A path with no text file falls back to a blank prefab, so nothing loads as null
            // here, unlike Unity, which returns null for a missing resource.
            return Load<GameObject>(path);
        }

        /// <summary>Text assets from files; a GameObject is a blank prefab of that name, with the components Prefabs.txt lists for it; other assets are names only.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                if (!prefabs.TryGetValue(path, out var prefab) || prefab.destroyed)
                {
                    prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { placeholder = true };
                    var list = Path.Combine(Engine.ResourcesPath, "Prefabs.txt");
                    var line = File.Exists(list) ? File.ReadAllLines(list).FirstOrDefault(l => l.StartsWith(path + ":")) : null;
                    foreach (var type in line == null ? new string[0] : line.Substring(path.Length + 1).Split(','))
                    {
                        prefab.AddComponent(Engine.FindType(type.Trim()));
                    }
                    prefabs[path] = prefab;
                }
                return (T)(Object)prefab;
            }
            if (typeof(T) == typeof(TextAsset)) return Load(path) as T;
            var asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = path;
            return asset;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Texture : Object { }

    public sealed class Texture2D : Texture { }

    /// <summary>Downloads nothing: the request is done at once with a blank texture.</summary>
    public sealed class WWW : IDisposable
    {
        public WWW(string url) { this.url = url; }
        public string url { get; private set; }
        public Texture2D texture { get { return new Texture2D { name = url }; } }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
        public void Dispose() { }
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>
        /// Does nothing here; Unity sets the trigger parameter on the animator.
        /// </summary>
        public void SetTrigger(string name) { }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    public sealed class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public sealed class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return "standin-" + Environment.MachineName; } }
        public static string deviceModel { get { return "Stand-in device"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Handheld; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return "stand-in"; } }
        public static int systemMemorySize { get { return 1024; } }
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public sealed class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        /// <summary>
        /// Always 0 here; Unity reports the touches on the screen.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}

namespace UnityEngine.UI
{
    internal static class Namespace { }
}

namespace UnityEngine.CrashLog
{
    /// <summary>Crash reporting: records the last Init for tests to read.</summary>
    public static class CrashReporting
    {
        public static string LastUserMetadata { get; private set; }

        public static void Init(string cloudProjectId, string appVersion, string userMetadata) { LastUserMetadata = userMetadata; }
    }
}
