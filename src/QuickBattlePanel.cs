/*
 * Confirmation dialog for a quick battle. On enable it binds the two buttons, subscribes to
 * SM_QUICK_BATTLE replies and builds the cost text; on disable it unsubscribes, so replies are
 * handled only while the panel is enabled. OK sends the request while under the limit and
 * otherwise shows feedback text. A successful reply shows an exp, gold and equipment summary and
 * closes the panel, and a failed one shows the server's info text.
 */
using com.talneria.game.logic.messages.CheckpointMessage;
using UnityEngine;

public class QuickBattlePanel : BasePanel
{
    GameObject btn_cancel;
    GameObject btn_ok;
    /// <summary>
    /// Set by InitPanel and read by OnClickOK.
    /// </summary>
    private bool isMax = false;
	UILabel txt_title;
    Transform txt_content;

    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();
        btn_cancel = transform.FindChild("btn_cancel").gameObject;
        btn_ok = transform.FindChild("btn_ok").gameObject;
		txt_title = transform.FindChild ("SkinPanel/bg/Label").GetComponent<UILabel>();
        txt_content = transform.FindChild("content");
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(btn_ok).onClick = OnClickOK;
        UIEventListener.Get(btn_cancel).onClick = OnClickCancel;
        MessageCenter.GetInstance().addObsever((short)MsgType.SM_QUICK_BATTLE, 2, QuickBattleCallBack);
        InitPanel();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().removeObserver((short)MsgType.SM_QUICK_BATTLE, 2, QuickBattleCallBack);
    }

    private void InitPanel()
    {
        // The next battle number is quickBattleCount + 1, checked against the table's row count:
        // with 5 rows, a count of 5 gives 6 > 5 and takes the max branch, while a count of 4
        // prices row "5".
        if (GlobalDataManager.chapterData.quickBattleCount + 1 > ConfigDataHelper.GetInstance().GetTable(ConfigName.quickBattleTemplate).rowList.Count)
        {
            isMax = true;
            // In the max branch, the price and the shown number come from the current count, not
            // the next one.
            int price = int.Parse(ConfigDataHelper.GetInstance().GetValue(ConfigName.quickBattleTemplate, GlobalDataManager.chapterData.quickBattleCount.ToString(), columnName.金额));
            // Uses the first system-setting row whose 设置类型 is "1"; its 参数 fills the second
            // placeholder.
            RowData rowData = ConfigDataHelper.GetInstance().getRowDataByKeyValue(ConfigName.checkpointSysSetingTemplate, columnName.设置类型, "1")[0];
            string csod = ConfigDataHelper.GetInstance().GetValue(rowData, columnName.参数);
            // Placeholders are filled in order: price, the 参数 value, then the battle number.
            string msg = StringUtil.replaceString(StringUtil.readClientLanguage(1002), new object[] { price, csod, GlobalDataManager.chapterData.quickBattleCount });
            MineUtil.SetValue(txt_content, msg);
        }
        else
        {
            int price = int.Parse(ConfigDataHelper.GetInstance().GetValue(ConfigName.quickBattleTemplate, (GlobalDataManager.chapterData.quickBattleCount + 1).ToString(), columnName.金额));
            RowData rowData = ConfigDataHelper.GetInstance().getRowDataByKeyValue(ConfigName.checkpointSysSetingTemplate, columnName.设置类型, "1")[0];
            string csod = ConfigDataHelper.GetInstance().GetValue(rowData, columnName.参数);
            string msg = StringUtil.replaceString(StringUtil.readClientLanguage(1002), new object[] { price, csod, (GlobalDataManager.chapterData.quickBattleCount + 1) });
            MineUtil.SetValue(txt_content, msg);
        }
    }

    private void OnClickOK(GameObject go)
    {
        if (!isMax)
        {
            // Sends no body and names SM_QUICK_BATTLE as the reply, which arrives through the
            // observer registered in OnPanelEnable.
            SocketManager.GetInstance().SendMessage((short)MsgType.CM_QUICK_BATTLE, 2, (short)MsgType.SM_QUICK_BATTLE);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1000));
        }
    }

    private void OnClickCancel(GameObject go)
    {
        hide();
    }

    private void QuickBattleCallBack(SocketMessage sm)
    {
        // The reply payload in sm.data is decoded as a protobuf SmQuickBattle.
        SmQuickBattle smQuickBattle = SocketManager.GetInstance().DeserializeProtoBuf<SmQuickBattle>(sm.data);
        if (smQuickBattle.bor)
        {
            string txt = string.Empty;
            txt =  StringUtil.replaceString(StringUtil.readClientLanguage(1001), new object[] { smQuickBattle.sumExp, smQuickBattle.sumGold ,smQuickBattle.equipNum});
            AtkChangePanel.instance.ShowPanel(txt);
            // InitPanel rereads chapterData before hiding, so the text matches whatever count
            // chapterData holds at that moment.
            InitPanel();
            hide();
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(smQuickBattle.info);
        }
    }
}
