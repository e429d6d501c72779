using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Activity hall view. Its icons and contents are keyed by activityId and kept in step with the
/// updateType flags in GlobalDataManager.activityData.
/// </summary>
public class ActivityPanel : BasePanel
{

    private GameObject icon;

    private Dictionary<int, GameObject> contents = new Dictionary<int, GameObject>();

    private Dictionary<int, GameObject> icons = new Dictionary<int, GameObject>();

    private List<GameObject> destoryIcons = new List<GameObject>();
    private List<GameObject> destoryContents = new List<GameObject>();

 

    protected override void InitComponent()
    {
        base.InitComponent();

        icon = this.transform.FindChild("icon").gameObject;

    }

    protected override void OnPanelAwake()
    {
        base.OnPanelAwake();

    }

    protected override void OnPanelStart()
    {
        base.OnPanelStart();
    }

    /// <summary>
    /// Listeners are registered only while the panel is enabled. OnPanelDisable removes the same
    /// pair.
    /// </summary>
    protected override void OnPanelEnable()
    {


        base.OnPanelEnable();

        MessageCenter.GetInstance().AddEventListener("ActivityUIChange", updateActivity);
        MessageCenter.GetInstance().AddEventListener("activityTipsEvent", refreshTips);

    }

    protected override void OnPanelDisable()
    {

        base.OnPanelDisable();

        MessageCenter.GetInstance().RemoveEventListener("ActivityUIChange", updateActivity);
        MessageCenter.GetInstance().RemoveEventListener("activityTipsEvent", refreshTips);
    }

    private void initIcon()
    {
    }

    private GameObject addIcon(int activityId)
    {
        return null;
    }

    private void addContent(BaseActivityData data) {

    }

    private void onClickIcon(GameObject go) {

    }

    private void refreshTips(object obj)
    {
    }

    /// <summary>
    /// The lock screen blocks input during the rebuild and is hidden on both exit paths.
    /// </summary>
    private void updateActivity(object obj) {

        GameManager.ShowLockScreen();
        bool hasUpdate = false;
        //刷新ActivityContentData,判断是否ICON上是否显示

        Dictionary<int, BaseActivityData> temp = GlobalDataManager.activityData.activityDatas;

        foreach (KeyValuePair<int, BaseActivityData> pair in temp)
        {
            int type = pair.Value.updateType;

            switch (type)
            {
                case ActivityData.type_normal:

                    break;

                case ActivityData.type_newAdd:
                    addIcon(pair.Key);
                    addContent(pair.Value);
                    pair.Value.updateType = ActivityData.type_normal;
                    hasUpdate = true;
                    break;

                // Views are queued here and destroyed after the loop. Both maps drop the key right
                // away.
                case ActivityData.type_remove:
                    if (icons.ContainsKey(pair.Key)) {
                        destoryIcons.Add(icons[pair.Key]);
                    }
                    if (contents.ContainsKey(pair.Key)) {
                        destoryContents.Add(contents[pair.Key]);
                        contents.Remove(pair.Key);
                    }
                    icons.Remove(pair.Key);
                    hasUpdate = true;
                    break;
            }
        }

        //如果没有更新什么
        if (!hasUpdate)
        {
            GameManager.HideLockScreen();
            return;
        }

        // After any removal, the first activity in data order is opened.
        if (destoryIcons.Count > 0) {

            //打开第一个
            GameObject firstIcon;
            if (icons.TryGetValue(GlobalDataManager.activityData.getFirstActivity(), out firstIcon)) {
                onClickIcon(firstIcon);
            }

        }

        for (int i = 0; i < destoryIcons.Count; i++) {

            UnityEngine.Object.Destroy(destoryIcons[i]);
        }

        for (int i = 0; i < destoryContents.Count; i++)
        {

            UnityEngine.Object.Destroy(destoryContents[i]);
        }


        // The queues are fields reused across calls, so they are emptied after each pass.
        destoryIcons.Clear();
        destoryContents.Clear();

        sortIcon();

        // Must come last: removed entries stay in the data until their views are gone, so the
        // type_remove pass above can find them.
        GlobalDataManager.activityData.removeData();

        GameManager.HideLockScreen();
    }

    private void sortIcon()
    {
        if (icons.Count <= 0)
            return;
    }

}
