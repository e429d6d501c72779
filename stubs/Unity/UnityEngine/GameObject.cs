// Stand-in for the Unity engine (UnityEngine): GameObject - components, active state, tags, layers, messages, placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each object keeps its components in a list, with its Transform attached first; lookups walk
    /// that list and then the Transform's children, and on a placeholder a missing component can be
    /// grown on request.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true, isPlaceholder, isAsset, dontDestroy;
        readonly Transform m_transform;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            m_transform = (Transform)Attach(new Transform());
            Runtime.AddRoot(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is stored as the tag here, whereas Unity throws when the tag is not defined
        /// in its tag list.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value; } }
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get { return activeSelfField && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }
        // Whether the object lives in the scene (not inside an asset that was loaded, such as a prefab).
        internal bool InScene { get { return !m_transform.root.gameObject.isAsset; } }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            activeSelfField = value;
            Runtime.RefreshTree(this);
        }

        internal Component Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour) Runtime.behaviours.Add((MonoBehaviour)c);
            return c;
        }
        public Component AddComponent(Type type)
        {
            // Only the first type named by each RequireComponent is added here; Unity adds every
            // type the attribute names.
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 != null && FindComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            Component c = Attach((Component)Activator.CreateInstance(type, true));
            Runtime.Refresh(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        // A grown renderer carries a blank material, as the art's renderers carry theirs.
        internal Component Grow(Type type)
        {
            Component c = isPlaceholder && Runtime.CanGrow(type) ? AddComponent(type) : null;
            if (c is Renderer) ((Renderer)c).sharedMaterial = new Material(Shader.Find("Standard"));
            return c;
        }

        /// <summary>
        /// On a placeholder whose type Runtime.CanGrow accepts, a missing component is added and
        /// returned here, where Unity gives null and adds nothing.
        /// </summary>
        public Component GetComponent(Type type) { return FindComponent(type) ?? Grow(type); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            return FindInChildren(this, type, includeInactive) ?? Grow(type);
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        static Component FindInChildren(GameObject go, Type type, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return null;
            Component c = go.FindComponent(type);
            if (c != null) return c;
            foreach (Transform child in go.m_transform.children)
                if ((c = FindInChildren(child.gameObject, type, includeInactive)) != null) return c;
            return null;
        }
        public T[] GetComponentsInChildren<T>() { return Collect<T>(true, false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(true, includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            CollectInto(this, type, includeInactive, true, list);
            return list.ToArray();
        }
        T[] Collect<T>(bool children, bool includeInactive)
        {
            var list = new List<Component>();
            CollectInto(this, typeof(T), includeInactive || !children, children, list);
            return list.ConvertAll(c => (T)(object)c).ToArray();
        }
        static void CollectInto(GameObject go, Type type, bool includeInactive, bool children, List<Component> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components) if (type.IsInstanceOfType(c)) list.Add(c);
            if (children) foreach (Transform child in go.m_transform.children) CollectInto(child.gameObject, type, includeInactive, true, list);
        }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Runtime.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject root in Runtime.Roots())
            {
                if (!root.activeSelf) continue;
                if (parts.Length > 1)
                {
                    if (root.name != parts[0]) continue;
                    Transform t = root.m_transform.Lookup(parts[1], false, true);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                else
                {
                    GameObject found = FindActive(root, name);
                    if (found != null) return found;
                }
            }
            return null;
        }
        static GameObject FindActive(GameObject go, string name)
        {
            if (!go.activeSelf) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.m_transform.children)
            {
                GameObject found = FindActive(child.gameObject, name);
                if (found != null) return found;
            }
            return null;
        }
    }
}
