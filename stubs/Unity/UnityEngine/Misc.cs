// Stand-in for the Unity engine (UnityEngine): attributes, Input, Screen, LayerMask, GUI, UnityException.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Always 0, so no touch is ever seen; Unity counts the current touches.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class PropertyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max) { }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public enum KeyCode { None = 0, Escape = 27, E = 101, Q = 113 }
    public enum TouchPhase { Began = 0, Moved = 1 }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static void Press(KeyCode key) { down.Add(key); }
        internal static void EndFrame() { down.Clear(); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        /// <summary>
        /// Always zero, where Unity gives the pointer's pixel position.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720; Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public struct LayerMask
    {
        int m_Mask;
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int mask) { return new LayerMask { m_Mask = mask }; }
        // The project's own layer names (its settings are not here) take the user layers 8..31 in order of first use.
        public static int NameToLayer(string layerName)
        {
            lock (names)
            {
                int i = names.IndexOf(layerName);
                if (i >= 0 && layerName.Length > 0) return i;
                if (names.Count >= 32 || string.IsNullOrEmpty(layerName)) return -1;
                names.Add(layerName);
                return names.Count - 1;
            }
        }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
            return mask;
        }
    }

    public static class GUI
    {
        /// <summary>
        /// Draws nothing and always returns false; Unity returns true on the frame the button is
        /// clicked.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
    }
}
