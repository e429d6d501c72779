/*
 * Draws one row of the mail list and reports clicks on it. InitRowData binds the row to a mail id
 * and fills the title, the sender text and the read-state icon. A click sends a see-mail message
 * and posts "ChooseMailChange" with the id; every enabled row listens to that event to set its own
 * background, and the mail panel uses it to open the mail. "UpdateMail" events refresh the row
 * when its id is in the posted list.
 */
using System;
using com.talneria.game.logic.messages;
using EmailMessage = com.talneria.game.logic.messages.EmailMessage;
using System.Collections.Generic;
using UnityEngine;

public class MailSprite : MonoBehaviour
{
    /// <summary>
    /// Set by InitRowData; every event and click looks the mail up through this id, so a row reused
    /// for another mail follows the new id.
    /// </summary>
    public string mailID;

    private UISprite icon;
    private UILabel txt_mailTitle;
    private UILabel txt_form;
    private UILabel txt_date;
    private UISprite bg;

    void Awake()
    {
        icon = transform.FindChild("iconGrid/icon").GetComponent<UISprite>();
        txt_mailTitle = transform.FindChild("txt_mailTitle").GetComponent<UILabel>();
        txt_form = transform.FindChild("txt_Form").GetComponent<UILabel>();
        txt_date = transform.FindChild("txt_date").GetComponent<UILabel>();

        bg = transform.GetComponent<UISprite>();
    }

    void OnEnable()
    {
        // Listeners are attached on enable and removed on disable, so hidden rows ignore selection
        // and update events.
        UIEventListener.Get(gameObject).onClick = OnClickRow;
        MessageCenter.GetInstance().AddEventListener("UpdateMail", UpdateRowData);
        MessageCenter.GetInstance().AddEventListener("ChooseMailChange", OnChooseMailChange);
    }

    void OnDisable()
    {
        MessageCenter.GetInstance().RemoveEventListener("UpdateMail", UpdateRowData);
        MessageCenter.GetInstance().RemoveEventListener("ChooseMailChange", OnChooseMailChange);
    }

    private void OnClickRow(GameObject go)
    {
        EmailMessage.CmSeeMail mail = new EmailMessage.CmSeeMail();
        mail.id = mailID;
        SocketManager.GetInstance().SendMessage(9001, 2, mail, -1);
        
        // The local mail is marked displayState 2 at once and its icon is redrawn, without waiting
        // for any server reply.
        EmailMessage.Mail _mail = GlobalDataManager.mailData.GetMailByID(mailID);
        MessageCenter.GetInstance().PostEvent("ChooseMailChange", mailID);
        _mail.displayState = 2;
        ResfreshState(_mail);
    }

    private string CountDate(long time)
    {
        string leftHour = string.Empty;
        long tmp = time + (7 * 24 * 60 * 60 * 1000);

        long lTime = tmp * 10000 + new DateTime(1970, 1, 1, 0, 0, 0).Ticks;
        DateTime endTime = new DateTime(lTime).AddHours(8);
        System.DateTime now = System.DateTime.UtcNow;
        TimeSpan left = endTime.Subtract(now);

        if (left.Days > 0)
        {
            leftHour = StringUtil.replaceString(StringUtil.readClientLanguage(1131), left.Days);
        }
        else if(left.Hours > 0)
        {
            leftHour = StringUtil.replaceString(StringUtil.readClientLanguage(1131), left.Hours);
        }
        else if (left.Seconds > 0)
        {
            leftHour = StringUtil.replaceString(StringUtil.readClientLanguage(1131), left.Seconds);
        }
        return leftHour;
    }

    private void ResfreshState(EmailMessage.Mail mail)
    {
        // displayState 2 and displayState 1 pick two different icon sprites; any other value
        // leaves the current icon unchanged.
        if (mail.displayState == 2)
        {
            MineUtil.SetSprite(icon, "atlaes_newpublic|NewPublicAtlas", "jiuyj");
        }
        //未读
        else if (mail.displayState == 1)
        {
            MineUtil.SetSprite(icon, "atlaes_newpublic|NewPublicAtlas", "xinyj");
        }
    }

    private void UpdateRowData(object data)
    {
        // The payload must be a List<string>, as MailPanel.OnReceiveCallBack posts it; any other
        // type makes the cast throw InvalidCastException.
        List<string> list = (List<string>)data;
        if (list.Contains(mailID))
        {
            EmailMessage.Mail mail = GlobalDataManager.mailData.GetMailByID(mailID);
            txt_mailTitle.text = mail.title;
            txt_form.text = StringUtil.readClientLanguage(1207);

            ResfreshState(mail);
        }
    }

    public void InitRowData(EmailMessage.Mail mail)
    {
        if (mail == null)
        {
            return;
        }

        mailID = mail.id;
        txt_mailTitle.text = mail.title;
        txt_form.text = StringUtil.readClientLanguage(1207);
        txt_date.gameObject.SetActive(false);
        ResfreshState(mail);
    }

    private void OnChooseMailChange(object obj)
    {
        string itemId = obj.ToString();
        // Each row compares the posted id with its own, so only a matching row gets the
        // highlighted background and every other row gets the plain one.
        if (itemId != null && mailID == itemId)
        {
            MineUtil.SetSprite(bg, "atlaes_newpublic|NewPublicAtlas", "youjiandi_c");
        }
        else
        {
            MineUtil.SetSprite(bg, "atlaes_newpublic|NewPublicAtlas", "youjiandi_b");
        }
    }

}
