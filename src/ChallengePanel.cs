using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Challenge screen. It lists activities with showType 2, in activityDatas order, one preset
/// scroll-view child slot each.
/// </summary>
public class ChallengePanel : BasePanel
{

    public List<BaseActivityData> activitys;

    protected override void InitComponent()
    {
        base.InitComponent();

        sv = this.transform.FindChild("Scroll View");

        close = transform.FindChild("bg/close").gameObject;

        // Snapshot taken when components are initialised. Later changes to activityDatas do not
        // reach it.
        activitys = new List<BaseActivityData>();

        foreach (var item in GlobalDataManager.activityData.activityDatas)
        {
            if (item.Value.showType == 2)
            {
                activitys.Add(item.Value);
            }
        }


        InitIcon();
    }

    //绑定事件
    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();

        sv.GetComponent<UIScrollView>().ResetPosition();

        UIEventListener.Get(close).onClick = ClickClose;

        // Handlers are bound on every child, hidden ones included. OnPanelDisable removes the same
        // set.
        for (int i = 0; i < sv.childCount; i++)
        {
            UIEventListener.Get(sv.GetChild(i).gameObject).onClick = ClickIcon;
        }
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();

        UIEventListener.Get(close).onClick -= ClickClose;

        for (int i = 0; i < sv.childCount; i++)
        {
            UIEventListener.Get(sv.GetChild(i).gameObject).onClick -= ClickIcon;
        }
    }

    //语言设置
    protected override void OnPanelStart()
    {
        base.OnPanelStart();

        SetLanguage();
    }

    Transform sv;

    GameObject close;

    //点击关闭
    private void ClickClose(GameObject go)
    {
        hide();
    }

    /// <summary>
    /// Extra slots are hidden, and activities beyond the slot count are not shown. Slot i sits at x
    /// = -391 + 478 * i, y = 82, so slot 2 is at x = 565.
    /// </summary>
    private void InitIcon()
    {
        int originX = -391; 

        for (int i = 0; i < sv.childCount; i++)
        {
            if (i < activitys.Count)
            {
                // The slot name holds the activityId, which ClickIcon parses back.
                sv.GetChild(i).name = activitys[i].activityId + "";
                sv.GetChild(i).localPosition = new Vector3(originX + i * 478, 82, 0);
                sv.GetChild(i).FindChild("name").GetComponent<UILabel>().text = GetName(activitys[i].activityId);
                sv.GetChild(i).FindChild("desc").GetComponent<UILabel>().text = GetDesc(activitys[i].activityId);
                sv.GetChild(i).FindChild("open").GetComponent<UILabel>().text = GetOpenLv(activitys[i].activityId);
            }
            else
            {
                sv.GetChild(i).gameObject.SetActive(false);
            }
        }
    }




    //点击具体图标
    private void ClickIcon(GameObject go) {





        // int.Parse on the slot name. Ids other than the two constants do nothing.
        switch (int.Parse(go.name))
        {
            case ActivityConst.ActivityId_Flying:


                // The panel hides only when the check passes. This key must match the
                // lvOpenTemplate key used in GetOpenLv.
                if (GotoUitl.checkUICondition(1900, true))
                {
                    hide();
                    UIManager.instance.showPanel(PanelName.FlyingChessPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(FlyingChessPanel));
                }

                break;

            case ActivityConst.ActivityId_Tree:

                if (GotoUitl.checkUICondition(2400, true))
                {

                    hide();
                    UIManager.instance.showPanel(PanelName.PlantTreeMainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(PlantMainPanel));
                }
                break;
        }
    }


    //图标名字
    private string GetName(int id)
    {
        // Unknown ids yield an empty string.
        string s = string.Empty;

        switch (id)
        {
            case ActivityConst.ActivityId_Flying:
                s = StringUtil.readClientLanguage(10009);
                break;

            case ActivityConst.ActivityId_Tree:

                s = StringUtil.readClientLanguage(10010);
                break;
        }

        return s;
    }

    //图标简介
    private string GetDesc(int id)
    {


        string s = string.Empty;

        switch (id)
        {
            case ActivityConst.ActivityId_Flying:

                s = StringUtil.readClientLanguage(10011);
                break;

            case ActivityConst.ActivityId_Tree:

                s = StringUtil.readClientLanguage(10012);
                break;
        }

        return s;
    }

    //开放等级
    private string GetOpenLv(int id)
    {
        string s = string.Empty;

        switch (id)
        {
            case ActivityConst.ActivityId_Flying:
                // Language entry 2004 is formatted with the level from lvOpenTemplate. Keys 1900
                // and 2400 match the checks in ClickIcon.
                s = StringUtil.readClientLanguage(2004, ConfigDataHelper.GetInstance().GetValue("lvOpenTemplate", 1900.ToString(), "等级"));
                break;

            case ActivityConst.ActivityId_Tree:

                s = StringUtil.readClientLanguage(2004, ConfigDataHelper.GetInstance().GetValue("lvOpenTemplate", 2400.ToString(), "等级"));
                break;
        }



        return s;
    }



    //语言设置
    void SetLanguage()
    {
        transform.FindChild("bg/Sprite/txt_value").GetComponent<UILabel>().text = StringUtil.readClientLanguage(10013);
    }
}
