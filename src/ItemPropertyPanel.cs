/*
 * Implements a shared item tooltip panel that switches between a full layout (icon, name, price,
 * level, divider line, description) and a compact layout (icon, name and description only).
 * InitComponent caches the child widgets, the background's original size and each widget's
 * original local position. ShowSmallPanel and ShowBigPanel switch between the layouts by comparing
 * the background height with that saved height, fill in the text and icon, and then ask UIManager
 * to display the panel. Other classes reach the panel through the static instance, which is set
 * only once InitComponent has run.
 */
using UnityEngine;

public class ItemPropertyPanel : BasePanel
{

    /// <summary>
    /// Assigned at the end of InitComponent, so it stays null until the panel has initialized;
    /// RewardGrid.OnClickGrid calls through it.
    /// </summary>
    public static ItemPropertyPanel instance;

    /// <summary>
    /// Background size captured once at init; this is the full layout size. Comparing bg.height
    /// with historyHeight is also how the show methods tell which layout is currently applied.
    /// </summary>
    private int historyWidth;
    private int historyHeight;

    private Transform content;
    private UISprite bg;
    private Transform icon;
    private UILabel txt_itemName;
    private UILabel txt_price;
    private UILabel txt_level;
    private UILabel txt_desc;
    private Transform line;

    /// <summary>
    /// Set to false by ShowSmallPanel and to true by both ShowBigPanel overloads.
    /// </summary>
    private bool isBig = true;


    /// <summary>
    /// Original local positions from InitComponent; the compact layout is computed as offsets from
    /// these, and the full layout restores them exactly.
    /// </summary>
    private Vector2 itemNameP = Vector2.zero;
    private Vector2 priceP = Vector2.zero;
    private Vector2 levelP = Vector2.zero;
    private Vector2 descP = Vector2.zero;
    private Vector2 lineP = Vector2.zero;
    private Vector2 iconP = Vector2.zero;

    /// <summary>
    /// Each child is looked up by name, so renaming a child in the prefab makes the matching
    /// FindChild return null and the following access throw.
    /// </summary>
    protected override void InitComponent()
    {
        base.InitComponent();
        content = transform.FindChild("content");
        bg = content.FindChild("bg").GetComponent<UISprite>();
        // Captured before any show call can change bg.height; every later layout decision compares
        // against this value.
        historyHeight = bg.height;
        historyWidth = bg.width;
        icon = content.FindChild("itemIcon");
        iconP = icon.localPosition;
        txt_itemName = content.FindChild("txt_itemName").GetComponent<UILabel>();
        itemNameP = txt_itemName.transform.localPosition;
        txt_price = content.FindChild("txt_price").GetComponent<UILabel>();
        priceP = txt_price.transform.localPosition;
        txt_level = content.FindChild("txt_level").GetComponent<UILabel>();
        levelP = txt_level.transform.localPosition;
        txt_desc = content.FindChild("txt_desc").GetComponent<UILabel>();
        descP = txt_desc.transform.localPosition;
        line = content.FindChild("line");
        lineP = line.localPosition;

        instance = this;
    }

    /// <summary>
    /// Places content beside the target on the opposite horizontal side, half the panel width plus
    /// 100 away. With historyWidth 400: target x 300 gives 300 - 200 - 100 = 0, and target x -300
    /// gives -300 + 200 + 100 = 0.
    /// </summary>
    private void SetPanelPosition(GameObject go)
    {
        // 设置显示位置
        Vector2 historyPos = Vector3.zero;
        Transform target = go.transform;
        int windowHeight = transform.GetComponent<UIPanel>().root.activeHeight / 2;
        if (target.localPosition.x >= 0)
        {
            historyPos.x = target.localPosition.x - historyWidth / 2 - 100;
        }
        else
        {
            historyPos.x = target.localPosition.x + historyWidth / 2 + 100;
        }
        content.localPosition = historyPos;
    }

