// Stand-in for the Unity engine (UnityEngine): Time - a fixed 1/30 s frame of game time, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        internal const double Step = 1.0 / 30;
        internal static double now, unscaledNow, fixedNow, nextFixed;
        internal static bool inFixedStep;
        static float scale = 1;

        public static float time { get { return (float)(inFixedStep ? fixedNow : now); } }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : (float)(Step * scale); } }
        public static float unscaledDeltaTime { get { return (float)Step; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get { return (float)fixedNow; } }
        // The unscaled game clock; the player keeps it at StandInPlayer.Speed times real time.
        public static float realtimeSinceStartup { get { return (float)unscaledNow; } }
        public static float timeScale { get { return scale; } set { scale = value < 0 ? 0 : value; } }
        public static int frameCount { get; internal set; }

        internal static void Reset() { now = unscaledNow = fixedNow = nextFixed = 0; scale = 1; fixedDeltaTime = 0.02f; frameCount = 0; }
        internal static void BeginFrame()
        {
            if (++frameCount > 1) { now += Step * scale; unscaledNow += Step; }
        }
    }
}
