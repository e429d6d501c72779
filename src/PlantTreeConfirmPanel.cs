/*
 * Confirms unlocking the land whose id is in PlantMainPanel.chooseLandID, either by starting a
 * battle or by paying diamonds. Enabling the panel wires both buttons, subscribes to the unlock
 * reply and fills in the price; disabling it unsubscribes again. A buy click sends an unlock
 * request only when the role holds at least the configured diamond price. On a successful reply
 * the land is marked open in the plant activity data and the panel hides; otherwise the server's
 * message is shown.
 */
using UnityEngine;
using com.talneria.game.logic.messages.ActivityMessage;


public class PlantTreeConfirmPanel:BasePanel {

    private UILabel txt_desc;

    private GameObject btn_left_fight;

    private GameObject btn_right_buy;

    #region 初始化
    protected override void InitComponent()
    {
        base.InitComponent();
        txt_desc = transform.FindChild("txt_desc").GetComponent<UILabel>();
        btn_left_fight = transform.FindChild("left/btn_fighting").gameObject;
        btn_right_buy = transform.FindChild("right/btn_buy").gameObject;
    }


    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(btn_left_fight).onClick = OnClickFight;
        UIEventListener.Get(btn_right_buy).onClick = OnClickBuy;
        // Listens on the same id pair that OnClickBuy names as the expected reply to its request,
        // so OnOpenLandCallBack receives the unlock result.
        MessageCenter.GetInstance().addObsever(2012, 2, OnOpenLandCallBack);
        InitPanel();
    }

    #endregion

    protected override void OnPanelDisable() {
        base.OnPanelDisable();
        MessageCenter.GetInstance().removeObserver(2012, 2, OnOpenLandCallBack);
    }

    private void InitPanel() {
        // The price label uses GetJewel, which shows 0 when chooseLandID is -1.
        btn_right_buy.transform.FindChild("txt_price").GetComponent<UILabel>().text = PlantLandInfo.GetJewel(PlantMainPanel.chooseLandID).ToString();
    }
    /// <summary>
    /// 去战斗
    /// </summary>
    /// <param name="go"></param>
    private void OnClickFight(GameObject go)
    {
        // While isZS is set, a message is shown and no battle request is sent.
        if (FightManager.instance.isZS)
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1912), 1f);
            return;
        }
        FightManager.instance.SendStartBattle(4, string.Empty, PlantMainPanel.chooseLandID);
    }
    /// <summary>
    /// 购买
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBuy(GameObject go) {
        if (GlobalDataManager.roleData.moneyJewel >= PlantLandInfo.GetJewel(PlantMainPanel.chooseLandID))
        {
            CmJewelOpenLand mgs = new CmJewelOpenLand();
            mgs.landId = PlantMainPanel.chooseLandID;
            // The last argument, 2012, is the reply id the panel subscribed to in OnPanelEnable.
            SocketManager.GetInstance().SendMessage(2011, 2, mgs, 2012);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1114), 1f);
        }      
    }
    /// <summary>
    /// 解锁回调
    /// </summary>
    /// <param name="sm"></param>
    private void OnOpenLandCallBack(SocketMessage sm) {
        SmJewelOpenLand sp = SocketManager.GetInstance().DeserializeProtoBuf<SmJewelOpenLand>(sm.data);
        if (sp.bor) {
            // Activity id 2 holds the PlantTreeData; UnLockLand also posts UpdateLandData so views
            // showing the lands redraw.
            PlantTreeData data = GlobalDataManager.activityData.getActivityDataById(2) as PlantTreeData;
            data.UnLockLand(sp.landId);
            hide();
        }
        else {
            FeedBackPanel.instance.ShowPanel(sp.info, 1f);
        }
    }
}