    public void ShowSmallPanel(GameObject go, string iconName, string name, string property)
    {
        isBig = false;
        // Shrinks only from full height, so repeated small-panel calls don't subtract 60 again or
        // shift widgets further. With historyHeight 300, the first call sets 240, and later calls
        // see 240 and skip this block.
        if (bg.height == historyHeight)
        {
            txt_price.cachedGameObject.SetActive(false);
            txt_level.cachedGameObject.SetActive(false);
            line.gameObject.SetActive(false);
            bg.height = historyHeight - 60;
            // Offsets are taken from the saved originals, not the current positions, so the
            // compact layout always lands in the same place.
            icon.localPosition = new Vector2(iconP.x, iconP.y - 25f);
            txt_itemName.cachedTransform.localPosition = new Vector2(itemNameP.x, itemNameP.y - 25f);
            txt_desc.cachedTransform.localPosition = new Vector2(descP.x, descP.y + 30f);
        }
        UISprite img_icon = icon.FindChild("icon").GetComponent<UISprite>();
        MineUtil.SetSprite(img_icon, "atlaes_newpublic|NewPublicAtlas", ItemConst.GetItemQuality(6));
        MineUtil.SetSprite(img_icon, "atlaes_monsticon|MonsterIcon", iconName);
        txt_itemName.text = name;
        txt_desc.text = property;
        UIManager.instance.showPanel(PanelName.ItemPropertyPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(ItemPropertyPanel));
    }

    public void ShowBigPanel(GameObject go, Item item)
    {
        isBig = true;
        // Restores only when the compact layout is active. Price, level and line are reactivated
        // here because ShowSmallPanel hid them.
        if (bg.height != historyHeight)
        {
            txt_price.cachedGameObject.SetActive(true);
            txt_level.cachedGameObject.SetActive(true);
            line.gameObject.SetActive(true);
            bg.height = historyHeight;
            icon.localPosition = iconP;
            txt_itemName.cachedTransform.localPosition = itemNameP;
            txt_desc.cachedTransform.localPosition = descP;
        }
        UISprite img_icon = icon.FindChild("icon").GetComponent<UISprite>();
        MineUtil.SetSprite(img_icon, "atlaes_newpublic|NewPublicAtlas", ItemConst.GetItemQuality(item.Quality));
        MineUtil.SetSprite(img_icon, "atlaes_icon|NewIconAtlas", item.Icon);
        txt_itemName.text = item.Name;
        // Each label is a localized prefix string with the item value appended to it.
        txt_price.text = StringUtil.readClientLanguage(1413) + item.SellMoneyGold;
        txt_level.text = StringUtil.readClientLanguage(1414) + item.Lv;
        txt_desc.text = StringUtil.readClientLanguage(1412) + item.Desc;
        UIManager.instance.showPanel(PanelName.ItemPropertyPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(ItemPropertyPanel));
    }

    /// <summary>
    /// Same flow as the Item overload, except that the Item is built from a template ID. RewardGrid
    /// uses this overload for clickable item grids.
    /// </summary>
    public void ShowBigPanel(GameObject go, int itemID)
    {
        isBig = true;
        Item item = new Item(itemID);
        if (bg.height != historyHeight)
        {
            txt_price.cachedGameObject.SetActive(true);
            txt_level.cachedGameObject.SetActive(true);
            line.gameObject.SetActive(true);
            bg.height = historyHeight;
            icon.localPosition = iconP;
            txt_itemName.cachedTransform.localPosition = itemNameP;
            txt_desc.cachedTransform.localPosition = descP;
        }
        UISprite img_icon = icon.FindChild("icon").GetComponent<UISprite>();
        MineUtil.SetSprite(img_icon, "atlaes_newpublic|NewPublicAtlas", ItemConst.GetItemQuality(item.Quality));
        MineUtil.SetSprite(img_icon, "atlaes_icon|NewIconAtlas", item.Icon);
        txt_itemName.text = item.Name;
        txt_price.text = StringUtil.readClientLanguage(1413) + item.SellMoneyGold;
        txt_level.text = StringUtil.readClientLanguage(1414) + item.Lv;
        txt_desc.text = StringUtil.readClientLanguage(1412) + item.Desc;
        UIManager.instance.showPanel(PanelName.ItemPropertyPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(ItemPropertyPanel));
    }
}
