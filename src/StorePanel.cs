/*
 * Runs a tabbed shop window that shows four commodity lists in a grid of reusable StoreGrid tiles.
 * The static skipType chooses the tab shown on enable and is reset to Jewel on disable. Tab clicks
 * set skipType and rebuild the tiles. A successful purchase reply updates the stored purchase
 * counts and posts "UpdatePurchaseNum" with [commodityId, remaining]. That event makes this panel
 * rebuild every tile and lets each tile refresh its own label.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.talneria.game.logic.messages.ShopMessage;
/// <summary>
/// 商店面板
/// </summary>
public class StorePanel : BasePanel
{
    /// <summary>
    /// Static so other code can preselect a tab before the panel opens. OnPanelDisable resets it,
    /// so the choice lasts only one opening.
    /// </summary>
    public static StoreType skipType = StoreType.Jewel;
    private List<StoreGrid> grids;
    private UIScrollView scrollView;
    private UIToggle[] tabs;
    private GameObject down;
    private Transform title;
    private GameObject btn_close;
    /// <summary>
    /// Tile cell size in panel units; with lineCount set to 3, tiles fill rows of three.
    /// </summary>
    float gridWidth = 220f;
    float gridHegiht = 240f;
    int lineCount = 3;
    /// <summary>
    /// Captured once in InitComponent. InitPanel restores it after each rebuild so the list snaps
    /// back to its starting scroll position.
    /// </summary>
    private Vector2 historyScrollPosition = Vector2.zero;
    protected override void InitComponent()
    {
        base.InitComponent();
        scrollView = transform.FindChild("Grid").GetComponent<UIScrollView>();
        historyScrollPosition = scrollView.transform.localPosition;
        tabs = transform.FindChild("Tag").GetComponentsInChildren<UIToggle>();
        title = transform.FindChild("window/Top/Title");
        btn_close = transform.FindChild("window/Top/btn_close").gameObject;
        down = transform.FindChild("down").gameObject;
        for (int i = 0; i < tabs.Length; i++)
        {
            // Each tab is renamed to its child index so OnClickTag can parse the clicked object's
            // name. Index order follows GetComponentsInChildren, which must match the case order 0
            // to 3.
            tabs[i].name = i.ToString();
        }
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        // Puts the scrolling panel one depth above this panel so the tiles draw over the window.
        scrollView.GetComponent<UIPanel>().depth = transform.GetComponent<UIPanel>().depth + 1;

        InitToggle();
        ShowPanel();
        UIEventListener.Get(btn_close).onClick = OnClickClose;
        // Listens for purchase replies while open. The matching removal in OnPanelDisable keeps
        // repeated openings from adding duplicate handlers.
        MessageCenter.GetInstance().addObsever(11002, 2, OnBuyCallBack);
        MessageCenter.GetInstance().AddEventListener("UpdatePurchaseNum", OnPurchaseRefresh);
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        skipType = StoreType.Jewel;
        MessageCenter.GetInstance().removeObserver(11002, 2, OnBuyCallBack);
        MessageCenter.GetInstance().RemoveEventListener("UpdatePurchaseNum", OnPurchaseRefresh);
        for (int i = 0; i < tabs.Length; i++)
        {
            // Checks for the listener component first, because UIEventListener.Get would add one
            // to a tab that never had it.
            if (tabs[i].GetComponent<UIEventListener>() != null)
            {
                UIEventListener.Get(tabs[i].gameObject).onClick -= OnClickTag;
            }
        }
    }

    void InitToggle()
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            UIEventListener.Get(tabs[i].gameObject).onClick = OnClickTag;
        }
    }

    void OnClickTag(GameObject go)
    {
        // Relies on the renaming done in InitComponent. An index outside 0 to 3 leaves skipType
        // unchanged but still updates the toggles and rebuilds from the current skipType.
        int choose = int.Parse(go.name);
        switch (choose)
        {
            case 0:
                {
                    StorePanel.skipType = StoreType.Jewel;
                    down.SetActive(false);
                }
                break;
            case 1:
                {
                    StorePanel.skipType = StoreType.Money;
                    down.SetActive(false);
                }
                break;
            case 2:
                {
                    StorePanel.skipType = StoreType.Arena;
                    down.SetActive(true);
                }
                break;
            case 3:
                {
                    StorePanel.skipType = StoreType.Tower;
                    down.SetActive(true);
                }
                break;
        }

        SetToggleState(choose);
        InitPanel(StoreInfo.GetInfoByStoreType((int)skipType));
    }

    /// <summary>
    /// 更新toggle状态
    /// </summary>
    /// <param name="choose"></param>
    private void SetToggleState(int choose)
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            var txt = tabs[i].transform.FindChild("Label").GetComponent<UILabel>();
            if (choose == i)
            {
                tabs[i].Set(true);
                txt.effectStyle = UILabel.Effect.Outline;
                txt.effectColor = new Color(100/255f,53/255f,55/255f);
                txt.color = new Color(1, 237/255f, 213/255f);
            }
            else
            {
                tabs[i].Set(false);
                txt.effectStyle = UILabel.Effect.None;
                txt.color = new Color(100/255f,53/255f,55/255f);
            }
        }
    }

    void OnBuyCallBack(SocketMessage sm)
    {
        // On success, the reply's commodity id is wrapped in a StoreInfo so its config columns can
        // be read.
        var smp = SocketManager.GetInstance().DeserializeProtoBuf<SmPurchaseCommodity>(sm.data);
        if (smp.isOk)
        {
			StoreInfo p = new StoreInfo();
            p.id = smp.purchaseNum.commodityId;
            // Item types 2 and 3 open the reward panel; type 1 and other values show nothing.
            switch(p.itemType)
            {
                case 1:

                    break;
                case 2:
                RewardPanel.instance.showReward(p);
                    break;
                case 3:
                RewardPanel.instance.showReward(p);
                    break;
            }
            // Only limited commodities keep a purchase record. It is updated before the event
            // below so the rebuild reads the new count.
            if (p.frequency > 0)
            {
                GlobalDataManager.storeData.UpdatePurchList(smp.purchaseNum);
            }
            // Payload is [commodityId, remaining count]. It reaches every enabled StoreGrid and
            // this panel's OnPurchaseRefresh, so one purchase causes a full rebuild.
            MessageCenter.GetInstance().PostEvent("UpdatePurchaseNum", new int[] { smp.purchaseNum.commodityId, smp.purchaseNum.commodityNum });
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(smp.info, 1f);
        }
    }

    void OnPurchaseRefresh(object obj)
    {
        InitPanel(StoreInfo.GetInfoByStoreType((int)skipType));
    }

    void OnClickClose(GameObject go)
    {
        hide();
    }

    /// <summary>
    /// 生成购买格子
    /// </summary>
    private void InitPanel(List<StoreInfo> info)
    {
        var panel = scrollView.GetComponent<UIPanel>();
        float panelWidth = panel.width;
        float panelHeight = panel.height;
        if (grids == null)
        {
            grids = new List<StoreGrid>();
        }
        // Existing tiles are reused in index order. New ones are created only when the list
        // outgrows the pool, and extra tiles are hidden, never destroyed.
        if (info.Count >= grids.Count)
        {
            for (int i = 0; i < info.Count; i++)
            {

                GameObject newObj = null;
                StoreGrid newGrid = null;
                if (i >= grids.Count)
                {
                    newObj = ResouceHelper.AddUIWidget(scrollView.gameObject, "StoreGrid", typeof(StoreGrid));
                    newGrid = newObj.GetComponent<StoreGrid>();
                    ////新格子位置
                    int rowNum = i / lineCount;
                    // Only new tiles are positioned. Reused ones keep the slot for their index.
                    // Example with panel 660×480: i = 4 gives row 1 and column 1, so x = -330 +
                    // 110 + 220 = 0 and y = 240 - 120 - 240 = -120.
                    newGrid.transform.localPosition = new Vector2(panelWidth / 2 * -1 + gridWidth / 2 + gridWidth * (i % lineCount), panelHeight / 2 - gridHegiht / 2 - gridHegiht * rowNum);
                    newGrid.InitGird(info[i]);
                    grids.Add(newGrid);
                }
                else//已经存在了
                {
                    newGrid = grids[i];
                    newGrid.gameObject.SetActive(true);
                    newGrid.InitGird(info[i]);
                }
            }
        }
        else
        {
            for (int i = 0; i < grids.Count; i++)
            {
                StoreGrid newGrid = null;
                if (i < info.Count)
                {
                    newGrid = grids[i];
                    newGrid.gameObject.SetActive(true);
                    newGrid.InitGird(info[i]);
                }
                else
                {
                    grids[i].gameObject.SetActive(false);
                }
            }
        }
        // Clearing the clip offset together with restoring the saved position resets the view to
        // its initial scroll.
        panel.clipOffset = Vector2.zero;
        scrollView.transform.localPosition = historyScrollPosition;
    }

    public void ShowPanel()
    {
        int index = 0;
        // A value other than these four leaves index at 0 and the "down" object as it was, but
        // still loads that type's commodities.
        switch (skipType)
        {
            case StoreType.Jewel:
                down.SetActive(false);
                index = 0;
                break;
            case StoreType.Money:
                down.SetActive(false);
                index = 1;
                break;
            case StoreType.Arena:
                down.SetActive(true);
                index = 2;
                break;
            case StoreType.Tower:
                down.SetActive(true);
                index = 3;
                break;
        }

        SetToggleState(index);
        InitPanel(StoreInfo.GetInfoByStoreType((int)skipType));
    }
}
