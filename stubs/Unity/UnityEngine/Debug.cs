// Stand-in for the Unity engine (UnityEngine): Debug and its logger, printed by the player as [log]/[error] lines.
namespace UnityEngine
{
    public interface ILogger
    {
        bool logEnabled { get; set; }
        void Log(object message);
        void Log(string tag, object message);
        void LogError(string tag, object message);
    }

    internal sealed class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        internal void Write(string kind, object message)
        {
            if (logEnabled) Runtime.Print("[" + kind + "] " + (message == null ? "Null" : message.ToString()));
        }
        public void Log(object message) { Write("log", message); }
        public void Log(string tag, object message) { Write("log", tag + ": " + message); }
        public void LogError(string tag, object message) { Write("error", tag + ": " + message); }
    }

    public static class Debug
    {
        static readonly Logger theLogger = new Logger();
        // As in Unity, Debug.Log goes through this logger, so logEnabled = false silences it too.
        public static ILogger logger { get { return theLogger; } }
        public static void Log(object message) { theLogger.Write("log", message); }
        public static void LogError(object message) { theLogger.Write("error", message); }
    }
}
