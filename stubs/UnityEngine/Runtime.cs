// Stand-in for Unity's runtime services: Time (a fixed frame of 1/60 s), Screen, Application (an Android
// device), Input (a mouse that the hosting program moves), Debug, Handheld, Resources (blank placeholders),
// PlayerPrefs (a JSON file under persistentDataPath), JsonUtility (System.Text.Json), LayerMask and the
// inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return 1f / 60; } }
        public static float time { get; internal set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static int sleepTimeout { get; set; }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static int targetFrameRate { get; set; }
        /// <summary>Set by Quit: the hosting program ends.</summary>
        public static bool quitting { get; private set; }

        public static string persistentDataPath
        {
            get
            {
                string path = Path.GetFullPath(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? "save");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// The URL is only printed here; Unity's OpenURL opens it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }

        public static void Quit()
        {
            Console.WriteLine("[quit]");
            quitting = true;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static Vector3 _position;
        static bool _held, _wasHeld;

        public static Vector3 mousePosition { get { return _position; } }
        /// <summary>
        /// Only button 0 exists here: any other number gives false in all three calls, where Unity
        /// reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && _held && !_wasHeld; }
        public static bool GetMouseButton(int button) { return button == 0 && _held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !_held && _wasHeld; }

        /// <summary>The hosting program's mouse, for the next frame.</summary>
        public static void SetMouse(Vector3 position, bool held)
        {
            _position = position;
            _held = held;
        }

        internal static void EndFrame() { _wasHeld = _held; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("[vibrate]"); }
    }

    public static class Resources
    {
        /// <summary>
        /// Any path gives a new object named after it, never null, unlike Unity, which returns null
        /// when nothing is found at the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> _prefs;
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (_prefs == null)
                {
                    _prefs = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();
                }
                return _prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out string v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        // Unity writes the file at Save and at quit; this writes it at once, so that no quit can lose it.
        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void Save() { System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs)); }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Enums are written as their names here, where Unity's JsonUtility writes their numbers,
        /// and public properties are written too, which Unity's skips.
        /// </summary>
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), Options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, Options); }
    }

    public static class LayerMask
    {
        // The game's own layers are numbered in its code; no layer is named in project settings here.
        public static int NameToLayer(string layerName) { return -1; }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class HideInInspector : Attribute { }
}
