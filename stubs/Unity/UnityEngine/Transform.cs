// Stand-in for the Unity engine (UnityEngine): Transform - the object hierarchy and local/world placement.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_parent;
        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
            set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
            set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 r = localPosition + localRotation * Vector3.Scale(localScale, p);
            return m_parent == null ? r : m_parent.TransformPoint(r);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_parent != null) p = m_parent.InverseTransformPoint(p);
            Vector3 q = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public void Translate(Vector3 translation) { position += TransformDirection(translation); }

        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, m_parent)) return;
            for (Transform t = p; t != null; t = t.m_parent)
                if (t == this) { Debug.LogError("Cannot make a transform its own ancestor: " + name); return; }
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            if (m_parent != null) m_parent.children.Remove(this); else Runtime.RemoveRoot(go);
            m_parent = p;
            if (p != null) p.children.Add(this); else Runtime.AddRoot(go);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                if (p != null) { Vector3 s = p.lossyScale; localScale = new Vector3(Div(ws.x, s.x), Div(ws.y, s.y), Div(ws.z, s.z)); }
            }
            Runtime.RefreshTree(go);
        }
        public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Transform FindChild(string name) { return Lookup(name, true, false); }

        // Follows a '/' path of child names; a placeholder grows what is missing when grow is set.
        internal Transform Lookup(string path, bool grow, bool preferActive)
        {
            Transform t = this;
            foreach (string seg in path.Split('/'))
            {
                if (seg.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.name == seg && (next == null || preferActive && !next.gameObject.activeSelf && c.gameObject.activeSelf)) next = c;
                // Without growth, "name#N" names the N-th (from 0) of several children called name.
                int at = seg.LastIndexOf('#'), n;
                // The "name#N" form exists only in this stub; Unity's Find matches each path
                // segment literally against child names.
                if (next == null && !grow && at > 0 && int.TryParse(seg.Substring(at + 1), out n))
                    foreach (Transform c in t.children)
                        if (c.name == seg.Substring(0, at) && n-- == 0) { next = c; break; }
                if (next == null)
                {
                    // Under a placeholder a missing child is created and returned, where Unity's
                    // Find gives null; elsewhere this stub also gives null.
                    if (!grow || !t.gameObject.isPlaceholder) return null;
                    next = Runtime.NewPlaceholder(seg, t).transform;
                }
                t = next;
            }
            return t;
        }
    }
}
