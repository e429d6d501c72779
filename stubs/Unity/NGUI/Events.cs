// Stand-in for NGUI: events and input (EventDelegate, UICamera, UIEventListener, UIButton, UIToggle, UIToggledObjects,
// UIInput, UIPopupList, UIProgressBar, UISlider) and NGUITools. The player's click is NGUI's OnClick message, for objects
// on a layer in the event mask; a drag sends OnDragStart, OnDrag and OnDragEnd as UICamera does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }
    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate found = list.Find(d => d != null && d.mCallback == callback);
        if (found != null) return found;
        var ed = new EventDelegate(callback);
        list.Add(ed);
        return ed;
    }

    // Runs each delegate (an exception is reported and the rest still run).
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count;)
        {
            EventDelegate d = list[i];
            if (d != null)
            {
                try { d.Execute(); }
                catch (Exception e) { Runtime.Report(e); }
                if (i >= list.Count) break;
                if (list[i] != d) continue;
            }
            ++i;
        }
    }
}

public class UICamera : MonoBehaviour
{
    static readonly List<UICamera> list = new List<UICamera>();
    public static GameObject hoveredObject;
    internal static GameObject selectedObject;

    public LayerMask eventReceiverMask = -1;

    public static Camera mainCamera
    {
        get
        {
            list.RemoveAll(c => !c);
            return list.Count == 0 ? null : list[0].GetComponent<Camera>();
        }
    }

    void OnEnable() { list.Add(this); StandInPlayer.touchable = Reaches; }
    void OnDisable() { list.Remove(this); }

    // NGUI's raycast of a touch finds only objects on a layer in a UI camera's eventReceiverMask.
    static bool Reaches(GameObject go)
    {
        list.RemoveAll(c => !c);
        return list.Exists(c => (c.eventReceiverMask & (1 << go.layer)) != 0);
    }

    // A disabled collider or button takes no touches.
    internal static bool IsClickable(GameObject go)
    {
        Collider c = (Collider)go.FindComponent(typeof(Collider));
        if (c != null && !c.enabled) return false;
        UIButton b = (UIButton)go.FindComponent(typeof(UIButton));
        return b == null || b.isEnabled;
    }

    // NGUI's drag of `go` released over `onto`: OnDragStart, OnDrag, OnDragEnd with hoveredObject on the surface.
    // Every component of the object gets the messages.
    internal static bool Drag(GameObject go, GameObject onto)
    {
        GameObject hovered = hoveredObject;
        hoveredObject = onto;
        try
        {
            // These messages go only to `go`: NGUI's UICamera sends OnDrag with the touch's real
            // delta on each move, while this sends it once with a zero delta, and it sends no
            // OnDrop to `onto`; `onto` is exposed only as hoveredObject while the three messages
            // run.
            go.SendMessage("OnDragStart", null, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnDrag", Vector2.zero, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnDragEnd", null, SendMessageOptions.DontRequireReceiver);
        }
        finally { hoveredObject = hovered; }
        return true;
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onSelect;
    public VectorDelegate onDrag;
    public VoidDelegate onDragStart;
    public VoidDelegate onDragEnd;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    // A tap selects the object first (NGUI selects on press), then clicks it.
    void OnClick()
    {
        if (!UICamera.IsClickable(gameObject)) return;
        if (UICamera.selectedObject != gameObject)
        {
            UICamera.selectedObject = gameObject;
            if (onSelect != null) onSelect(gameObject, true);
        }
        if (onClick != null) onClick(gameObject);
    }
    void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }

    internal override bool StandInDrag(GameObject onto)
    {
        return (onDragStart != null || onDrag != null || onDragEnd != null) && UICamera.Drag(gameObject, onto);
    }
}

public class UIButton : MonoBehaviour
{
    public static UIButton current;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    // As in NGUI: a button with a collider is enabled through its collider, one without through itself.
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider c = (Collider)gameObject.FindComponent(typeof(Collider));
            if (c != null) return c.enabled;
            Collider2D c2 = (Collider2D)gameObject.FindComponent(typeof(Collider2D));
            return c2 == null || c2.enabled;
        }
        set
        {
            Collider c = (Collider)gameObject.FindComponent(typeof(Collider));
            Collider2D c2 = (Collider2D)gameObject.FindComponent(typeof(Collider2D));
            if (c != null) c.enabled = value;
            else if (c2 != null) c2.enabled = value;
            else enabled = value;
        }
    }

    void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool mIsActive;

    public bool value { get { return mIsActive; } set { Set(value); } }

    public void Set(bool state)
    {
        if (mIsActive == state) return;
        mIsActive = state;
        UIToggle previous = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = previous; }
    }

    void OnClick() { if (enabled && UICamera.IsClickable(gameObject)) value = !value; }
    internal override string StandInShow() { return mIsActive ? "on" : "off"; }
}

