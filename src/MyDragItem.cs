/*
 * Extends NGUI's drag-and-drop item to move a display object between source icons (DragIcon) and
 * slots (PlaceModel). A source icon owns a hidden clone made by init, and dragging the icon shows
 * the clone. Dropping the clone on a slot moves it into that slot and greys the icon. Dropping a
 * slot's object on an icon or on nothing sends it back to the icon stored in historyParent.
 * mTrans, dragObj and historyParent move together with the object, and an item whose mTrans is
 * null ignores drags. Four events let outside code veto placements by returning false, or receive
 * notice of icon-on-icon drops.
 */
using UnityEngine;

public class MyDragItem : UIDragDropItem
{
    /// <summary>
    /// Raised only on an icon-to-icon drop. It returns nothing, so it cannot stop the clone from
    /// being hidden afterwards.
    /// </summary>
    public delegate void DragToDrag(MyDragItem current, MyDragItem target);

    /// <summary>
    /// Returning false cancels a drop from an icon onto a slot and hides the dragged clone.
    /// </summary>
    public delegate bool DragToPlace(MyDragItem drag, MyDragItem place);

    /// <summary>
    /// Returning false keeps a slot's object in that slot instead of sending it back to its source
    /// icon.
    /// </summary>
    public delegate bool PlaceToDrag(MyDragItem place, MyDragItem drag);

    /// <summary>
    /// Returning false cancels a swap between two slots.
    /// </summary>
    public delegate bool PlaceToPlace(MyDragItem current, MyDragItem target);

    public GameObject dragObj;
    public DragItemType gridType;
    private bool isInitObj;
    public UISprite showIcon;
    public MyDragItem historyParent;

    public event DragToPlace dragToPlace;

    public event PlaceToDrag placeToDrage;

    public event DragToDrag dragToDrag;

    public event PlaceToPlace placeToPlace;

