/*
 * Quantity picker for selling a stack of more than one item: it shows packData.selectItem and
 * offers either one item or the whole stack. The view properties search the hierarchy on every
 * access, and Icon also activates the icon when read. Sell sends request 7503, whose 7504 reply is
 * handled by PackPanel's SellCallBack, and then hides the panel.
 */
using UnityEngine;
using com.talneria.game.logic.messages.ItemMessage;

public class PackSellPanel : BasePanel {
    public Item selectItem;

    UISprite Icon
    {
        get
        {
            transform.FindChild("ItemGrid/icon").gameObject.SetActive(true);
            return transform.FindChild("ItemGrid/icon").GetComponent<UISprite>();
        }
    }

    UISprite Outline
    {
        get
        {
            return transform.FindChild("ItemGrid/outline").GetComponent<UISprite>();
        }
    }

    UILabel Name
    {
        get
        {
            return transform.FindChild("txt_name").GetComponent<UILabel>();
        }
    }

    UILabel HaveCount
    {
        get
        {
            return transform.FindChild("txt_have").GetComponent<UILabel>();
        }
    }

    UILabel CurCount
    {
        get
        {
            return transform.FindChild("txt_count").GetComponent<UILabel>();
        }
    }

    UILabel Money
    {
        get
        {
            return transform.FindChild("txt_money").GetComponent<UILabel>();
        }
    }

    GameObject BtnMin
    {
        get
        {
            return transform.FindChild("btn_min").gameObject;
        }
    }

    GameObject BtnMax
    {
        get
        {
            return transform.FindChild("btn_max").gameObject;
        }
    }

    GameObject BtnSell
    {
        get
        {
            return transform.FindChild("btn_sell").gameObject;
        }
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(transform.FindChild("btn_min").gameObject).onClick = MinClick;
        UIEventListener.Get(transform.FindChild("btn_max").gameObject).onClick = MaxClick;
        UIEventListener.Get(transform.FindChild("btn_sell").gameObject).onClick = Sell;
        Init();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        UIEventListener.Get(transform.FindChild("btn_min").gameObject).onClick -= MinClick;
        UIEventListener.Get(transform.FindChild("btn_max").gameObject).onClick -= MaxClick;
        UIEventListener.Get(transform.FindChild("btn_sell").gameObject).onClick -= Sell;
    }

    /// <summary>
    /// Reads the selection at each enable, so the panel shows whatever PackPanel selected last.
    /// With no selection the panel hides itself.
    /// </summary>
    void Init()
    {
        selectItem = GlobalDataManager.packData.selectItem;
        if (selectItem == null)
        {
            hide();
            return;
        }
        Outline.spriteName = ItemConst.GetItemQuality(selectItem.Quality);
        Icon.spriteName = selectItem.Icon;
        selectItem.SetNameColor(Name, string.Empty);
        HaveCount.text = "拥有数量:" + selectItem.Count.ToString();
        CurCount.text = "1";
        Money.text = "售价:" + selectItem.SellMoneyGold;
    }

    void MinClick(GameObject go)
    {
        CurCount.text = "1";
        Money.text = "售价:" +  selectItem.SellMoneyGold;
    }

    /// <summary>
    /// Sets the whole stack and its total price, e.g. 7 items at 12 gold show 84.
    /// </summary>
    void MaxClick(GameObject go)
    {
        CurCount.text = selectItem.Count.ToString();
        Money.text = "售价:" + (selectItem.SellMoneyGold * selectItem.Count);
    }

    /// <summary>
    /// Only the label decides the amount: text equal to "1" sells one item, and any other text
    /// sells the whole stack. For example, after MaxClick on a stack of 7 the label reads "7", so 7
    /// are sent.
    /// </summary>
    void Sell(GameObject go)
    {
        CmSellItem sellItem = new CmSellItem();
        string cnt = CurCount.text.Replace("出售:", "");
        if (cnt == "1")
        {
            sellItem.count = 1;
        }
        else
        {
            sellItem.count = selectItem.Count;
        }
        sellItem.itemId = selectItem.Id;
        SocketManager.GetInstance().SendMessage((short)7503, 2, sellItem, (short)7504);
        hide();
    }
}
