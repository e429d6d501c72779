/*
 * Lists competitive battle reports in a recycled scroll list. On enable it registers an observer
 * for message 12002 and sends a type 1 report request on 12001. When the reply's type is also 1,
 * its report list is handed to LoopScrollView2, which calls OnRowUpdate to bind each reused row
 * object to one report. Disabling the panel removes the observer.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using com.game.module;
using System;

public class BattleResultPanel : BasePanel {


    private UIScrollView scrollView;
    private LoopScrollView2 loopView;

    List<BattleResultSprite> rows;

    protected override void InitComponent()
    {
        base.InitComponent();

        scrollView = transform.FindChild("Scroll View").GetComponent<UIScrollView>();
        // The loop view goes on the scroll view's own object because it treats that object's
        // children as its row pool and reads its UIScrollView.
        loopView = DLLManager.instance.AddComponent(scrollView.gameObject, typeof(LoopScrollView2)) as LoopScrollView2;
        rows = new List<BattleResultSprite>();

        // Every existing child row gets a BattleResultSprite, because OnRowUpdate fetches that
        // component from whichever row object the loop view passes back.
        for (int i = 0; i < scrollView.transform.childCount; i++)
        {

            rows.Add(scrollView.transform.GetChild(i).gameObject.AddComponent<BattleResultSprite>());

        }

    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();

        // The observer is registered before the request is sent, so the reply on 12002 has a
        // handler waiting.
        MessageCenter.GetInstance().addObsever(12002, 2, OnSendBattleDataCallBack);

        SendBattleData();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();

        MessageCenter.GetInstance().removeObserver(12002, 2, OnSendBattleDataCallBack);

    }

    /// <summary>
    /// ue53d1u9001u6218u6597u62a5u544au8bf7u6c42
    /// </summary>
    private void SendBattleData()
    {
        com.talneria.game.logic.messages.BattleReportMessage.CmGetBattleReport message = new com.talneria.game.logic.messages.BattleReportMessage.CmGetBattleReport();

        message.type = 1;


        SocketManager.GetInstance().SendMessage((short)12001, 2, message, (short)12002);
    }

    /// <summary>
    /// 接收战斗报告回调
    /// </summary>
    /// <param name="sm"></param>
    private void OnSendBattleDataCallBack(SocketMessage sm)
    {

        com.talneria.game.logic.messages.BattleReportMessage.SmGetBattleReport response = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.BattleReportMessage.SmGetBattleReport>(sm.data);


        // Replies of any other type are ignored and leave the list as it was.
        if (response.type == 1)
        {

            InitPanel(response.battleReportByCompetitiveModelData);
        }
    }

    private void InitPanel(List<com.talneria.game.logic.messages.BattleReportMessage.BattleReportByCompetitiveModelData> data) {


        // Both sizes must be set before Init, which reads height to decide whether scrolling is
        // needed and uses it as the vertical step between rows.
        loopView.height = 115;
        loopView.width = 600;
        loopView.Init(data, OnRowUpdate);



    }

    private void OnRowUpdate(GameObject go,System.Object obj)
    {

        BattleResultSprite sprite = go.GetComponent<BattleResultSprite>();
        // An object of any other type, or null, becomes null here, and InitSprite returns early on
        // null.
        com.talneria.game.logic.messages.BattleReportMessage.BattleReportByCompetitiveModelData data = obj as com.talneria.game.logic.messages.BattleReportMessage.BattleReportByCompetitiveModelData;

        sprite.InitSprite(data);


    }
    
}
