// Stand-in for NGUI: layout and scrolling (UIGrid, UITable, UIScrollView, UIDragScrollView, UIWrapContent,
// UICenterOnChild, UIDragDropItem, UIDragDropRoot). Children are placed by their local positions; a scroll view's
// position is its panel's local position and clip offset.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public bool repositionNow;

    void Start() { Reposition(); }
    void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

    // Lays the active children out in sibling order, in one row rightwards.
    public void Reposition()
    {
        int i = 0;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            t.localPosition = new Vector3(cellWidth * i++, 0f, t.localPosition.z);
        }
    }
}

public class UITable : MonoBehaviour
{
    public bool repositionNow;

    void Start() { Reposition(); }
    void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

    // One row of the active children rightwards, each cell as wide as the child's widget.
    public void Reposition()
    {
        float x = 0f;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            UIWidget w = (UIWidget)t.gameObject.FindComponent(typeof(UIWidget));
            t.localPosition = new Vector3(x, 0f, t.localPosition.z);
            x += w != null ? w.width : 0;
        }
    }
}

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical }
    public enum DragEffect { MomentumAndSpring }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    [NonSerialized] bool mCaptured;
    [NonSerialized] Vector3 mStartPosition;
    [NonSerialized] Vector2 mStartOffset;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    void Awake() { Capture(); }
    void Capture()
    {
        if (mCaptured) return;
        mCaptured = true;
        mStartPosition = transform.localPosition;
        UIPanel p = panel;
        if (p != null) mStartOffset = p.clipOffset;
    }

    // Whether the widgets under the view are taller than the panel's view.
    public bool shouldMoveVertically { get { return ContentSize().y - panel.height > 0.5f; } }
    Vector2 ContentSize()
    {
        bool any = false;
        float xMin = 0, xMax = 0, yMin = 0, yMax = 0;
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
        {
            if (w.gameObject == gameObject) continue;
            Vector3 p = transform.InverseTransformPoint(w.transform.position);
            float left = p.x - w.width * 0.5f, top = p.y + w.height * 0.5f;
            if (!any || left < xMin) xMin = left;
            if (!any || left + w.width > xMax) xMax = left + w.width;
            if (!any || top > yMax) yMax = top;
            if (!any || top - w.height < yMin) yMin = top - w.height;
            any = true;
        }
        return new Vector2(xMax - xMin, yMax - yMin);
    }

    // Back to where the view started (the content's first row in view); stops a running spring.
    public void ResetPosition()
    {
        Capture();
        SpringPanel spring = (SpringPanel)gameObject.FindComponent(typeof(SpringPanel));
        if (spring != null) spring.enabled = false;
        UIPanel p = panel;
        if (p == null || transform.localPosition == mStartPosition && p.clipOffset == mStartOffset) return;
        // In NGUI, ResetPosition works out the position from the content's bounds and
        // contentPivot. Here it puts back the local position and clip offset saved by the first
        // Capture call, and contentPivot plays no part.
        transform.localPosition = mStartPosition;
        p.clipOffset = mStartOffset;
        if (p.onClipMove != null) p.onClipMove(p);
    }
}

