/*
 * Binds one black market cell's NGUI widgets to a BlackMarketItem. Awake looks up and keeps the
 * child widgets by path. Init runs on every panel redraw and writes the icon, quality frame,
 * currency sprite, name with count, price, discount badge, fragment marker and the sold mask.
 */
using UnityEngine;

public class BlackMarketGrid : MonoBehaviour
{
    public BlackMarketItem gridItem;

    private UISprite icon;
    private UISprite outLine;
    private UISprite img_money;

    private UILabel txt_money;
    private UILabel txt_name;
    private UILabel txt_discount;

    private GameObject chips;
    private GameObject mask;
    private GameObject img_discount;


    void Awake()
    {
        // Each path must match the cell prefab; if a child is missing, FindChild returns null and
        // the chained call throws.
        icon = transform.FindChild("img_outline/img_icon").GetComponent<UISprite>();
        outLine = transform.FindChild("img_outline").GetComponent<UISprite>();
        img_money = transform.FindChild("img_botton/img_money").GetComponent<UISprite>();

        txt_money = transform.FindChild("img_botton/txt_money").GetComponent<UILabel>();
        txt_name = transform.FindChild("txt_name").GetComponent<UILabel>();
        txt_discount = transform.FindChild("img_discount/txt_discount").GetComponent<UILabel>();

        chips = transform.FindChild("img_outline/img_chips").gameObject;
        mask = transform.FindChild("img_mask").gameObject;
        img_discount = transform.FindChild("img_discount").gameObject;
    }

    public void Init(BlackMarketItem _item)
    {
        gridItem = _item;
        // A null item only clears gridItem; the widgets keep whatever the previous Init drew.
        if (_item == null)
            return;
        MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", _item.item.Icon);
        icon.gameObject.SetActive(true);
        outLine.spriteName = ItemConst.GetItemQuality(_item.item.Quality);
        img_money.spriteName = _item.MoneyIcon;

        _item.item.SetNameColor(txt_name, " X" + _item.Count.ToString());
        txt_money.text = _item.sellMoney.ToString();
        // Values below 100 show the badge, and integer division by ten gives the label, so 85
        // becomes "8折" and 75 becomes "7折".
        if (_item.discount < 100)
        {
            img_discount.gameObject.SetActive(true);
            txt_discount.text = (_item.discount / 10).ToString() + "折";
        }
        else
        {
            img_discount.gameObject.SetActive(false);
        }
        if (_item.IsChips)
        {
            chips.SetActive(true);
        }
        else
        {
            chips.SetActive(false);
        }
        // When isSell is true the cell can still be bought, so the mask is hidden; UpdateGoods
        // sets it to false after a purchase.
        if (_item.isSell)
        {
            mask.SetActive(false);
        }
        else
        {
            mask.SetActive(true);
        }
    }
}
