/*
 * Confirmation panel for buying the black-market entry currently selected in
 * GlobalDataManager.blackMarketDate. InitComponent finds the child widgets once. Each time the
 * panel is enabled, the confirm button is hooked and Init copies the selected item's name, icon,
 * frame, price and text into those widgets. Sure checks the player's balance in the entry's
 * currency, then either offers a jump to the store or sends a purchase request to the server.
 */
using System;
using UnityEngine;

public class BlackMarketSellPanel : BasePanel
{
    GameObject btn_sure;

    UILabel itemName;
    UISprite icon;
    UISprite outline;
    UILabel num;
    UILabel desc_up;
    UILabel desc_down;
    UILabel money;
    UISprite moneyIcon;
    GameObject chips;

    protected override void InitComponent()
    {
        base.InitComponent();

        // Paths are relative to this panel; every child listed here must exist, or the call on the
        // null Transform throws NullReferenceException.
        btn_sure = transform.FindChild("btn_sure").gameObject;

        itemName = transform.FindChild("name").GetComponent<UILabel>();
        icon = transform.FindChild("ItemGrid/icon").GetComponent<UISprite>();
        outline = transform.FindChild("ItemGrid/outline").GetComponent<UISprite>();
        num = transform.FindChild("ItemGrid/num").GetComponent<UILabel>();
        desc_up = transform.FindChild("desc_up").GetComponent<UILabel>();
        desc_down = transform.FindChild("desc_down").GetComponent<UILabel>();
        money = transform.FindChild("btn_sure/txt_money").GetComponent<UILabel>();
        moneyIcon = transform.FindChild("btn_sure/moneyIcon").GetComponent<UISprite>();

        chips = transform.FindChild("ItemGrid/img_chips").gameObject;
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();

        UIEventListener.Get(btn_sure).onClick = Sure;

        Init();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();

        UIEventListener.Get(btn_sure).onClick -= Sure;
    }

    void Init()
    {
        // The selection is read when the panel is enabled, so it must be set before the panel is
        // shown.
        BlackMarketItem item = GlobalDataManager.blackMarketDate.selectGrid.gridItem;
        item.item.SetNameColor(itemName);
        MineUtil.SetSprite(icon, "atlaes_icon|NewIconAtlas", item.item.Icon);
        outline.spriteName = ItemConst.GetItemQuality(item.item.Quality);

        num.text = "x" + item.Count.ToString();
        money.text = item.sellMoney.ToString();
        moneyIcon.spriteName = item.MoneyIcon;
        if (item.IsChips)
        {
            chips.SetActive(true);
        }
        else { chips.SetActive(false); }

        // Equipment shows its level in the count slot, plus its type, its random extra-attribute
        // count and its main attribute as text; other items show the count and the template
        // description.
        if (item.IsEuqip)
        {
            num.text = "Lv." + item.item.Lv;
            desc_up.text = item.EquipType + "\n随机额外" + item.RandomCount + "条属性";
            desc_down.text = item.mainAb;
        }
        else
        {
            num.text = "x" + item.Count.ToString();
            desc_up.text = string.Empty;
            desc_down.text = item.item.Desc;
        }
    }

    void Sure(GameObject go)
    {
        // The panel closes before the balance check, so it is gone whether the purchase goes ahead
        // or the store prompt appears.
        hide();

        BlackMarketItem item = GlobalDataManager.blackMarketDate.selectGrid.gridItem;

        // SellType 1 is priced against moneyJewel; every other value is checked against moneyGold.
        if (item.SellType == 1)
        {
            if (GlobalDataManager.roleData.moneyJewel < item.sellMoney)
            {
                string title = "钻石不足";
                string desc = "钻石有点不够用,是否前往充值？";

                // The callback runs only if the player confirms: it posts BlackMarketHide and
                // opens the store on the jewel tab. Returning here means no purchase request is
                // sent.
                DialogueTipsPanel.instance.ShowPanel(title, desc, (x) =>
                {
                    MessageCenter.GetInstance().PostEvent("BlackMarketHide", null);

                    StorePanel.skipType = StoreType.Jewel;
                    UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(StorePanel));
                }, string.Empty, string.Empty);

                return;
            }
        }
        else
        {
            if (GlobalDataManager.roleData.moneyGold < item.sellMoney)
            {
                string title = "金币不足";
                string desc = "金币有点不够用,是否前往充值？";

                // Same prompt for gold, opening the store on the money tab instead.
                DialogueTipsPanel.instance.ShowPanel(title, desc, (x) =>
                {
                    MessageCenter.GetInstance().PostEvent("BlackMarketHide", null);

                    StorePanel.skipType = StoreType.Money;
                    UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(StorePanel));
                }, string.Empty, string.Empty);

                return;
            }
        }


        // Only goodsId goes into the request; SM_BUY_GOODS is passed as the message type of the
        // expected reply.
        com.talneria.game.logic.messages.BlackMarketMessage.CmBuyGoods msg = new com.talneria.game.logic.messages.BlackMarketMessage.CmBuyGoods();
        msg.goodsId = item.goodsId;
        SocketManager.GetInstance().SendMessage((Int16)com.talneria.game.logic.messages.BlackMarketMessage.MsgType.CM_BUY_GOODS, 2, msg, (Int16)com.talneria.game.logic.messages.BlackMarketMessage.MsgType.SM_BUY_GOODS);
    }
}
