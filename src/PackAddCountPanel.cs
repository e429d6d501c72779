/*
 * Panel offering to buy more pack capacity with jewels. On enable it hooks the buy button and
 * fills its text from GlobalDataManager.packData. A click checks the capacity limit and the jewel
 * balance before sending a request with no body, and then closes the panel.
 */
using System;
using UnityEngine;

public class PackAddCountPanel : BasePanel
{
    #region 属性
    GameObject Buy
    {
        get
        {
            return this.transform.FindChild("btn_buy").gameObject;
        }
    }

    UISprite Outline
    {
        get
        {
            return this.transform.FindChild("ItemGrid/outline").GetComponent<UISprite>();
        }
    }

    UISprite Icon
    {
        get
        {
            // Reading Icon also switches the icon object on, so the getter changes what is shown.
            this.transform.FindChild("ItemGrid/icon").gameObject.SetActive(true);
            return this.transform.FindChild("ItemGrid/icon").GetComponent<UISprite>();
        }
    }

    UILabel Desc
    {
        get
        {
            return this.transform.FindChild("txt_desc").GetComponent<UILabel>();
        }
    }

    UILabel Money
    {
        get
        {
            return this.transform.FindChild("btn_buy/txt_value").GetComponent<UILabel>();
        }
    }
    #endregion

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();

        UIEventListener.Get(Buy).onClick = this.BuyCount;

        Init();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();

        UIEventListener.Get(Buy).onClick -= this.BuyCount;
    }

    void Init()
    {
        int add = GlobalDataManager.packData.GetAddCount();
        int remain = GlobalDataManager.packData.GetRemainCount();
        string money = GlobalDataManager.packData.GetCurAddMoney();

        Desc.text = string.Format("增加负重上限{0}还剩余{1}次", add.ToString(), remain);
        Money.text = money;
        // A price of the text 0 detaches the click handler, so the button does nothing while the
        // panel stays open.
        if (money == "0")
        {
            UIEventListener.Get(Buy).onClick -= this.BuyCount;
        }
    }

    void BuyCount(GameObject go)
    {
        if (GlobalDataManager.packData.capacity < GlobalDataManager.packData.GetMaxCount())
        {
            string money = GlobalDataManager.packData.GetCurAddMoney();
            // The price comes back as text and is parsed here; a non-numeric price throws
            // FormatException.
            if (int.Parse(money) > GlobalDataManager.roleData.moneyJewel)
            {
                FeedBackPanel.instance.ShowPanel("钻石不足！", 1f);
            }
            else
            {
                SocketManager.GetInstance().SendMessage((Int16)com.talneria.game.logic.messages.ItemMessage.MsgType.CM_BUY_BACKPACK_CAPACITY, 2, (Int16)com.talneria.game.logic.messages.ItemMessage.MsgType.SM_BUY_BACKPACK_CAPACITY);
            }
        }
        else
        {
            FeedBackPanel.instance.ShowPanel("已达到购买上限！", 1f);
        }

        // Runs after every branch, so the panel closes after a request, on short funds and at the
        // limit alike.
        hide();

    }
}
