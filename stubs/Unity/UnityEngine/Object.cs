// Stand-in for the Unity engine (UnityEngine): Object - names, ids, Unity's null semantics, Destroy, Instantiate, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1 }

    public class Object
    {
        static int lastId;
        int id = Interlocked.Increment(ref lastId);
        string m_name = "";
        internal bool destroyed;
        public HideFlags hideFlags;

        public virtual string name { get { return m_name; } set { m_name = value; } }
        public int GetInstanceID() { return id; }
        public override int GetHashCode() { return id; }
        public override bool Equals(object other) { return (other == null || other is Object) && Same(this, other as Object); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool Same(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null), bn = ReferenceEquals(b, null);
            if (an && bn) return true;
            if (bn) return a.destroyed;
            if (an) return b.destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator ==(Object a, Object b) { return Same(a, b); }
        public static bool operator !=(Object a, Object b) { return !Same(a, b); }
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if (obj) Runtime.QueueDestroy(obj, Time.time + t); }
        public static void DestroyImmediate(Object obj) { if (obj) Runtime.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            // Marks the root of whatever hierarchy holds the target, where Unity applies
            // DontDestroyOnLoad only to root objects and warns for others.
            if (go) go.transform.root.gameObject.dontDestroy = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject root in Runtime.Roots())
            {
                Object found = FindIn(root, type);
                if (found != null) return found;
            }
            return null;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        static Object FindIn(GameObject go, Type type)
        {
            if (!go.activeSelf) return null;
            if (type.IsInstanceOfType(go)) return go;
            foreach (Component c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            foreach (Transform child in go.transform.children)
            {
                Object found = FindIn(child.gameObject, type);
                if (found != null) return found;
            }
            return null;
        }

        public static Object Instantiate(Object original) { return Clone(original, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Clone(original, null);
            GameObject go = copy as GameObject ?? (copy is Component ? ((Component)copy).gameObject : null);
            if (go) { go.transform.position = position; go.transform.rotation = rotation; }
            return copy;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }

        /// <summary>
        /// A shallow memberwise copy with a fresh id, so reference-type fields of a non-GameObject
        /// asset stay shared with the original, unlike Unity's copy of serialized data.
        /// </summary>
        internal virtual Object CloneAsset() { Object o = (Object)MemberwiseClone(); o.ResetId(); return o; }
        void ResetId() { id = Interlocked.Increment(ref lastId); }

        static Object Clone(Object original, Transform parent)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (go == null) { Object o = original.CloneAsset(); o.name = original.name + "(Clone)"; return o; }
            var map = new Dictionary<Object, Object>();
            Runtime.hold++;
            GameObject copy;
            try
            {
                copy = CopyTree(go, map);
                copy.name = go.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, false);
                else { copy.transform.localPosition = go.transform.position; copy.transform.localRotation = go.transform.rotation; }
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            }
            finally { Runtime.hold--; }
            Runtime.RefreshTree(copy);
            return original is Component ? map[original] : copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name);
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.activeSelfField = src.activeSelf;
            dst.tag = src.tag; dst.layer = src.layer; dst.isPlaceholder = src.isPlaceholder; dst.hideFlags = src.hideFlags;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
                if (!(c is Transform) && !c.destroyed) map[c] = dst.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in src.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(dst.transform, false);
            return dst;
        }

        static readonly Dictionary<Type, FieldInfo[]> copyFields = new Dictionary<Type, FieldInfo[]>();
        // Unity copies the serialized state; here every instance field of the game's (and widget's) types except
        // delegates and [NonSerialized] ones, with references into the copied tree remapped to the copies.
        static FieldInfo[] FieldsToCopy(Type type)
        {
            lock (copyFields)
            {
                FieldInfo[] result;
                if (copyFields.TryGetValue(type, out result)) return result;
                var list = new List<FieldInfo>();
                for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType)) list.Add(f);
                return copyFields[type] = list.ToArray();
            }
        }
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in FieldsToCopy(src.GetType())) f.SetValue(dst, Remap(f.GetValue(src), map));
            if (src is Behaviour) ((Behaviour)dst).enabled = ((Behaviour)src).enabled;
        }
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out mapped) ? mapped : o;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                if (array.Rank == 1) for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) copy.Add(Remap(item, map));
                return copy;
            }
            // Any other reference, such as an instance of a nested serializable class, comes back
            // as is, so source and copy share it, while Unity's serialization gives the copy its
            // own instance.
            return value;
        }
    }
}
