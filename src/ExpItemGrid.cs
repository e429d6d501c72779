/*
 * A selectable experience-item slot. InitGrid loads the item's icon, quality frame and raw
 * experience value, then SetNull shows how many the player owns. Clicks on the outline or the
 * minus button post ExpItemNumAdd or ExpItemNumReduce with this grid as payload. The chosen count
 * comes back through SetHasItem, which shows it and decides whether the minus button stays
 * visible.
 */
using UnityEngine;

public class ExpItemGrid : BaseItemGrid
{
    private GameObject btn_minus;
    private UISprite addIcon;
    public int itemID;
    /// <summary>
    /// Holds the owned count after SetNull, but the selected count after SetHasItem.
    /// </summary>
    public int num;
    //未经过calc计算的数值
    public long itemExp;
    public bool isHas;

    void Awake()
    {
        btn_minus = transform.FindChild("btn_minus").gameObject;
        addIcon = transform.FindChild("addIcon").GetComponent<UISprite>();
    }

    void OnEnable()
    {
        UIEventListener.Get(btn_minus).onClick = OnClickMinus;
        // Only the outline, not the whole grid, is wired to the add event.
        UIEventListener.Get(Outline.gameObject).onClick = OnClickGrid;
    }

    void OnClickMinus(GameObject go)
    {
        MessageCenter.GetInstance().PostEvent("ExpItemNumReduce", this);
    }

    void OnClickGrid(GameObject go)
    {
        MessageCenter.GetInstance().PostEvent("ExpItemNumAdd", this);
    }

    /// <summary>
    /// 重置grid
    /// </summary>
    public override void SetNull()
    {
        // Clears the selection; an owned count of zero hides the number, shows the add icon and
        // grays the item icon.
        isHas = false;
        num = GlobalDataManager.packData.GetPackItemCount(itemID);
        Num.text = num + string.Empty;
        if (num == 0)
        {
            Num.cachedGameObject.SetActive(false);
            addIcon.cachedGameObject.SetActive(true);
            Icon.color = Color.gray;
        }
        else
        {
            Num.cachedGameObject.SetActive(true);
            addIcon.cachedGameObject.SetActive(false);
            Icon.color = Color.white;
        }
        if (btn_minus.activeSelf)
        {
            btn_minus.SetActive(false);
        }
    }

    public void InitGrid(int itemID)
    {
        Item item = new Item(itemID);
        MineUtil.SetSprite(Icon, MineUtil.NewIconAtlas, item.Icon);
        MineUtil.SetSprite(Outline, MineUtil.NewPublicAtlas, ItemConst.GetItemQuality(item.Quality));
        // Parsed with long.Parse, so a non-numeric config value throws here before itemID is
        // stored.
        itemExp = long.Parse(ConfigDataHelper.GetInstance().GetValue("itemTemplate", itemID.ToString(), "功能类型脚本"));
        this.itemID = itemID;
        // itemID must be assigned first because SetNull looks up the owned count by it.
        SetNull();
    }

    /// <summary>
    /// 加一个选中道具
    /// </summary>
    /// <param name="count">当前选中的数量</param>
    public void SetHasItem(int count)
    {
        isHas = true;
        if (!Num.cachedGameObject.activeSelf)
        {
            Num.cachedGameObject.SetActive(true);
        }

        // Compares the new count from this call; when it equals the owned
        // total, the minus button is hidden.
        if (count == GlobalDataManager.packData.GetPackItemCount(itemID))
        {
            btn_minus.SetActive(false);
        }
        else
        {
            btn_minus.SetActive(true);
        }
        Num.text = count.ToString();
        num = count;
        Icon.color = Color.white;
    }
}
