// Stand-in for the Unity engine (UnityEngine): Application and SceneManager.
using System.IO;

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
