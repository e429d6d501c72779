/*
 * Shows one mail in a standalone panel whose close button doubles as the claim button.
 * OnPanelAwake sets the static instance and records the scroll view's and the item area's prefab
 * size and position; callers then use instance.InitPanel to fill the title, text and attachment
 * grids. While the panel is enabled it observes reply 9003: on success it marks the returned mails
 * claimed and posts "UpdateMailData", which the mail list handles by redrawing. Disabling hides
 * every grid, so the next InitPanel shows only the grids it reactivates.
 */
using com.talneria.game.logic.messages;
using EmailMessage = com.talneria.game.logic.messages.EmailMessage;
using System.Collections.Generic;
using UnityEngine;

public class ReadMailPanel : BasePanel
{
    /// <summary>
    /// Assigned in OnPanelAwake, so it stays null until the panel has been created once.
    /// </summary>
    public static ReadMailPanel instance;
    private EmailMessage.Mail data;
    private bool isHasAnnex;
    private List<RewardGrid> grids;
    private GameObject btn_close;
    private UIScrollView scrollView;
    private Transform itemContent;
    private UISprite content;

    private Transform txt_title;
    private UILabel txt_item;
    private UILabel txt_content;

    private Vector2 scrollViewSize;
    private Vector2 scrollViewPos;
    private Vector2 itemContentSize;
    /// <summary>
    /// Horizontal step between attachment grids in InitPanel.
    /// </summary>
    private float lineWidth = 100;

    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();
        instance = this;
        btn_close = transform.FindChild("btn_close").gameObject;
        scrollView = transform.FindChild("content/Scroll View").GetComponent<UIScrollView>();
        scrollView.GetComponent<UIPanel>().depth = 11;
        content = transform.FindChild("content").GetComponent<UISprite>();
        itemContent = transform.FindChild("content/itemContent");
        txt_title = transform.FindChild("SkinPanel/bg/Label");
        txt_item = transform.FindChild("content/itemContent/txt_item").GetComponent<UILabel>();
        txt_content = scrollView.transform.FindChild("txt_value").GetComponent<UILabel>();
        // Sizes and position are captured once from the prefab layout, so InitPanel can restore
        // them after a mail without attachments has resized the scroll view.
        scrollViewSize = new Vector2(scrollView.GetComponent<UIPanel>().width, scrollView.GetComponent<UIPanel>().height);
        scrollViewPos = scrollView.transform.localPosition;
        itemContentSize = new Vector2(itemContent.GetComponent<UIPanel>().width, itemContent.GetComponent<UIPanel>().height);
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(btn_close).onClick = OnClickClose;
        MessageCenter.GetInstance().addObsever(9003, 2, OnReceiveCallBack);
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().removeObserver(9003, 2, OnReceiveCallBack);
        HideGrids();
    }

    public void InitPanel(EmailMessage.Mail mail)
    {
        if (grids == null)
        {
            grids = new List<RewardGrid>();
        }
        data = mail;
        txt_title.GetComponent<UILabel>().text = data.title;
        txt_content.text = mail.content;
        isHasAnnex = mail.annex.annexElement.Count > 0;
        if (isHasAnnex)
        {
            for (int i = 0; i < mail.annex.annexElement.Count; i++)
            {
                RewardGrid grid = null;
                // Existing grids are reactivated and reused in order. New ones are created only
                // when the mail has more attachments than any earlier mail, and each gets 0.9
                // scale once, at creation.
                if (grids.Count > i)
                {
                    grid = grids[i];
                    grid.gameObject.SetActive(true);
                }
                else
                {
                    GameObject go = ResouceHelper.AddUIWidget(itemContent.gameObject, "RewardGrid", typeof(RewardGrid));
                    grid = go.GetComponent<RewardGrid>();
                    grids.Add(grid);
                    grid.transform.localScale = new Vector2(0.9f, 0.9f);
                }
                grid.InitGrid(mail.annex.annexElement[i], true, false, false);
                // Positions are recomputed on every call as -itemContentSize.x / 2 + (i + 1) *
                // lineWidth; for example, width 500 gives -150, -50 and 50 for the first three
                // grids.
                grid.transform.localPosition = new Vector2(itemContentSize.x / 2 * -1 + (i + 1) * lineWidth, -10f);
            }
            itemContent.gameObject.SetActive(true);
            scrollView.transform.localPosition = scrollViewPos;
            scrollView.GetComponent<UIPanel>().SetRect(0, 0, scrollViewSize.x, scrollViewSize.y);
            // annexState 1 labels the close button with text 1006, so clicking it claims the
            // attachments; otherwise the button shows 1130 and only closes.
            if (mail.annexState == 1)
            {    
                MineUtil.SetValue(btn_close.transform, StringUtil.readClientLanguage(1006));
            }
            else
            {
                MineUtil.SetValue(btn_close.transform, StringUtil.readClientLanguage(1130));
            }
        }
        else
        {
            // Without attachments, the item area is hidden, and the scroll view moves to the
            // origin and takes the content sprite's full size.
            itemContent.gameObject.SetActive(false);
            scrollView.transform.localPosition = Vector3.zero;
            scrollView.GetComponent<UIPanel>().SetRect(0, 0, content.width, content.height);
            MineUtil.SetValue(btn_close.transform, StringUtil.readClientLanguage(1130));
        }
    }

    private void HideGrids()
    {
        for (int i = 0; i < grids.Count; i++)
        {
            grids[i].gameObject.SetActive(false);
        }
    }

    private void OnReceiveCallBack(SocketMessage msg)
    {
        EmailMessage.SmSyncReceiveAnnex res = SocketManager.GetInstance().DeserializeProtoBuf<EmailMessage.SmSyncReceiveAnnex>(msg.data);
        if (res.bor)
        {
            MessageCenter.GetInstance().PostEvent("UpdateMailData", null);
            for (int i = 0; i < res.id.Count; i++)
            {
                EmailMessage.Mail mail = GlobalDataManager.mailData.GetMailByID(res.id[i]);
                mail.annexState = 2;
                hide();
            }

        }
        else
        {
            FeedBackPanel.instance.ShowPanel(res.info, 1.0f);
        }
    }

    private void OnClickClose(GameObject go)
    {
        // Only a mail with attachments and annexState 1 sends a claim; the panel then stays open
        // until a successful 9003 reply hides it. On a failed reply it shows feedback and stays
        // open, and in every other case it hides at once.
        if (!isHasAnnex)
        {
            hide();
        }
        else
        {
            if (data.annexState == 1)
            {
                EmailMessage.CmSyncReceiveAnnex cs = new EmailMessage.CmSyncReceiveAnnex();
                cs.id.Add(data.id);
                SocketManager.GetInstance().SendMessage(9002, 2, cs, 9003);
            }
            else
            {
                hide();
            }
        }
    }
}
