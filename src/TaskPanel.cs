/*
 * Drives a two-tab task window: tab 0 shows daily tasks and tab 1 shows achievements. Child
 * objects are found once and the tab list is built from them, and the content views get their
 * components on awake. Each enable wires click handlers and message listeners, selects the daily
 * tab and refreshes both red dots. Each disable removes the handlers again and calls
 * taskData.canReceive. Either the close button or a skipUIEvent hides the window.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskPanel : BasePanel
{
    GameObject DailyTaskContent;
    GameObject AchivementContent;
    GameObject DailyTaskTitle;
    GameObject achivementTitle;
    GameObject btn_back;

    List<TagSelf> tags;

    protected override void InitComponent()
    {
        base.InitComponent();
        DailyTaskContent = transform.FindChild("DailyTaskContent").gameObject;
        AchivementContent = transform.FindChild("AchivementContent").gameObject;

        DailyTaskTitle = transform.FindChild("txt_dailyTask").gameObject;
        achivementTitle = transform.FindChild("txt_achivement").gameObject;

        btn_back = transform.FindChild("window/Top/btn_close").gameObject;

        // Runs after the content and title lookups because SetTags stores those objects in the
        // tags.
        SetTags();
    }

    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();
        DLLManager.instance.AddComponent(DailyTaskContent, typeof(DailyTaskContent));
        DLLManager.instance.AddComponent(AchivementContent, typeof(AchivementContent));
    }

    protected override void OnPanelStart()
    {
        base.OnPanelStart();
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        MessageCenter.GetInstance().AddEventListener("skipUIEvent", onSkipUI);
        MessageCenter.GetInstance().AddEventListener("checkDailyRedPoint", checkDailTaskRedPoint);
        MessageCenter.GetInstance().AddEventListener("checkAchivementRedPoint", checkAchivementRedPoint);
        // Assignment replaces any earlier click handler on each tag, and OnPanelDisable removes
        // the same delegates, so repeated enable and disable cycles don't stack handlers.
        for (int i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].go).onClick = TouchTags;
        }
        UIEventListener.Get(btn_back).onClick = onClickClose;
        // The window always opens on the daily tab, whichever tab was selected when it was last
        // hidden.
        TouchTags(tags[0].go);
        checkDailTaskRedPoint(null);
        checkAchivementRedPoint(null);
    }
    /// <summary>
    /// Serves both as a message listener and as a direct call, and the payload is ignored. The dot
    /// goes at offset (26, 38) on the daily tag while a daily task can be claimed and is removed
    /// otherwise.
    /// </summary>
    void checkDailTaskRedPoint(object o)
    {
        if (GlobalDataManager.taskData.canReceiveDailyTask())
        {
            ResouceHelper.AddPoint(tags[0].go, new Vector2(26f, 38f));
        }
        else
        {
            ResouceHelper.RemovePoint(tags[0].go);
        }
    }

    void checkAchivementRedPoint(object o)
    {
        if (GlobalDataManager.taskData.canReceiveAchivement())
        {
            ResouceHelper.AddPoint(tags[1].go, new Vector2(26f, 38f));
        }
        else
        {
            ResouceHelper.RemovePoint(tags[1].go);
        }
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        MessageCenter.GetInstance().RemoveEventListener("skipUIEvent", onSkipUI);
        MessageCenter.GetInstance().RemoveEventListener("checkDailyRedPoint", checkDailTaskRedPoint);
        MessageCenter.GetInstance().RemoveEventListener("checkAchivementRedPoint", checkAchivementRedPoint);
        for (int i = 0; i < tags.Count; i++)
        {
            UIEventListener.Get(tags[i].go).onClick -= TouchTags;
        }

        UIEventListener.Get(btn_back).onClick -= onClickClose;
        GlobalDataManager.taskData.canReceive();
    }

    void onSkipUI(object o)
    {
        hide();
    }

    void onClickClose(GameObject go)
    {
        hide();
    }


    /// <summary>
    /// Activates the highlight, content and optional title of the clicked tag and deactivates those
    /// of every other tag. An object matching no tag leaves all of them hidden.
    /// </summary>
    void TouchTags(GameObject go)
    {
        foreach (TagSelf tag in tags)
        {
            if (go == tag.go)
            {
                tag.hightLight.SetActive(true);
                tag.container.SetActive(true);
                if (tag.extarGo != null)
                {
                    tag.extarGo.SetActive(true);
                }
            }
            else
            {
                tag.hightLight.SetActive(false);
                tag.container.SetActive(false);

                if (tag.extarGo != null)
                {
                    tag.extarGo.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Order matters: the red-dot handlers address the daily tag as index 0 and the achievement tag
    /// as index 1.
    /// </summary>
    void SetTags()
    {
        tags = new List<TagSelf>();
        TagSelf tag = new TagSelf();
        tag.go = transform.FindChild("Tag/btn_dailyTask").gameObject;
        tag.hightLight = transform.FindChild("Tag/btn_dailyTask/hightlight").gameObject;
        tag.container = DailyTaskContent;
        tag.extarGo = DailyTaskTitle;
        tags.Add(tag);

        tag = new TagSelf();
        tag.go = transform.FindChild("Tag/btn_achivement").gameObject;
        tag.hightLight = transform.FindChild("Tag/btn_achivement/hightlight").gameObject;
        tag.container = AchivementContent;
        tag.extarGo = achivementTitle;
        tags.Add(tag);
    }
}
