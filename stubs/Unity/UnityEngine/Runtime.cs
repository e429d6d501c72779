// Stand-in for the Unity engine (UnityEngine): the engine core - scene roots, life cycle, messages, coroutines, invokes, destroys, output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    internal static class Runtime
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        // While above zero (a scene being built, a copy being made) Awake/OnEnable wait until the whole tree is there.
        internal static int hold;

        internal static TextWriter output = Console.Out;
        static readonly object outputLock = new object();
        internal static void Print(string line) { lock (outputLock) { output.WriteLine(line); output.Flush(); } }

        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Print("[exception] " + e.GetType().Name + ": " + e.Message);
            foreach (StackFrame f in new StackTrace(e, true).GetFrames() ?? new StackFrame[0])
            {
                MethodBase m = f.GetMethod();
                Type t = m == null ? null : m.DeclaringType;
                // Only the first frame outside this assembly and System assemblies is printed,
                // with just the file name and line; Unity logs the exception's whole stack trace.
                if (t == null || t.Assembly == typeof(Runtime).Assembly || t.Assembly.GetName().Name.StartsWith("System")) continue;
                string file = f.GetFileName();
                Print("  at " + t.FullName + "." + m.Name + (file == null ? "" : " (" + Path.GetFileName(file) + ":" + f.GetFileLineNumber() + ")"));
                break;
            }
        }

        internal static void AddRoot(GameObject go) { if (!go.isAsset && !go.destroyed && !roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
        internal static GameObject[] Roots() { return roots.ToArray(); }

        internal static bool CanGrow(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t != typeof(Transform)
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
        }
        // Placeholder art is on the project's UI layer (its prefabs are not here; its code names the layer "NGUI"), a grown
        // child on its parent's.
        internal static GameObject NewPlaceholder(string name, Transform parent, bool asset = false)
        {
            var go = new GameObject(name, asset) { isPlaceholder = true, layer = parent != null ? parent.gameObject.layer : LayerMask.NameToLayer("NGUI") };
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        // ---- methods found by name (private ones too), cached per type ----
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        static MethodInfo[] Methods(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!methodCache.TryGetValue(type, out byName)) methodCache[type] = byName = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] found;
            if (byName.TryGetValue(name, out found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.ContainsGenericParameters && m.GetParameters().Length <= 1) list.Add(m);
            return byName[name] = list.ToArray();
        }
        static MethodInfo FindMessage(Type type, string name, object value)
        {
            MethodInfo none = null, one = null;
            foreach (MethodInfo m in Methods(type, name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) { if (none == null) none = m; }
                else if (one == null && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) one = m;
            }
            return value == null ? none ?? one : one ?? none;
        }
        static object Invoke(object target, MethodInfo m, object value)
        {
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (Exception e) { Report(e); return null; }
        }
        internal static object Call(Component c, string name)
        {
            MethodInfo m = FindMessage(c.GetType(), name, null);
            return m == null || m.GetParameters().Length > 0 ? null : Invoke(c, m, null);
        }
        internal static object CallMessage(MonoBehaviour mb, string name, object value, bool required)
        {
            MethodInfo m = FindMessage(mb.GetType(), name, value);
            if (m != null) return Invoke(mb, m, value);
            if (required) Debug.LogError("Trying to call method " + mb.GetType().Name + "." + name + " which does not exist.");
            return null;
        }
        internal static bool Send(GameObject go, string name, object value)
        {
            if (!go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = FindMessage(c.GetType(), name, value);
                if (m == null) continue;
                any = true;
                Invoke(c, m, value);
            }
            return any;
        }
        internal static void SendToAll(string name, object value)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.destroyed || !mb.awoken || !mb.gameObject.activeInHierarchy) continue;
                MethodInfo m = FindMessage(mb.GetType(), name, value);
                if (m != null) Invoke(mb, m, value);
            }
        }

        // ---- life cycle ----
        internal static void Refresh(Component c)
        {
            if (hold > 0 || c.destroyed) return;
            GameObject go = c.gameObject;
            bool active = go.activeInHierarchy && go.InScene;
            if (active && !c.awoken) { c.awoken = true; Call(c, "Awake"); }
            Behaviour b = c as Behaviour;
            if (b == null) return;
            bool run = b.enabled && !b.destroyed && b.awoken && go.activeInHierarchy && go.InScene;
            if (run == b.running) return;
            b.running = run;
            Call(b, run ? "OnEnable" : "OnDisable");
            if (!run && !go.activeInHierarchy && b is MonoBehaviour) StopCoroutines((MonoBehaviour)b, co => true);
        }
        internal static void RefreshTree(GameObject go)
        {
            if (hold > 0 || go.destroyed) return;
            foreach (Component c in go.components.ToArray()) Refresh(c);
            foreach (Transform child in go.transform.children.ToArray()) RefreshTree(child.gameObject);
        }
        internal static void RunStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started || !mb.running || mb.destroyed) continue;
                mb.started = true;
                IEnumerator routine = Call(mb, "Start") as IEnumerator;
                if (routine != null) StartCoroutine(mb, routine);
            }
        }
        internal static void RunPhase(string name)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.running && mb.started && !mb.destroyed) Call(mb, name);
        }

        // ---- destroy ----
        internal static void ClearDestroys() { destroys.Clear(); }
        internal static void QueueDestroy(Object o, double at) { destroys.Add(new KeyValuePair<Object, double>(o, at)); }
        internal static void RunDestroys()
        {
            KeyValuePair<Object, double>[] due = destroys.FindAll(d => d.Value <= Time.time).ToArray();
            destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, double> d in due) if (d.Key) DestroyNow(d.Key);
            behaviours.RemoveAll(b => b.destroyed);
        }
        internal static void DestroyNow(Object o)
        {
            GameObject go = o as GameObject;
            Component c = o as Component;
            if (go != null)
            {
                Disable(go);
                Transform p = go.transform.parent;
                if (p != null) p.children.Remove(go.transform); else roots.Remove(go);
                Kill(go);
            }
            else if (c is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (c != null)
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.running) { b.running = false; Call(b, "OnDisable"); }
                if (c.awoken) Call(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }
        static void Disable(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.running) { b.running = false; Call(b, "OnDisable"); }
            }
            foreach (Transform child in go.transform.children.ToArray()) Disable(child.gameObject);
        }
        static void Kill(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c.awoken && !(c is Transform)) Call(c, "OnDestroy");
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            go.destroyed = true;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }
        static void Step(Coroutine co)
        {
            co.stepFrame = Time.frameCount;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (co.done) return;
            if (!more)
            {
                co.done = true;
                Coroutine w = co.waiter;
                if (w != null && !w.done && w.wait == co) Step(w);
                return;
            }
            object y = co.routine.Current;
            co.wait = y;
            if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
            else if (y is IEnumerator) co.wait = StartCoroutine(co.owner, (IEnumerator)y);
            Coroutine child = co.wait as Coroutine;
            if (child != null) { if (child.done) co.wait = null; else child.waiter = co; }
        }
        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in coroutines) if (co.owner == mb && which(co)) co.done = true;
        }
        internal static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!co.owner) { co.done = true; continue; }
                object w = co.wait;
                if (w is WaitForEndOfFrame != endOfFrame || !endOfFrame && co.stepFrame == Time.frameCount) continue;
                bool ready = true;
                if (w is WaitForSeconds) ready = Time.time >= co.resumeAt - 1e-5;
                else if (w is WaitUntil)
                {
                    try { ready = ((WaitUntil)w).predicate(); }
                    catch (Exception e) { Report(e); co.done = true; continue; }
                }
                else if (w is Coroutine) ready = false;
                else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
                else if (w is WWW) ready = ((WWW)w).isDone;
                if (ready) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = mb, method = method, at = Time.time + time, rate = rate });
        }
        internal static void RunInvokes()
        {
            foreach (Invocation inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv)) continue;
                if (!inv.owner) { invokes.Remove(inv); continue; }
                if (Time.time < inv.at - 1e-5) continue;
                if (inv.rate > 0) inv.at += inv.rate; else invokes.Remove(inv);
                CallMessage(inv.owner, inv.method, null, true);
            }
        }
    }
}
