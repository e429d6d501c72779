/*
 * Keeps the client's copy of the black market state and shares it with the panel and its grids
 * through GlobalDataManager.blackMarketDate. InitData and UpdateDate both rebuild it from a
 * BlackMarketMsg. UpdateDate and UpdateGoods then post "UpdateBlackMasket" so that an open panel
 * redraws, while InitData fills the state without posting.
 */
using System.Collections.Generic;
using com.talneria.game.logic.messages.BlackMarketMessage;
using UnityEngine;

public class BlackMarketDate
{
    // 商品 的 列表
    public List<BlackMarketItem> items;
    // 次数
    public int roleRefurbishCount;
    // 时间
    public long sysNextRefurbishTime;
    /// <summary>
    /// Holds Time.realtimeSinceStartup from the last change of sysNextRefurbishTime; the panel
    /// subtracts it to find how much of the countdown has passed.
    /// </summary>
    public float localTime;
    public BlackMarketGrid selectGrid;


    public void InitData(BlackMarketMsg msg)
    {
        List<GoodsMsg> goodsMsg = msg.goodsMsg;
        roleRefurbishCount = msg.roleRefurbishCount;
        // The time is stamped again only when the value changes, so repeated messages with the
        // same refresh time do not restart the countdown.
        if (sysNextRefurbishTime != msg.sysNextRefurbishTime)
        {
            sysNextRefurbishTime = msg.sysNextRefurbishTime;
            localTime = Time.realtimeSinceStartup;
        }
        items = new List<BlackMarketItem>();
        for (int i = 0; i < goodsMsg.Count; i++)
        {
            items.Add(new BlackMarketItem(goodsMsg[i]));
        }
    }
    public void UpdateDate(BlackMarketMsg msg)
    {
        List<GoodsMsg> goodsMsg = msg.goodsMsg;
        roleRefurbishCount = msg.roleRefurbishCount;
        if (sysNextRefurbishTime != msg.sysNextRefurbishTime)
        {
            sysNextRefurbishTime = msg.sysNextRefurbishTime;
            localTime = Time.realtimeSinceStartup;
        }
        items = new List<BlackMarketItem>();
        for (int i = 0; i < goodsMsg.Count; i++)
        {
            items.Add(new BlackMarketItem(goodsMsg[i]));
        }
        MessageCenter.GetInstance().PostEvent("UpdateBlackMasket", null);
    }

    // 员工商品 设置为 已出售 
    public void UpdateGoods(int goodsId)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].goodsId == goodsId)
            {
                // Clearing isSell makes BlackMarketGrid.Init show the mask over that cell; only
                // the first item with a matching goodsId is changed.
                items[i].isSell = false;
                break;
            }
        }
        MessageCenter.GetInstance().PostEvent("UpdateBlackMasket", null);
    }
}
