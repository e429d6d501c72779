// Stand-in for the Unity engine (UnityEngine): Component and Behaviour, plus the hooks the player uses on widgets.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }


        // What the player's `show` prints for this component (null: nothing).
        internal virtual string StandInShow() { return null; }
        // The player's `type PATH TEXT`: true when this component took the text.
        internal virtual bool StandInType(string text) { return false; }
        // The player's `drag PATH ONTO`: true when this component handled the drag.
        internal virtual bool StandInDrag(GameObject onto) { return false; }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;
        internal bool running;
        public bool enabled
        {
            get { return m_enabled; }
            set { if (m_enabled == value) return; m_enabled = value; Runtime.Refresh(this); }
        }
    }
}
