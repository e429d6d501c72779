/*
 * Lists the player's mails on the left and shows the selected mail's text and attachments on the
 * right, with single and bulk attachment claiming. OnPanelAwake caches widgets and creates six
 * MailSprite rows plus a LoopScrollView2 that fills the rows through OnUpdateRow. A row click
 * posts "ChooseMailChange" with the mail id, and OnChooseMail turns that into ReadMail. Claims go
 * out as message 9002. The 9003 reply updates local mail states, posts "UpdateMail" for the rows
 * and re-reads the chosen mail.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.talneria.game.logic.messages;
using EmailMessage = com.talneria.game.logic.messages.EmailMessage;

/// <summary>
/// 邮件
/// </summary>
public class MailPanel : BasePanel
{
    private List<MailSprite> rows;
    private List<RewardGrid> grids;
    /// <summary>
    /// Null until a row is chosen; OnClickReceive claims this mail, and OnReceiveCallBack looks it
    /// up again by id.
    /// </summary>
    public EmailMessage.Mail chooseMail;

    private GameObject btn_close;
    private GameObject btn_Get;

    private UIScrollView scrollView;
    private UIPanel scrollPanel;
    private UIScrollView right_scrollView;
    private UIPanel right_panel;
    private UILabel txt_mailContent;
    private UIWidget itemContent;
    private GameObject btn_receive;
    private GameObject txt_read_tips;

    /// <summary>
    /// The right-hand scroll panel's size and position from the prefab, captured once so that
    /// ResetReadContentSize shrinks from them and restores them rather than from values it already
    /// changed.
    /// </summary>
    private Vector2 historyReadSize;
    private Vector2 historyPosition;

    private LoopScrollView2 loop;

    private Transform txt_title;
    private UILabel txt_desc;
    private UILabel txt_tips;

    private float rowLine = 140;

    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();
        btn_close = transform.FindChild("window/Top/btn_close").gameObject;
        btn_Get = transform.FindChild("btn_Get").gameObject;
        scrollView = transform.FindChild("content/Scroll View").GetComponent<UIScrollView>();
        scrollPanel = scrollView.GetComponent<UIPanel>();

        txt_title = transform.FindChild("window/Title");
        txt_desc = transform.FindChild("content/txt_desc").GetComponent<UILabel>();
        txt_tips = transform.FindChild("txt_tips").GetComponent<UILabel>();


        right_scrollView = transform.FindChild("mailContent/Scroll View").GetComponent<UIScrollView>();
        right_panel = transform.FindChild("mailContent/Scroll View").GetComponent<UIPanel>();
        txt_mailContent = transform.FindChild("mailContent/Scroll View/txt_value").GetComponent<UILabel>();
        itemContent = transform.FindChild("mailContent/itemContent").GetComponent<UIWidget>();
        btn_receive = transform.FindChild("mailContent/itemContent/btn_get").gameObject;
        txt_read_tips = transform.FindChild("mailContent/tips").gameObject;

        historyReadSize = new Vector2(right_panel.width, right_panel.height);
        historyPosition = right_scrollView.transform.localPosition;

        rows = new List<MailSprite>();
        // Six MailSprite rows are created once here and reused; InitRows never adds more.
        for (int i = 0; i < 6; i++)
        {
            rows.Add(ResouceHelper.AddUIWidget(scrollView.gameObject, "MailSprite", typeof(MailSprite)).GetComponent<MailSprite>());
        }

        loop = scrollView.gameObject.AddComponent<LoopScrollView2>();
        loop.width = 460;
        loop.height = 125;
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        MessageCenter.GetInstance().addObsever(9003, 2, OnReceiveCallBack);
        // Each listener added here is removed with the same delegate in OnPanelDisable; the
        // "FastEquip" handler belongs to packData and is attached only while this panel is
        // enabled.
        MessageCenter.GetInstance().AddEventListener("FastEquip", GlobalDataManager.packData.FastEquipCallBack);
        MessageCenter.GetInstance().AddEventListener("ChooseMailChange", OnChooseMail);
        MessageCenter.GetInstance().AddEventListener("UpdateMailData", OnMailUpdate);
        UIEventListener.Get(btn_close).onClick = OnClickClose;
        UIEventListener.Get(btn_Get).onClick = OnClickGet;
        UIEventListener.Get(btn_receive).onClick = OnClickReceive;
        InitPanel();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().removeObserver(9003, 2, OnReceiveCallBack);
        MessageCenter.GetInstance().RemoveEventListener("FastEquip", GlobalDataManager.packData.FastEquipCallBack);
        MessageCenter.GetInstance().RemoveEventListener("ChooseMailChange", OnChooseMail);
        MessageCenter.GetInstance().RemoveEventListener("UpdateMailData", OnMailUpdate);
        chooseMail = null;
    }

    private void InitPanel()
    {
        if (rows == null)
        {
            rows = new List<MailSprite>();
        }
        // Each refresh resets the right pane to the read-tips state with no text and no attachment
        // area, but chooseMail is kept.
        txt_mailContent.gameObject.SetActive(false);
        txt_read_tips.gameObject.SetActive(true);
        itemContent.gameObject.SetActive(false);
        InitRows();
    }

    private void InitRows()
    {
        List<EmailMessage.Mail> mails = GlobalDataManager.mailData.GetSortMails();
        // With no mails, every row is hidden and the empty-list text is shown; otherwise the rows
        // are left to LoopScrollView2, which receives the sorted list and OnUpdateRow.
        if (mails.Count <= 0)
        {
            txt_desc.gameObject.SetActive(true);
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].gameObject.SetActive(false);
            }
        }
        else
        {
            txt_desc.gameObject.SetActive(false);
            loop.Init(mails, OnUpdateRow, null);
        }
    }

    private void OnMailUpdate(object obj)
    {
        InitPanel();
    }

    private void OnUpdateRow(GameObject go, object obj)
    {
        MailSprite row = go.GetComponent<MailSprite>();
        // The `as` cast yields null for an item that is not a mail, and InitRowData then returns
        // without touching the row.
        row.InitRowData(obj as EmailMessage.Mail);
    }

    #region <ON_CLICK_CLOSE>
    private void OnClickClose(GameObject go)
    {
        UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel,
            PanelLayer.Bottom, typeof(MainPanel));
    }
    #endregion

    private void OnChooseMail(object obj)
    {
        if (obj != null)
        {
            // The payload is the mail id posted by MailSprite.OnClickRow, turned back into a
            // string for the lookup.
            EmailMessage.Mail mail = GlobalDataManager.mailData.GetMailByID(obj.ToString());
            ReadMail(mail);
        }
    }

    #region <ON_CLICK_GET>
    private void OnClickGet(GameObject go)
    {
        Debug.logger.Log("一键领取");
        EmailMessage.CmSyncReceiveAnnex cs = new EmailMessage.CmSyncReceiveAnnex();
        // Only mails with at least one attachment and annexState 1 are batched; annexState 1 is
        // also the only state in which ReadMail enables the receive button.
        for (int i = 0; i < GlobalDataManager.mailData.mails.Count; i++)
        {
            EmailMessage.Mail mail = GlobalDataManager.mailData.mails[i];
            if (mail.annex.annexElement.Count > 0 && mail.annexState == 1)
            {
                cs.id.Add(mail.id);
            }
        }

        // If no mail qualifies, no request is sent and client-language notice 1208 is shown
        // instead.
        if (cs.id.Count > 0)
        {
            SocketManager.GetInstance().SendMessage(9002, 2, cs, 9003);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1208), 1.0f);
        }
    }

    private void OnReceiveCallBack(SocketMessage msg)
    {
        EmailMessage.SmSyncReceiveAnnex res = SocketManager.GetInstance().DeserializeProtoBuf<EmailMessage.SmSyncReceiveAnnex>(msg.data);
        // On success, each returned id is set locally to annexState 2 and displayState 2, which
        // disables claiming and switches the row icon. The id list is then posted as "UpdateMail",
        // and MailSprite.UpdateRowData casts it to List<string>.
        if (res.bor)
        {
            Debug.logger.Log("提取成功！");
            for (int i = 0; i < res.id.Count; i++)
            {
                EmailMessage.Mail mail = GlobalDataManager.mailData.GetMailByID(res.id[i]);
                mail.annexState = 2;
                mail.displayState = 2;
            }
            MessageCenter.GetInstance().PostEvent("UpdateMail", res.id);

            // The open mail is looked up again by id and redrawn, so its receive button reflects
            // the new state; this is skipped when no mail is open.
            if (chooseMail != null)
            {
                chooseMail = GlobalDataManager.mailData.GetMailByID(chooseMail.id);
                ReadMail(chooseMail);
            }
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(res.info, 1.0f);
        }
    }
    #endregion

    #region <READ_MAIL>
    /// <summary>
    /// Grid widgets are only ever added, never removed; grids beyond the current mail's attachment
    /// count are hidden.
    /// </summary>
    public void ReadMail(EmailMessage.Mail mail)
    {
        // The mail is stored first so that OnClickReceive and OnReceiveCallBack can act on it
        // later. A mail without attachments updates only the text and layout; the grids and button
        // keep their old state, but they sit inside itemContent, which ResetReadContentSize hides.
        chooseMail = mail;
        if (txt_read_tips.activeSelf)
        {
            txt_read_tips.SetActive(false);
        }
        if (txt_mailContent.gameObject.activeSelf == false)
        {
            txt_mailContent.gameObject.SetActive(true);
        }
        bool isHasAnnex = mail.annex.annexElement.Count > 0;
        txt_mailContent.text = mail.content;
        ResetReadContentSize(isHasAnnex);
        if (isHasAnnex)
        {
            if (grids == null)
            {
                grids = new List<RewardGrid>();
            }

            for (int i = 0; i < mail.annex.annexElement.Count; i++)
            {
                if (i >= grids.Count)
                {
                    GameObject go = ResouceHelper.AddUIWidget(itemContent.gameObject, "RewardGrid", typeof(RewardGrid));
                    RewardGrid grid = go.GetComponent<RewardGrid>();
                    // Placement uses itemContent's current child count, so every child counts, not
                    // just grids; for example, width 600 with 3 children gives -300 + 60 + 240 =
                    // 0. A reused grid keeps the position it got when it was created.
                    float x = (itemContent.width / 2 * -1) + (60 + 120 * (itemContent.transform.childCount - 1));
                    go.transform.localPosition = new Vector3(x, 40);
                    grid.InitGrid(mail.annex.annexElement[i], true, false, false);
                    grids.Add(grid);
                }
                else
                {
                    grids[i].gameObject.SetActive(true);
                    grids[i].InitGrid(mail.annex.annexElement[i], true, false, false);
                }
            }
            for (int i = mail.annex.annexElement.Count; i < grids.Count; i++)
            {
                grids[i].gameObject.SetActive(false);
            }

            // annexState 1 shows text 1006 with the collider and colour enabled. Any other state
            // shows 1203 with the collider off and the sprite grayed, so clicks no longer reach
            // OnClickReceive.
            if (mail.annexState == 1)
            {
                MineUtil.SetValue(btn_receive.transform, StringUtil.readClientLanguage(1006));
                btn_receive.GetComponent<BoxCollider>().enabled = true;
                btn_receive.GetComponent<UISpriteSelf>().SetGray(false);
            }
            else
            {
                MineUtil.SetValue(btn_receive.transform, StringUtil.readClientLanguage(1203));
                btn_receive.GetComponent<BoxCollider>().enabled = false;
                btn_receive.GetComponent<UISpriteSelf>().SetGray(true);
            }

        }
    }

    private void ResetReadContentSize(bool isHasAnnex)
    {
        itemContent.gameObject.SetActive(isHasAnnex);
        if (isHasAnnex)
        {
            // With attachments, the panel loses itemContent's height and moves up by half of it;
            // for example, a saved height of 400 and an item height of 120 give a rect 280 high,
            // raised by 60.
            right_panel.SetRect(0, 0, historyReadSize.x, historyReadSize.y - itemContent.height);
            right_panel.transform.localPosition = new Vector2(historyPosition.x, historyPosition.y + itemContent.height / 2);
        }
        else
        {
            right_panel.SetRect(0, 0, historyReadSize.x, historyReadSize.y);
            right_panel.transform.localPosition = historyPosition;
        }
        // The label is pinned near the panel's top: its centre sits 3 plus half its own height
        // below the panel's half-height; for example, panel 280 and label 100 give 140 - 53 = 87.
        float y = right_panel.height / 2 - (3 + txt_mailContent.height / 2);
        txt_mailContent.transform.localPosition = new Vector3(txt_mailContent.transform.localPosition.x, y);
    }

    private void OnClickReceive(GameObject go)
    {
        // Only annexState 1 sends a claim; OnReceiveCallBack handles the reply through key 9003.
        if (chooseMail.annexState == 1)
        {
            EmailMessage.CmSyncReceiveAnnex cs = new EmailMessage.CmSyncReceiveAnnex();
            cs.id.Add(chooseMail.id);
            SocketManager.GetInstance().SendMessage(9002, 2, cs, 9003);
        }
    }
    #endregion
}
