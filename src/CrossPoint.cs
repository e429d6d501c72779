/*
 * Map marker for one checkpoint, coloured by comparing its id with chapterData.nowCrossId. Awake
 * chooses the kind from the hierarchy. A node with children is a full point (type 1) with a label,
 * an icon child, a collider and a click handler, while a childless node (type 2) is only a sprite.
 * Init sets the id, position and, for some rows, the name, then the icon; Referesh reapplies the
 * icon against the current nowCrossId. Clicking a full point opens SweepingPanel for it.
 */
using UnityEngine;
public class CrossPoint : MonoBehaviour
{
    private Transform trans;
    private UILabel txt_crossName;
    private UISprite icon;
    private BoxCollider boxCollider;

    private int checkPointId;
    /// <summary>
    /// 1 for a full point, 2 for a sprite-only point; Awake sets it.
    /// </summary>
    private int crossType = 1;

    void Awake()
    {
        trans = transform;
        if (trans.childCount > 0)
        {
            txt_crossName = trans.FindChild("txt_CrossName").GetComponent<UILabel>();
            icon = trans.FindChild("Icon").GetComponent<UISprite>();
            boxCollider = trans.GetComponent<BoxCollider>();
            crossType = 1;
        }
        else
        {
            icon = trans.GetComponent<UISprite>();
            crossType = 2;
        }
    }

    void OnEnable()
    {
        if (crossType == 1)
        {
            // Only full points get a click handler; sprite-only points have no collider reference.
            UIEventListener.Get(trans.gameObject).onClick = OnClickPoint;
        }
    }

    public void Referesh()
    {
        SetIcon();
    }

    public void Init(RowData rowData, Vector2 position)
    {
        checkPointId = int.Parse(rowData.id);
        if (CheckpointTemplate.isSweeping(rowData))
        {
            // The name is set only for rows where isSweeping is true; otherwise the label keeps
            // its earlier text.
            txt_crossName.text = CheckpointTemplate.getCrossName(rowData);
        }
        trans.localPosition = position;
        trans.localScale = Vector3.one;

        SetIcon();
    }

    private void SetIcon()
    {
        int num = GlobalDataManager.chapterData.nowCrossId;
        // With nowCrossId 5, id 3 is unlocked, id 5 is current and id 7 is locked; while
        // nowCrossId is still -1, every point is locked.
        if (checkPointId < num)
        {
            UnLockPoint();
        }
        else if (checkPointId == num)
        {
            NowPoint();
        }
        else
        {
            LockPoint();
        }
    }

    private void LockPoint()
    {
        if (crossType == 1)
        {
            icon.spriteName = "propmaplock";
            // Turning off the collider stops clicks on locked full points.
            boxCollider.enabled = false;
        }
        else if (crossType == 2)
        {
            icon.color = Color.gray;
        }
    }

    public void UnLockPoint()
    {
        if (crossType == 1)
        {
            icon.spriteName = "propmapunlock";
            icon.color = Color.white;
            boxCollider.enabled = true;
        }
        else if (crossType == 2)
        {
            icon.color = Color.white;
        }
    }

    public void NowPoint()
    {
        UnLockPoint();
        // Unlocking first sets the sprite and collider, and red then overrides the white colour,
        // for both kinds of point.
        icon.color = Color.red;
    }

    private void OnClickPoint(GameObject go)
    {
        Debug.Log("你点击了ID为:" + checkPointId + "的关卡");
        // The id reaches SweepingPanel through a static field, set before the panel is shown.
        SweepingPanel.checkPointId = checkPointId;
        UIManager.instance.showPanel(PanelName.SweepingPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(SweepingPanel));
    }
}
