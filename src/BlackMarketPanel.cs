/*
 * Drives the black market window. It fills one cell per Grid child from
 * GlobalDataManager.blackMarketDate and shows the diamond price of the next manual refresh, the
 * luck value and a countdown. Clicking a cell stores it as selectGrid and opens the sell panel;
 * the refresh button sends CM_REFURBISH. Server replies to buys and refreshes update the shared
 * data, which posts "UpdateBlackMasket" back to CMUpdateDate so the whole window redraws. Handlers
 * and observers are attached on enable and detached on disable, where the timer is also stopped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.talneria.game.logic.messages.BlackMarketMessage;

public class BlackMarketPanel : BasePanel
{
    private GameObject close;
    private GameObject btn_refresh;
    private Transform grid;

    private UILabel txt_luck;
    private UILabel txt_momey;
    private UILabel txt_timer;
    float timer;
    /// <summary>
    /// Passed as the second argument to every addObsever, removeObserver and SendMessage call here,
    /// so registration and removal use the same value.
    /// </summary>
    private int SERVERMSG = 2;

    protected override void InitComponent()
    {
        base.InitComponent();
        close = transform.FindChild("window1/Top/btn_close").gameObject;
        grid = transform.FindChild("Grid");
        btn_refresh = transform.FindChild("btn_refresh").gameObject;
        txt_luck = transform.FindChild("txt_luck").GetComponent<UILabel>();
        txt_momey = transform.FindChild("btn_refresh/txt_momey").GetComponent<UILabel>();
        txt_timer = transform.FindChild("txt_timer/Label").GetComponent<UILabel>();
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        for (int i = 0; i < grid.childCount; i++)
        {
            // This assignment replaces any earlier click handler on the cell, while OnPanelDisable
            // removes only ItemClick.
            UIEventListener.Get(grid.GetChild(i).gameObject).onClick = ItemClick;
        }
        UIEventListener.Get(close).onClick = BtnClose;
        UIEventListener.Get(btn_refresh).onClick = BtnRefresh;
        MessageCenter.GetInstance().addObsever((short)MsgType.SM_BUY_GOODS, this.SERVERMSG, BuyCallBack);//购买回调
        MessageCenter.GetInstance().addObsever((short)MsgType.SM_REFURBISH, this.SERVERMSG, RefreshCallBack);//刷新回调
        MessageCenter.GetInstance().AddEventListener("UpdateBlackMasket", CMUpdateDate);
        MessageCenter.GetInstance().AddEventListener("BlackMarketHide", Close);
        // Draws at once from the data already held, without waiting for an event.
        UpdateDate();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        for (int i = 0; i < grid.childCount; i++)
        {
            UIEventListener.Get(grid.GetChild(i).gameObject).onClick -= ItemClick;
        }
        UIEventListener.Get(close).onClick -= BtnClose;
        UIEventListener.Get(btn_refresh).onClick -= BtnRefresh;
        MessageCenter.GetInstance().removeObserver((short)MsgType.SM_BUY_GOODS, this.SERVERMSG, BuyCallBack); 
        MessageCenter.GetInstance().removeObserver((short)MsgType.SM_REFURBISH, this.SERVERMSG, RefreshCallBack);
        MessageCenter.GetInstance().RemoveEventListener("UpdateBlackMasket", CMUpdateDate);
        MessageCenter.GetInstance().RemoveEventListener("BlackMarketHide", Close);
        // Clearing selectGrid drops the reference to a cell of this now hidden panel.
        GlobalDataManager.blackMarketDate.selectGrid = null;
        CancelInvoke("CalculateTime");
    }

    void CMUpdateDate(object o = null)
    {
        UpdateDate();
    }

    void UpdateDate()
    {
        List<BlackMarketItem> items = GlobalDataManager.blackMarketDate.items;
        for (int i = 0; i < grid.childCount; i++)
        {
            // Cells past the item count are given null, which leaves their widgets unchanged.
            BlackMarketGrid marketGrid = DLLManager.instance.AddComponent(grid.GetChild(i).gameObject, typeof(BlackMarketGrid)) as BlackMarketGrid;
            if (i < items.Count)
            {
                marketGrid.Init(items[i]);
            }
            else
            {
                marketGrid.Init(null);
            }
        }
        txt_momey.text = NeedMoney().ToString();
        RefreshLuck();
        RefreshTime();
    }

    void ItemClick(GameObject go)
    {
        // The clicked cell is stored in shared state before the sell panel is shown.
        GlobalDataManager.blackMarketDate.selectGrid = go.GetComponent<BlackMarketGrid>();
        UIManager.instance.showPanel(PanelName.BlackMarketSellPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(BlackMarketSellPanel));
    }

    //购买回调
    void BuyCallBack(SocketMessage sm)
    {
        SmBuyGoods msg = SocketManager.GetInstance().DeserializeProtoBuf<SmBuyGoods>(sm.data);
        if (msg.bor) 
        {
            // UpdateGoods posts "UpdateBlackMasket", which reaches CMUpdateDate and redraws the
            // cells with the sold mask.
            GlobalDataManager.blackMarketDate.UpdateGoods(msg.goodsId);
        }
        else 
        {
            FeedBackPanel.instance.ShowPanel(msg.info, 1);
        }
    }

    void BtnRefresh(GameObject go)
    {
        // The price depends on roleRefurbishCount. If diamonds fall short, nothing is sent; a
        // dialogue instead offers to hide this panel and open the store on its Jewel tab.
        if (NeedMoney() > GlobalDataManager.roleData.moneyJewel)
        {
            string title = "钻石不足";
            string content = "钻石有点不够用,是否前往充值？";
            DialogueTipsPanel.instance.ShowPanel(title, content, (object o) => {
                hide();
                StorePanel.skipType = StoreType.Jewel;
                UIManager.instance.showPanel(PanelName.StorePanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(StorePanel));
            }, "", "");
        }
        else
        {
            SocketManager.GetInstance().SendMessage((short)MsgType.CM_REFURBISH, this.SERVERMSG,
                (short)MsgType.SM_REFURBISH);
        }
    }

    void RefreshCallBack(SocketMessage sm)
    {
        SmRefurbish msg = SocketManager.GetInstance().DeserializeProtoBuf<SmRefurbish>(sm.data);
        if (msg.bor)
        {
            FeedBackPanel.instance.ShowPanel("刷新成功", 1);
            // UpdateDate replaces the items and the refresh count, then posts the event that
            // redraws the cells, price, luck and timer.
            GlobalDataManager.blackMarketDate.UpdateDate(msg.blackMarketMsg);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(msg.info, 1);
        }
    }

    void BtnClose(GameObject go)
    {
        hide();
    }

    void Close(object go = null)
    {
        hide();
    }

    int NeedMoney()
    {
        // Rows are read by keys "1" to N. The next refresh costs row count+1, and once the count
        // reaches N the last row is reused. With 5 rows, a count of 2 reads row "3" and a count of
        // 7 reads row "5".
        List<RowData> refurbish = ConfigDataHelper.GetInstance().GetTable("blackMarketRefurbishTemplate").rowList;
        int count = GlobalDataManager.blackMarketDate.roleRefurbishCount;
        if (count >= refurbish.Count)
        {
            return int.Parse(ConfigDataHelper.GetInstance().GetValue("blackMarketRefurbishTemplate", refurbish.Count.ToString(), "钻石"));
        }
        else
        {
            return int.Parse(ConfigDataHelper.GetInstance().GetValue("blackMarketRefurbishTemplate", (count+1).ToString(), "钻石"));
        }
    }

    void RefreshTime()
    {
        float changes = Time.realtimeSinceStartup - GlobalDataManager.blackMarketDate.localTime;
        // sysNextRefurbishTime is treated as milliseconds left at localTime, so elapsed seconds
        // are subtracted. For example, 7200000 with 200 s elapsed gives 7000 s. The long division
        // drops the fractional second.
        timer = GlobalDataManager.blackMarketDate.sysNextRefurbishTime / 1000 - changes;
        // The repeating call is started only once; later redraws just reset timer.
        if (!IsInvoking("CalculateTime"))
        {
            InvokeRepeating("CalculateTime", 0, 1);
        }
    }
    void CalculateTime()
    {
        // The first call runs at once, so one second is taken off before the first display.
        timer -= 1;
        if (timer <= 0)
        {
            txt_timer.text = "00:00";
        }
        else if (timer < 60f)
        {
            // Any positive time under a minute shows "00:01".
            txt_timer.text = "00:01";
        }
        else
        {
            int hourHand;
            int minutesHand;
            // For example, 3725 s gives 1 hour and (3725-3600)/60 = 2 minutes, shown as "01时02分";
            // minutes are cut off, not rounded.
            hourHand = (int)(timer / 3600);
            minutesHand = (int)((timer - hourHand * 3600) / 60);
            string showH = hourHand.ToString();
            string showM = minutesHand.ToString();
            if (hourHand < 10)
            {
                showH = "0" + showH;
            }
            if (minutesHand < 10)
            {
                showM = "0" + showM;
            }
            txt_timer.text = showH + "时" + showM + "分";
        }
    }
    
    void RefreshLuck()
    {
        int LuckNum = GetCurLuck();
        txt_luck.text = string.Format("高等级,高品质幸运值：{0}%  幸运值每日早上5点重置", LuckNum);
    }

    //每次增加幸运
    public int GetPreLuck()
    {
        return  int.Parse(ConfigDataHelper.GetInstance().GetValue("blackMarketSysSetingTemplate", "2", "参数"));
    }
    //基础幸运
    public int BaseLuck()
    {
        return 0;
    }
    //幸运上限
    public int GetMaxLuck()
    {
        return int.Parse(ConfigDataHelper.GetInstance().GetValue("blackMarketSysSetingTemplate", "3", "参数"));
    }

    //当前幸运
    public int GetCurLuck()
    {
        // Luck grows with the refresh count and is capped. With a step of 5, a count of 3 and a
        // cap of 10, the result is 15, clipped to 10.
        int num = GetPreLuck() * GlobalDataManager.blackMarketDate.roleRefurbishCount + BaseLuck();
        if (num > GetMaxLuck())
        {
            num = GetMaxLuck();
        }
        return num;
    }

}
