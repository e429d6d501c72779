// Stand-in for the Unity engine (UnityEngine): Application, PlayerPrefs and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        internal static volatile bool quitting;
        public static string dataPath { get { return StandInPlayer.ProjectRoot.TrimEnd('/') + "/Assets"; } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(StandInPlayer.PersistentDataPath); return StandInPlayer.PersistentDataPath; }
        }
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }
        public static bool isPlaying { get { return true; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        // Ends the run at the end of this frame, after OnApplicationQuit.
        public static void Quit() { quitting = true; }
    }

    // Kept as a JSON object in PersistentDataPath/PlayerPrefs.json, written on Save and when the player quits.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (!System.IO.File.Exists(File)) return prefs;
                using (JsonDocument doc = JsonDocument.Parse(System.IO.File.ReadAllText(File)))
                    foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                        prefs[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
                            : p.Value.TryGetInt32(out int i) ? (object)i : (object)p.Value.GetSingle();
                return prefs;
            }
        }
        internal static void Reset() { prefs = null; }
        static T Get<T>(string key, T defaultValue)
        {
            object v;
            if (!Prefs.TryGetValue(key, out v)) return defaultValue;
            if (v is int && typeof(T) == typeof(float)) v = (float)(int)v;
            return v is T ? (T)v : defaultValue;
        }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void SetFloat(string key, float value) { Prefs[key] = value; }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { Prefs.Remove(key); }
        public static void DeleteAll() { Prefs.Clear(); }
        public static void Save() { if (prefs != null) System.IO.File.WriteAllText(File, JsonSerializer.Serialize(prefs)); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is replaced at the end of the frame, by the builder registered with StandInPlayer.RegisterScene.
        public static void LoadScene(string sceneName) { StandInPlayer.pendingScene = sceneName; }
    }
}

namespace UnityEngine.UI
{
    // Nothing of UnityEngine.UI is used; an empty namespace is not emitted, so this keeps `using UnityEngine.UI;` compiling.
    internal static class NamespaceMarker { }
}
