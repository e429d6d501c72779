// Stand-in for the Unity engine (UnityEngine): the player - settings, scenes, the frame loop and the typed commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public static class StandInPlayer
    {
        public static string ProjectRoot { get; set; } = Directory.GetCurrentDirectory();
        public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "standin-persistent");
        public static string PluginFolder { get; set; }
        public static double Speed { get; set; } = 1;
        public static Dictionary<string, string> HostMap { get; set; } = new Dictionary<string, string>();

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;
        // Whether a touch can reach an object: the UI plug-in's event cameras set this (null: every object).
        internal static Predicate<GameObject> touchable;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        public static GameObject Placeholder(string name, Transform parent = null) { return Runtime.NewPlaceholder(name, parent); }

        public static int Run(string firstScene, TextReader input, TextWriter output)
        {
            Runtime.output = output;
            Reset();
            Native.Install();
            var commands = new ConcurrentQueue<string>();
            bool inputEnded = false;
            var reader = new Thread(() =>
            {
                try { string line; while ((line = input.ReadLine()) != null) commands.Enqueue(line); }
                catch (Exception e) { Runtime.Print("[player] input: " + e.Message); }
                Volatile.Write(ref inputEnded, true);
            }) { IsBackground = true, Name = "player input" };
            reader.Start();

            LoadScene(firstScene);
            Stopwatch clock = Stopwatch.StartNew();
            double waitUntil = -1;
            while (true)
            {
                Time.BeginFrame();
                Native.RunQueued();
                if (waitUntil >= 0 && Time.unscaledNow >= waitUntil - 1e-9) waitUntil = -1;
                if (waitUntil < 0)
                {
                    bool ended = Volatile.Read(ref inputEnded);
                    string line;
                    if (commands.TryDequeue(out line))
                    {
                        try { Command(line, ref waitUntil); }
                        catch (Exception e) { Runtime.Report(e); }
                    }
                    else if (ended) Application.Quit();
                }
                Runtime.RunStarts();
                if (Time.frameCount == 1) Runtime.SendToAll("OnApplicationFocus", true);
                while (Time.nextFixed <= Time.now)
                {
                    Time.fixedNow = Time.nextFixed;
                    Time.inFixedStep = true;
                    try { Runtime.RunPhase("FixedUpdate"); } finally { Time.inFixedStep = false; }
                    Time.nextFixed += Math.Max(Time.fixedDeltaTime, 0.0001);
                }
                Runtime.RunPhase("Update");
                Runtime.ResumeCoroutines(false);
                Runtime.RunInvokes();
                Runtime.RunPhase("LateUpdate");
                Runtime.ResumeCoroutines(true);
                Runtime.RunDestroys();
                if (pendingScene != null) { string scene = pendingScene; pendingScene = null; LoadScene(scene); }
                Input.EndFrame();
                if (Application.quitting) break;
                double ahead = Time.frameCount * Time.Step / Math.Max(Speed, 1e-6) - clock.Elapsed.TotalSeconds;
                if (ahead > 0.001) Thread.Sleep(TimeSpan.FromSeconds(ahead));
            }
            Runtime.SendToAll("OnApplicationQuit", null);
            foreach (GameObject root in Runtime.Roots()) Runtime.DestroyNow(root);
            return 0;
        }

        static void Reset()
        {
            foreach (GameObject root in Runtime.Roots()) root.destroyed = true;
            Runtime.roots.Clear(); Runtime.behaviours.Clear(); Runtime.coroutines.Clear(); Runtime.invokes.Clear(); Runtime.ClearDestroys();
            Time.Reset(); Input.EndFrame(); Native.Clear(); Assets.ClearCache();
            Debug.logger.logEnabled = true;
            Application.quitting = false;
            pendingScene = null;
        }

        static void LoadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build)) { Runtime.Print("[player] no scene " + name); return; }
            foreach (GameObject root in Runtime.Roots()) if (!root.dontDestroy) Runtime.DestroyNow(root);
            Runtime.hold++;
            try { build(); }
            catch (Exception e) { Runtime.Report(e); }
            finally { Runtime.hold--; }
            foreach (GameObject root in Runtime.Roots()) Runtime.RefreshTree(root);
        }

        static void Command(string line, ref double waitUntil)
        {
            line = line.Trim();
            if (line.Length == 0) return;
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space), rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            GameObject go, onto;
            string text;
            switch (verb)
            {
                case "click":
                    if ((go = Lookup(rest)) == null) return;
                    if (!go.activeInHierarchy) Runtime.Print("[player] not active: " + rest);
                    else if (touchable != null && !touchable(go)) Runtime.Print("[player] not in the event mask: " + rest);
                    else go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
                    return;
                case "type":
                    if (!Split(rest, out go, out text, false)) { Runtime.Print("[player] no object " + rest); return; }
                    foreach (Component c in go.components.ToArray()) if (c.StandInType(text)) return;
                    Runtime.Print("[player] nothing to type into at " + rest);
                    return;
                case "key":
                    KeyCode key;
                    if (Enum.TryParse(rest, true, out key)) Input.Press(key); else Runtime.Print("[player] no key " + rest);
                    return;
                case "wait":
                    double seconds;
                    if (double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) waitUntil = Time.unscaledNow + seconds;
                    else Runtime.Print("[player] bad wait: " + rest);
                    return;
                case "show":
                    if (rest.Length == 0) { foreach (GameObject root in Runtime.Roots()) if (root.activeSelf && root.hideFlags == HideFlags.None) Show(root, 0); }
                    else if ((go = Lookup(rest)) != null) Show(go, 0);
                    return;
                case "drag":
                    if (!Split(rest, out go, out text, true)) { Runtime.Print("[player] no objects " + rest); return; }
                    onto = Find(text);
                    foreach (Component c in go.components.ToArray()) if (c.StandInDrag(onto)) return;
                    Runtime.Print("[player] nothing to drag at " + rest);
                    return;
                case "quit":
                    Application.Quit();
                    return;
                default:
                    Runtime.Print("[player] unknown command: " + line);
                    return;
            }
        }

        // A scene path: the name of a root object, then child names separated by '/' (name#N: the N-th of that name). Nothing grows here.
        internal static GameObject Find(string path)
        {
            path = path.Trim().Trim('"').Trim('/');
            if (path.Length == 0) return null;
            string[] parts = path.Split(new[] { '/' }, 2);
            GameObject inactive = null;
            foreach (GameObject root in Runtime.Roots())
            {
                if (root.name != parts[0]) continue;
                Transform t = parts.Length > 1 ? root.transform.Lookup(parts[1], false, true) : root.transform;
                if (t == null) continue;
                if (t.gameObject.activeInHierarchy) return t.gameObject;
                if (inactive == null) inactive = t.gameObject;
            }
            return inactive;
        }
        static GameObject Lookup(string path)
        {
            GameObject go = Find(path);
            if (go == null) Runtime.Print("[player] no object " + path);
            return go;
        }
        // Splits "PATH REST" where PATH may hold spaces: the longest leading path that names an object
        // (for a drag, REST must name one too).
        static bool Split(string s, out GameObject go, out string rest, bool restIsPath)
        {
            for (int i = s.Length; i > 0; i = s.LastIndexOf(' ', i - 1))
            {
                rest = i >= s.Length ? "" : s.Substring(i + 1);
                go = Find(s.Substring(0, i));
                if (go != null && (!restIsPath || rest.Length == 0 || Find(rest) != null)) return true;
                if (i == 0) break;
            }
            go = null; rest = null;
            return false;
        }

        static void Show(GameObject go, int depth)
        {
            var line = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
            foreach (Component c in go.components.ToArray())
            {
                string value = null;
                try { value = c.StandInShow(); } catch (Exception e) { Runtime.Report(e); }
                if (value != null) line.Append(" [").Append(c.GetType().Name).Append(": ").Append(value).Append(']');
            }
            Runtime.Print(line.ToString());
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf && child.gameObject.hideFlags == HideFlags.None) Show(child.gameObject, depth + 1);
        }
    }
}
