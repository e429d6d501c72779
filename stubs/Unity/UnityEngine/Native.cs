// Stand-in for the Unity engine (UnityEngine): AndroidJavaClass/AndroidJavaObject (hold nothing) and native plug-ins with UnitySendMessage.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }
        /// <summary>
        /// Always IntPtr.Zero here, where Unity returns the underlying Java object reference.
        /// </summary>
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        /// <summary>
        /// No Java field is read: an AndroidJavaObject type gets a new empty wrapper and any other
        /// type its default value, where Unity reads the static field through JNI.
        /// </summary>
        public T GetStatic<T>(string fieldName) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored, so no lookup happens and an unknown class raises nothing,
        /// unlike Unity.
        /// </summary>
        public AndroidJavaClass(string className) { }
    }

    // DllImport("X") in any loaded assembly resolves to PluginFolder/libX.so; a library exporting
    // UnityStandInSetSendMessage is handed UnitySendMessage, whose calls run on the main thread next frame.
    internal static class Native
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void SendMessageFn(IntPtr objectName, IntPtr methodName, IntPtr message);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void SetSendMessageFn(IntPtr sendMessage);

        static readonly SendMessageFn sendMessage = OnSendMessage;
        static readonly ConcurrentQueue<string[]> queued = new ConcurrentQueue<string[]>();
        static readonly Dictionary<string, IntPtr> libraries = new Dictionary<string, IntPtr>();
        static bool installed;

        internal static void Install()
        {
            if (installed) return;
            installed = true;
            AppDomain.CurrentDomain.AssemblyLoad += (sender, e) => Hook(e.LoadedAssembly);
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) Hook(a);
        }
        static void Hook(Assembly a)
        {
            if (a.IsDynamic || a.Location.StartsWith(RuntimeEnvironment.GetRuntimeDirectory())) return;
            try { NativeLibrary.SetDllImportResolver(a, Resolve); }
            catch (InvalidOperationException) { }
        }
        static IntPtr Resolve(string name, Assembly assembly, DllImportSearchPath? searchPath)
        {
            string folder = StandInPlayer.PluginFolder;
            if (string.IsNullOrEmpty(folder)) return IntPtr.Zero;
            lock (libraries)
            {
                IntPtr handle;
                if (libraries.TryGetValue(name, out handle)) return handle;
                foreach (string file in new[] { "lib" + name + ".so", name + ".so", name })
                {
                    string path = Path.Combine(folder, file);
                    if (!File.Exists(path) || !NativeLibrary.TryLoad(path, out handle)) continue;
                    libraries[name] = handle;
                    IntPtr setter;
                    if (NativeLibrary.TryGetExport(handle, "UnityStandInSetSendMessage", out setter))
                        Marshal.GetDelegateForFunctionPointer<SetSendMessageFn>(setter)(Marshal.GetFunctionPointerForDelegate(sendMessage));
                    return handle;
                }
            }
            return IntPtr.Zero;
        }
        static void OnSendMessage(IntPtr objectName, IntPtr methodName, IntPtr message)
        {
            queued.Enqueue(new[] { Marshal.PtrToStringUTF8(objectName), Marshal.PtrToStringUTF8(methodName), Marshal.PtrToStringUTF8(message) ?? "" });
        }
        internal static void RunQueued()
        {
            string[] call;
            while (queued.TryDequeue(out call))
            {
                GameObject go = GameObject.Find(call[0]);
                if (go == null) Debug.LogError("SendMessage: object " + call[0] + " not found!");
                else go.SendMessage(call[1], call[2]);
            }
        }
        internal static void Clear() { string[] call; while (queued.TryDequeue(out call)) { } }
    }
}