    /// <summary>
    /// Left empty without calling the base Awake. The references are set by init or InitPlace
    /// instead, and until one of them runs mTrans stays null and drags are ignored.
    /// </summary>
    protected override void Awake()
    {
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    /// <summary>
    /// Puts an existing object straight into this slot and records the icon it returns to. A null
    /// object leaves the slot empty but still stores the flag.
    /// </summary>
    public void InitPlace(GameObject go, MyDragItem history, bool isInitObj = true)
    {
        this.isInitObj = isInitObj;
        if (go == null)
        {
            return;
        }
        dragObj = go;
        dragObj.transform.parent = transform;
        dragObj.transform.localPosition = Vector3.zero;

        historyParent = history;

        if (!dragObj.activeSelf)
        {
            dragObj.SetActive(true);
        }

        mTrans = dragObj.transform;
        // Colliders come from this item, while mTrans points at the held object so the base drag
        // code moves that object.
        mCollider = gameObject.GetComponent<Collider>();
        mCollider2D = gameObject.GetComponent<Collider2D>();
    }

    public void init(GameObject go, bool isInitObj = false)
    {
        this.isInitObj = isInitObj;
        if (go == null)
        {
            return;
        }

        // With isInitObj false, the given object is copied as a template. With true, it is used as
        // it is, only re-centred and hidden.
        if (!this.isInitObj)
        {
            string name = go.name;
            dragObj = Instantiate(go);
            dragObj.name = name;
            dragObj.transform.parent = transform;
            dragObj.layer = LayerMask.NameToLayer("NGUI");
            // The clone's own colliders are switched off, so it carries no working colliders of
            // its own.
            Collider collider = dragObj.GetComponent<Collider>();
            Collider2D collider2d = dragObj.GetComponent<Collider2D>();
            if (collider != null)
            {
                collider.enabled = false;
            }
            if (collider2d != null)
            {
                collider2d.enabled = false;
            }
            dragObj.transform.localScale = new Vector3(100f, 100f, 100f);
            dragObj.transform.localPosition = Vector3.zero;
            // The clone stays hidden until a drag starts.
            dragObj.SetActive(false);
            this.isInitObj = true;
        }
        else
        {
            dragObj = go;
            dragObj.transform.localPosition = Vector3.zero;
            if (dragObj.activeSelf)
            {
                dragObj.SetActive(false);
            }
        }

        mTrans = dragObj.transform;
        mCollider = gameObject.GetComponent<Collider>();
        mCollider2D = gameObject.GetComponent<Collider2D>();
    }

    protected override void OnDrag(Vector2 delta)
    {
        // An item holding no object cannot be dragged.
        if (mTrans == null)
        {
            return;
        }
        base.OnDrag(delta);
    }

    protected override void OnDragDropStart()
    {
        if (mTrans == null)
        {
            return;
        }

        // Follows the base start-of-drag steps, but first shows the held object and later enlarges
        // it while it is dragged.
        dragObj.SetActive(true);

        if (!draggedItems.Contains(this))
        {
            draggedItems.Add(this);
        }

        if (mDragScrollView != null)
        {
            mDragScrollView.enabled = false;
        }

        if (mButton != null)
        {
            mButton.isEnabled = false;
        }
        else if (mCollider != null)
        {
            mCollider.enabled = false;
        }
        else if (mCollider2D != null)
        {
            mCollider2D.enabled = false;
        }

        // The old parent is stored in mParent before the object is moved under the drag root.
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
        if (UIDragDropRoot.root != null)
        {
            mTrans.parent = UIDragDropRoot.root;
        }
        Vector3 localPosition = mTrans.localPosition;
        localPosition.z = 0f;
        mTrans.localPosition = localPosition;
        // Scale grows by 1.5: a clone scaled 100 becomes 150, and the release step divides it back
        // to 100.
        mTrans.localScale = new Vector3(mTrans.localScale.x * 1.5f, mTrans.localScale.y * 1.5f, mTrans.localScale.z * 1.5f);
        TweenPosition component = GetComponent<TweenPosition>();
        if (component != null)
        {
            component.enabled = false;
        }
        SpringPosition component2 = GetComponent<SpringPosition>();
        if (component2 != null)
        {
            component2.enabled = false;
        }
        NGUITools.MarkParentAsChanged(gameObject);
        if (mTable != null)
        {
            mTable.repositionNow = true;
        }
        if (mGrid != null)
        {
            mGrid.repositionNow = true;
        }
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        if (mTrans == null)
        {
            return;
        }
        // Scale is restored before the base release handling runs.
        mTrans.localScale = new Vector3(mTrans.localScale.x / 1.5f, mTrans.localScale.y / 1.5f, mTrans.localScale.z / 1.5f);
        base.OnDragDropRelease(surface);

        var target = surface != null ? surface.GetComponent<MyDragItem>() : null;

        // With no MyDragItem under the drop, an icon hides its clone back at its own centre, and a
        // slot sends its object home.
        if (target == null)
        {
            if (gridType == DragItemType.DragIcon)
            {
                dragObj.SetActive(false);
                mTrans.localPosition = Vector3.zero;
            }
            else
            {
                ResetToHistory();
            }
            return;
        }

        // Icon on icon notifies listeners and hides the clone; icon on slot places the object;
        // slot on icon sends it home; slot on slot swaps the two.
        switch (gridType)
        {
            case DragItemType.DragIcon:
                switch (target.gridType)
                {
                    case DragItemType.DragIcon:
                        if (dragToDrag != null)
                        {
                            dragToDrag(this, target);
                        }
                        mTrans.localPosition = Vector3.zero;
                        dragObj.SetActive(false);
                        break;
                    case DragItemType.PlaceModel:
                        PutToPlaceModel(this, target);
                        break;
                }
                break;
            case DragItemType.PlaceModel:
                switch (target.gridType)
                {
                    case DragItemType.DragIcon:
                        ResetToHistory();
                        break;
                    case DragItemType.PlaceModel:
                        ReplaceByPlaceModel(this, target);
                        break;
                }
                break;
        }
    }

    public void ReplaceByPlaceModel(MyDragItem current, MyDragItem target)
    {
        // Proceeds when at least one of the two items is a slot.
        if ((current.gridType != DragItemType.PlaceModel) && (target.gridType != DragItemType.PlaceModel))
        {
            return;
        }
        if ((placeToPlace != null) && !placeToPlace(this, target))
        {
            return;
        }
        // Each held object is moved under the other item. Then the three tracking fields are
        // swapped so each item again describes what it now holds. An empty target passes a null
        // object back to current.
        current.mTrans.parent = target.transform;
        current.mTrans.localPosition = Vector3.zero;
        if (target.mTrans != null)
        {
            target.mTrans.parent = current.transform;
            target.mTrans.localPosition = Vector3.zero;
        }
        Transform mTrans = current.mTrans;
        current.mTrans = target.mTrans;
        target.mTrans = mTrans;
        GameObject dragObj = current.dragObj;
        current.dragObj = target.dragObj;
        target.dragObj = dragObj;
        MyDragItem historyParent = current.historyParent;
        current.historyParent = target.historyParent;
        target.historyParent = historyParent;
    }

    /// <summary>
    /// Places this icon's object into target. Any object already in target is first sent back to
    /// its own source icon, which is made white again.
    /// </summary>
    public void PutToPlaceModel(MyDragItem current, MyDragItem target)
    {
        if (target.gridType != DragItemType.PlaceModel)
        {
            return;
        }
        if ((dragToPlace != null) && !dragToPlace(this, target))
        {
            current.ResetDragPosition();
            return;
        }
        if (target.mTrans != null)
        {
            // This expects an occupied slot to have its historyParent set.
            target.mTrans.parent = target.historyParent.transform;
            target.mTrans.localPosition = Vector3.zero;
            target.historyParent.dragObj = target.dragObj;
            target.historyParent.dragObj.SetActive(false);
            target.historyParent.mTrans = target.mTrans;

            this.SetIconWhite(target.historyParent.showIcon);

            target.mTrans = null;
            target.dragObj = null;
            target.historyParent = null;
        }
        current.mTrans.parent = target.transform;
        current.mTrans.localPosition = Vector3.zero;
        // mTrans and dragObj here are this item's fields, which are the same as current's when
        // called from the release handler.
        target.mTrans = mTrans;
        target.dragObj = dragObj;
        if (!target.dragObj.activeSelf)
        {
            target.dragObj.SetActive(true);
        }
        // The source icon keeps no object afterwards. It cannot be dragged again until the object
        // comes back through ResetToHistory or is displaced in PutToPlaceModel.
        current.mTrans = null;
        current.dragObj = null;
        target.historyParent = this;

        this.SetIconGray(current.showIcon);
    }

    /// <summary>
    /// Sends a slot's object back to its source icon, hidden, and whitens the icon. A veto only
    /// re-centres the object in its slot. Icons return at once.
    /// </summary>
    public void ResetToHistory()
    {
        if (gridType != DragItemType.PlaceModel)
        {
            return;
        }
        if ((placeToDrage != null) && !placeToDrage(this, historyParent.GetComponent<MyDragItem>()))
        {
            mTrans.localPosition = Vector3.zero;
            return;
        }
        mTrans.parent = historyParent.transform;
        mTrans.localPosition = Vector3.zero;

        this.SetIconWhite(historyParent.showIcon);

        historyParent.mTrans = mTrans;
        historyParent.dragObj = dragObj;
        historyParent.dragObj.SetActive(false);
        mTrans = null;
        dragObj = null;
        historyParent = null;
    }

    /// <summary>
    /// 重置拖动对象的位置
    /// </summary>
    public void ResetDragPosition(bool isShow = false)
    {
        // Hides the object by default, as after a cancelled icon-to-slot drop.
        if (dragObj != null)
        {
            dragObj.transform.localPosition = Vector3.zero;
            dragObj.SetActive(isShow);
        }
    }

    private void SetIconGray(UISprite icon)
    {
        if (icon != null)
        {
            icon.color = Color.gray;
        }
    }

    private void SetIconWhite(UISprite icon)
    {
        if (icon != null)
        {
            icon.color = Color.white;
        }
    }

    /// <summary>
    /// Drops all references without moving or destroying the objects. The item is left empty and
    /// ignores drags.
    /// </summary>
    public void Clear()
    {
        dragObj = null;
        historyParent = null;
        mTrans = null;
        isInitObj = false;
    }
}