public class UIDragScrollView : MonoBehaviour
{
    /// <summary>
    /// This stub has no message handlers. NGUI's UIDragScrollView passes press, drag and scroll
    /// messages on to scrollView, so in this stub a drag on an object that has only this component
    /// does not move the view.
    /// </summary>
    public UIScrollView scrollView;
}

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public int minIndex;
    public int maxIndex;
    public OnInitializeItem onInitializeItem;

    protected Transform mTrans;
    protected UIPanel mPanel;
    protected UIScrollView mScroll;
    protected bool mHorizontal;
    protected List<Transform> mChildren = new List<Transform>();

    protected virtual void Start()
    {
        SortBasedOnScrollMovement();
        WrapContent();
        if (mPanel != null) { mPanel.onClipMove -= OnMove; mPanel.onClipMove += OnMove; }
    }

    // A disabled wrap leaves its children where they are.
    protected virtual void OnMove(UIPanel panel) { if (enabled) WrapContent(); }

    public virtual void SortBasedOnScrollMovement()
    {
        if (!CacheScrollView()) return;
        CollectChildren();
        if (mHorizontal) mChildren.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        ResetChildPositions();
    }

    public virtual void SortAlphabetically()
    {
        if (!CacheScrollView()) return;
        CollectChildren();
        // Names are compared ordinally. NGUI's UIGrid.SortByName uses string.Compare, which is
        // culture-sensitive, so names that differ in case or in non-ASCII letters may come out in
        // a different order.
        mChildren.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        ResetChildPositions();
    }

    void CollectChildren()
    {
        mChildren.Clear();
        foreach (Transform t in mTrans) mChildren.Add(t);
    }

    // The scroll view above the content (on a placeholder the direct parent grows one, as the game's subclasses expect).
    protected bool CacheScrollView()
    {
        mTrans = transform;
        mScroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (mScroll == null && mTrans.parent != null) mScroll = mTrans.parent.GetComponent<UIScrollView>();
        if (mScroll == null) return false;
        mPanel = mScroll.panel;
        mHorizontal = mScroll.movement == UIScrollView.Movement.Horizontal;
        return true;
    }

    protected virtual void ResetChildPositions()
    {
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Transform t = mChildren[i];
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            UpdateItem(t, i);
        }
    }

    // Moves the children that left the view to the other end of the row (within minIndex..maxIndex unless they are
    // equal) and initializes them for their new real index.
    public virtual void WrapContent()
    {
        if (mPanel == null || mChildren.Count == 0 || itemSize == 0) return;
        Vector3 self = mPanel.transform.InverseTransformPoint(mTrans.position);
        Vector2 view = mPanel.ViewCenter;
        float center = mHorizontal ? view.x - self.x : view.y - self.y;
        float extents = itemSize * mChildren.Count * 0.5f, span = extents * 2f;
        bool allWithinRange = true;
        for (int i = 0; i < mChildren.Count; ++i)
        {
            Transform t = mChildren[i];
            Vector3 pos = t.localPosition;
            float along = mHorizontal ? pos.x : pos.y, distance = along - center, moved = along;
            if (distance < -extents) moved += span;
            else if (distance > extents) moved -= span;
            if (moved == along) continue;
            int realIndex = Mathf.RoundToInt(moved / itemSize);
            if (minIndex == maxIndex || minIndex <= realIndex && realIndex <= maxIndex)
            {
                t.localPosition = mHorizontal ? new Vector3(moved, pos.y, pos.z) : new Vector3(pos.x, moved, pos.z);
                UpdateItem(t, i);
            }
            else allWithinRange = false;
        }
        mScroll.restrictWithinPanel = !allWithinRange;
    }

    protected virtual void UpdateItem(Transform item, int index)
    {
        if (onInitializeItem == null || itemSize == 0) return;
        int realIndex = Mathf.RoundToInt((mHorizontal ? item.localPosition.x : item.localPosition.y) / itemSize);
        onInitializeItem(item.gameObject, index, realIndex);
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public OnCenterCallback onCenter;
    [NonSerialized] bool mStarted;

    void Start() { mStarted = true; Recenter(); }
    void OnEnable() { if (mStarted) Recenter(); }

    // Springs the panel to the active child nearest to the view's centre and reports it.
    public void Recenter()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null) return;
        Transform best = null;
        float bestDistance = float.MaxValue;
        foreach (Transform t in transform)
        {
            if (!t.gameObject.activeSelf) continue;
            float d = Vector2.Distance(panel.transform.InverseTransformPoint(t.position), panel.ViewCenter);
            if (d < bestDistance) { bestDistance = d; best = t; }
        }
        if (best != null) CenterOn(best);
    }

    public void CenterOn(Transform target)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null || target == null) return;
        Vector3 offset = Along(panel, panel.transform.InverseTransformPoint(target.position) - (Vector3)panel.ViewCenter);
        SpringPanel.Begin(panel.gameObject, panel.transform.localPosition - offset, 8f);
        if (onCenter != null) onCenter(target.gameObject);
    }

    // The player's drag of one row onto another (NGUI's drag through the row's UIDragScrollView, which the placeholder
    // art lacks): the view moves by the distance between them along its movement, and when the drag ends it recentres.
    internal static bool Drag(Transform row, GameObject onto)
    {
        UICenterOnChild center = row.parent == null ? null : (UICenterOnChild)row.parent.gameObject.FindComponent(typeof(UICenterOnChild));
        UIPanel panel = center == null ? null : NGUITools.FindInParents<UIPanel>(center.gameObject);
        if (panel == null || !center.enabled || onto.transform.parent != row.parent) return false;
        SpringPanel spring = (SpringPanel)panel.gameObject.FindComponent(typeof(SpringPanel));
        if (spring != null) spring.enabled = false;
        Vector3 delta = Along(panel, panel.transform.InverseTransformPoint(onto.transform.position) - panel.transform.InverseTransformPoint(row.position));
        panel.transform.localPosition += delta;
        panel.clipOffset -= (Vector2)delta;
        if (panel.onClipMove != null) panel.onClipMove(panel);
        center.Recenter();
        return true;
    }

    // Only the scroll view's axis of movement counts.
    static Vector3 Along(UIPanel panel, Vector3 offset)
    {
        UIScrollView view = (UIScrollView)panel.gameObject.FindComponent(typeof(UIScrollView));
        if (view != null && view.movement == UIScrollView.Movement.Horizontal) offset.y = 0f;
        if (view != null && view.movement == UIScrollView.Movement.Vertical) offset.x = 0f;
        offset.z = 0f;
        return offset;
    }
}

