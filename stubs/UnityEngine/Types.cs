// Stand-in for the rest of UnityEngine that the game's scripts call: vectors, Random, Time, Debug, Input,
// PlayerPrefs, Application, SystemInfo, audio, Animator, WWW, SceneManager, UnityEvent, SerializeField.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public static class Random
    {
        // RANDOM_SEED makes a run repeatable.
        static System.Random rng = int.TryParse(Environment.GetEnvironmentVariable("RANDOM_SEED"), out int seed) ? new System.Random(seed) : new System.Random();

        public static int Range(int min, int max) { return rng.Next(min, max); }
    }

    public static class Time
    {
        public static float deltaTime { get { return 1f / 30f; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log: " + message); }
        public static void Log(object message, Object context) { Log(message); }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keyDown == key; }
    }

    // Kept in one file in Application.persistentDataPath.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                return prefs;
            }
        }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static string GetString(string key) { return Prefs.TryGetValue(key, out string v) ? v : ""; }
        public static void SetString(string key, string value) { Prefs[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
        }
    }

    public enum SystemLanguage
    {
        ChineseSimplified, ChineseTraditional, English, French, German, Indonesian, Italian, Japanese,
        Korean, Portuguese, Russian, Spanish, Thai, Vietnamese
    }

    public static class Application
    {
        static string data;

        // src/Assets of the checkout this program runs from.
        public static string dataPath
        {
            get
            {
                for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); data == null && d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "src", "Assets"))) data = Path.Combine(d.FullName, "src", "Assets");
                return data;
            }
        }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".thiscell2") : path;
            }
        }

        // From LANG, as a phone's system language.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("zh")) return lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                string[] codes = { "fr", "de", "id", "it", "ja", "ko", "pt", "ru", "es", "th", "vi" };
                SystemLanguage[] langs = { SystemLanguage.French, SystemLanguage.German, SystemLanguage.Indonesian, SystemLanguage.Italian, SystemLanguage.Japanese,
                    SystemLanguage.Korean, SystemLanguage.Portuguese, SystemLanguage.Russian, SystemLanguage.Spanish, SystemLanguage.Thai, SystemLanguage.Vietnamese };
                int i = Array.IndexOf(codes, lang.Length >= 2 ? lang.Substring(0, 2) : lang);
                return i < 0 ? SystemLanguage.English : langs[i];
            }
        }

        public static void OpenURL(string url) { Engine.Print("open: " + url); }

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quitRequested = true;
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
    }

    // A clip is a placeholder named after the field that holds it.
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() { if (clip != null) Engine.Print("sound: " + clip.name); }
        public void Stop() { }
        public void PlayOneShot(AudioClip oneShot) { if (oneShot != null) Engine.Print("sound: " + oneShot.name); }
    }

    // The scene table gives each state's animation event: entering the state (a bool set true, or a
    // trigger) sends the event's method to the object's scripts after its time, unless the state was left.
    public class Animator : Behaviour
    {
        internal Dictionary<string, (string method, float delay)> events = new Dictionary<string, (string, float)>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> versions = new Dictionary<string, int>();

        internal void AddEvent(string state, string method, float delay) { events[state] = (method, delay); }

        internal bool Current(string state, int version) { return versions[state] == version; }

        public void SetBool(string name, bool value)
        {
            bool old;
            bools.TryGetValue(name, out old);
            bools[name] = value;
            if (value && !old) Enter(name);
            else if (!value && old) Next(name);
        }

        public void SetTrigger(string name) { Enter(name); }

        int Next(string state)
        {
            versions.TryGetValue(state, out int v);
            return versions[state] = v + 1;
        }

        void Enter(string state)
        {
            int version = Next(state);
            if (events.TryGetValue(state, out var e)) Engine.ScheduleEvent(this, state, version, e.method, e.delay);
        }

        // The default state plays when the object starts.
        void Start() { Enter("entry"); }
    }

    // Reads a local file: jar:file://X!/assets/Y is X/StreamingAssets/Y, as Unity packs StreamingAssets
    // into an APK's assets/. The text keeps a byte order mark, as Unity's does.
    public class WWW
    {
        public readonly string text;

        public WWW(string url)
        {
            string path = url.StartsWith("jar:file://") ? url.Substring(11).Replace("!/assets/", "/StreamingAssets/") : new Uri(url).LocalPath;
            text = new UTF8Encoding(false).GetString(File.ReadAllBytes(path));
        }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the frame's end.
        public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }
    }
}

namespace UnityEngine.Events
{
    // Its listeners are wired in the scene; this game's scenes wire none.
    public class UnityEvent
    {
        public void Invoke() { }
    }
}

namespace UnityEngine.UI
{
    // The namespace AlbumMgr and ArtMiniGameMgr import; they use none of its types.
    internal static class Namespace { }
}