public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate = new List<GameObject>();

    void Awake()
    {
        UIToggle toggle = GetComponent<UIToggle>();
        if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
    }

    public void Toggle()
    {
        if (!enabled || UIToggle.current == null) return;
        foreach (GameObject go in activate) if (go != null) go.SetActive(UIToggle.current.value);
    }
}

public class UIInput : MonoBehaviour
{
    public enum Validation { None }
    public delegate char OnValidate(string text, int charIndex, char addedChar);

    public static UIInput current;
    public UILabel label;
    public Validation validation = Validation.None;
    public int characterLimit;
    public Color activeTextColor = Color.white;
    public OnValidate onValidate;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    protected string mValue = "";
    protected static int mSelectionStart;
    protected static int mSelectionEnd;

    public string value
    {
        get { return mValue ?? ""; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            mSelectionStart = mSelectionEnd = value.Length;
            UpdateLabel();
            ExecuteOnChange();
        }
    }

    public void UpdateLabel() { if (label != null) label.text = value; }

    protected string GetLeftText()
    {
        int i = Mathf.Clamp(Mathf.Min(mSelectionStart, mSelectionEnd), 0, value.Length);
        return value.Substring(0, i);
    }
    protected string GetRightText()
    {
        int i = Mathf.Clamp(Mathf.Max(mSelectionStart, mSelectionEnd), 0, value.Length);
        return value.Substring(i);
    }

    // Typed text replaces the selection, each character validated and within characterLimit.
    protected virtual void Insert(string text)
    {
        string left = GetLeftText(), right = GetRightText();
        var sb = new StringBuilder(left);
        foreach (char typed in text)
        {
            char ch = typed;
            if (ch == '\b') { DoBackspace(); continue; }
            if (characterLimit > 0 && sb.Length + right.Length >= characterLimit) break;
            if (onValidate != null) ch = onValidate(sb.ToString(), sb.Length, ch);
            if (ch != 0) sb.Append(ch);
        }
        mSelectionStart = mSelectionEnd = sb.Length;
        mValue = sb.Append(right).ToString();
        UpdateLabel();
        ExecuteOnChange();
    }

    protected void DoBackspace()
    {
        string v = value;
        if (v.Length == 0) return;
        int start = Mathf.Clamp(Mathf.Min(mSelectionStart, mSelectionEnd), 0, v.Length);
        int end = Mathf.Clamp(Mathf.Max(mSelectionStart, mSelectionEnd), 0, v.Length);
        if (start == end) { if (start == 0) return; start--; }
        mValue = v.Remove(start, end - start);
        mSelectionStart = mSelectionEnd = start;
        UpdateLabel();
    }

    protected void ExecuteOnChange()
    {
        if (current != null) return;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = null; }
    }

    protected char Validate(string text, int pos, char ch) { return ch; }

    internal override string StandInShow() { return value; }

    // The player's `type`: the text is typed over the whole value.
    internal override bool StandInType(string text)
    {
        mValue = "";
        mSelectionStart = mSelectionEnd = 0;
        Insert(text ?? "");
        return true;
    }
}

public class UIPopupList : MonoBehaviour
{
    /// <summary>
    /// Here value is a plain field, so setting it runs no callbacks; in NGUI, UIPopupList.value is
    /// a property whose setter runs the list's change callbacks.
    /// </summary>
    public string value;
    internal override string StandInShow() { return value ?? ""; }
    // The player's `type` picks an entry.
    internal override bool StandInType(string text) { value = text; return true; }
}

public class UIProgressBar : MonoBehaviour
{
    float mValue = 1f;

    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }

    internal override string StandInShow() { return mValue.ToString("0.###", CultureInfo.InvariantCulture); }
}

public class UISlider : UIProgressBar { }

public static class NGUITools
{
    // Looks up the parents without growing components on placeholders.
    public static T FindInParents<T>(GameObject go) where T : Component { return go == null ? null : FindInParents<T>(go.transform); }
    public static T FindInParents<T>(Transform t) where T : Component
    {
        for (; t != null; t = t.parent)
        {
            Component c = t.gameObject.FindComponent(typeof(T));
            if (c != null) return (T)c;
        }
        return null;
    }

    public static GameObject GetRoot(GameObject go)
    {
        Transform t = go.transform;
        while (t.parent != null) t = t.parent;
        return t.gameObject;
    }

    // NGUI re-finds the panels of the moved widgets; nothing is drawn here, so there is nothing to refresh.
    public static void MarkParentAsChanged(GameObject go) { }

    public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }
}