public class UIDragDropRoot : MonoBehaviour
{
    public static Transform root;
    void OnEnable() { root = transform; }
    void OnDisable() { if (root == transform) root = null; }
}

public class UIDragDropItem : MonoBehaviour
{
    public static List<UIDragDropItem> draggedItems = new List<UIDragDropItem>();

    protected Transform mTrans;
    protected Transform mParent;
    protected Collider mCollider;
    protected Collider2D mCollider2D;
    protected UIButton mButton;
    protected UIRoot mRoot;
    protected UIGrid mGrid;
    protected UITable mTable;
    protected UIDragScrollView mDragScrollView;
    [NonSerialized] protected bool mDragging;

    protected virtual void Awake()
    {
        mTrans = transform;
        mCollider = (Collider)gameObject.FindComponent(typeof(Collider));
        mCollider2D = (Collider2D)gameObject.FindComponent(typeof(Collider2D));
        mButton = (UIButton)gameObject.FindComponent(typeof(UIButton));
        mDragScrollView = (UIDragScrollView)gameObject.FindComponent(typeof(UIDragScrollView));
    }

    protected virtual void OnEnable() { }

    protected virtual void OnDragStart()
    {
        if (!enabled || mDragging) return;
        mDragging = true;
        OnDragDropStart();
    }
    protected virtual void OnDrag(Vector2 delta)
    {
        if (mDragging && enabled && mTrans != null) mTrans.localPosition += (Vector3)delta;
    }
    protected virtual void OnDragEnd()
    {
        if (!enabled || !mDragging) return;
        mDragging = false;
        OnDragDropRelease(UICamera.hoveredObject);
    }

    // Lifts the item out of its grid/table under the drag-and-drop root, with its collider off while it moves.
    protected virtual void OnDragDropStart()
    {
        if (!draggedItems.Contains(this)) draggedItems.Add(this);
        if (mDragScrollView != null) mDragScrollView.enabled = false;
        if (mButton != null) mButton.isEnabled = false;
        else if (mCollider != null) mCollider.enabled = false;
        else if (mCollider2D != null) mCollider2D.enabled = false;
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
        if (UIDragDropRoot.root != null) mTrans.parent = UIDragDropRoot.root;
        NGUITools.MarkParentAsChanged(gameObject);
        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
    }

    // Puts the item back under its old parent, collider on again, and lets its grid/table lay it out.
    protected virtual void OnDragDropRelease(GameObject surface)
    {
        if (mButton != null) mButton.isEnabled = true;
        else if (mCollider != null) mCollider.enabled = true;
        else if (mCollider2D != null) mCollider2D.enabled = true;
        if (mDragScrollView != null) mDragScrollView.enabled = true;
        // `surface` is ignored, so the item always goes back under the parent it had when the drag
        // started. NGUI's UIDragDropItem puts it under a UIDragDropContainer found above the
        // surface, or under that container's reparentTarget, when there is one.
        mTrans.parent = mParent;
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
        NGUITools.MarkParentAsChanged(gameObject);
        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
        draggedItems.Remove(this);
    }

    internal override bool StandInDrag(GameObject onto) { return UICamera.Drag(gameObject, onto); }
}
