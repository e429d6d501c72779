/*
 * Window with two tabs: smelting (SmeltWidget) and forging (SmeltMakewidget). InitComponent
 * attaches both components and builds the tag list. TouchTags sets the title, checks a UI
 * condition before opening the forging tab, then toggles each tab's highlight and container.
 * Because selectGo is set back to the first tag, each opening of the window starts on the smelting
 * tab.
 */
using UnityEngine;
using com.talneria.game.logic.messages.ItemMessage;
using ProtoBuf;
using System.Collections.Generic;

public class SmeltPanel : BasePanel
{
    GameObject btn_close;
    UILabel title;
    GameObject selectGo;
    private List<TagSelf> tags = new List<TagSelf>();



    protected override void InitComponent()
    {
        base.InitComponent();
        btn_close = transform.FindChild("window1/Top/btn_close").gameObject;
        transform.FindChild("SmeltWidget").gameObject.AddComponent<SmeltWidget>();
        transform.FindChild("SmeltMakewidget").gameObject.AddComponent<SmeltMakewidget>();
        title = transform.FindChild("window1/Top/Title/txt_value").GetComponent<UILabel>();

        GetTags();
        // Default tab used by OnPanelEnable.
        selectGo = tags[0].go;
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        for (int i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].go).onClick = TouchTags;
        }
        UIEventListener.Get(btn_close).onClick = BtnClose;
        TouchTags(selectGo);
    }



    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        for (int i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].go).onClick -= TouchTags;
        }
        selectGo = tags[0].go;
    }
    private void BtnClose(GameObject go)
    {
        hide();
    }
    private void TouchTags(GameObject go)
    {
        if (go == tags[0].go)
        {
            title.text = "熔炼";
        }
        if (go == tags[1].go)
        {
            // If the condition check fails, the method returns before any highlight or container
            // changes, so the current tab stays visible.
            if (!GotoUitl.checkUICondition(500, true))
            {
                return;
            }
            title.text = "打造";
        }
        // Exactly one tag's highlight and container are active afterwards.
        for(int i = 0; i < tags.Count; i++)
        {
            if (go == tags[i].go)
            {
                tags[i].hightLight.SetActive(true);
                tags[i].container.SetActive(true);
            }
            else
            {
                tags[i].hightLight.SetActive(false);
                tags[i].container.SetActive(false);
            }
        }
        // Set back to the first tag after every switch, so the next enable opens the smelting tab.
        selectGo = tags[0].go;
    }
    

    private void GetTags()
    {
        tags = new List<TagSelf>();

        TagSelf tag1 = new TagSelf();
        tag1.go = this.transform.FindChild("Tag/btn_up").gameObject;
        tag1.hightLight = this.transform.FindChild("Tag/btn_up/hightlight").gameObject;
        tag1.container = transform.FindChild("SmeltWidget").gameObject;
        tags.Add(tag1);

        TagSelf tag2 = new TagSelf();
        tag2.go = this.transform.FindChild("Tag/btn_down").gameObject;
        tag2.hightLight = this.transform.FindChild("Tag/btn_down/hightlight").gameObject;
        tag2.container = transform.FindChild("SmeltMakewidget").gameObject;
        tags.Add(tag2);
    }
}
