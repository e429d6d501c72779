/*
 * Shows the profession tab. When roleData.occupation is -1, it offers three first occupations;
 * otherwise it shows the current and advanced occupation, plus the task list that gates advancing.
 * UpdateData picks the view, wires the matching tab buttons and runs again on "UpdateOccupation".
 * Tab clicks set nextId and post "RefreshRole" so RolePanel.ShowRole swaps the model. The confirm
 * button sends nextId to the server, and a successful reply plays the change through ZhuanZhiPanel
 * and then posts "UpdateOccupation" to redraw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class RoleProfression : MonoBehaviour
{
    Transform OccupationTransfe;
    Transform OccupationAdvance;
    GameObject btn_change;
    Transform container;
    private UILabel txt_max;
    UIScrollView sv;
    /// <summary>
    /// Occupation id that CreateProfession sends; the tab clicks set it.
    /// </summary>
    int nextId;
    /// <summary>
    /// 成功激活回调
    /// </summary>
    private static ZhuanZhiPanel.ShowCallBack gw;
    /// <summary>
    /// Occupation before the change, captured in CreateProfession so the reply can show the before
    /// and after.
    /// </summary>
    int curId;

    Vector3 svStartPos = Vector3.zero;
    List<TagSelf> tagsTransfe = new List<TagSelf>();
    List<TagSelf> tagsAdvance = new List<TagSelf>();

    /// <summary>
    /// Task list, sorted by TaskSort and checked by CheckSuccess before advancing.
    /// </summary>
    private List<RoleTask> infos = new List<RoleTask>();


    void Awake()
    {
        OccupationTransfe = transform.FindChild("OccupationNo");
        OccupationAdvance = transform.FindChild("OccupationYes");
        btn_change = transform.FindChild("btn_sure").gameObject;
        container = transform.FindChild("OccupationYes/container");
        txt_max = transform.FindChild("OccupationYes/txt_max").GetComponent<UILabel>();
        sv = container.GetComponent <UIScrollView> ();

    }

    /// <summary>
    /// Handlers are wired before UpdateData runs, and UpdateData may remove the confirm handler
    /// again when the rank is maxed.
    /// </summary>
    void OnEnable()
    {
        UIEventListener.Get(btn_change).onClick = CreateProfession;
        MessageCenter.GetInstance().addObsever(6, 2, CreateProfessionCallBack);
        MessageCenter.GetInstance().AddEventListener("UpdateOccupation", UpdateData);
        UpdateData();

    }

    /// <summary>
    /// Also removes the tab handlers that UpdateData assigned.
    /// </summary>
    void OnDisable()
    {

        for (int i = 0; i < tagsTransfe.Count; i++)
        {
            UIEventListener.Get(tagsTransfe[i].go).onClick -= TouchTagsTransfe;
        }

        for (int i = 0; i < tagsAdvance.Count; i++)
        {
            UIEventListener.Get(tagsAdvance[i].go).onClick -= TouchTagsAdvance;
        }
        UIEventListener.Get(btn_change).onClick -= CreateProfession;
        MessageCenter.GetInstance().removeObserver(6, 2, CreateProfessionCallBack);
        MessageCenter.GetInstance().RemoveEventListener("UpdateOccupation", UpdateData);
    }

    void UpdateData(object o)
    {
        UpdateData();
    }

    /// <summary>
    /// Picks between the first-choice view and the advance view, wires that view's tabs, selects
    /// its first tab, then refreshes the red points.
    /// </summary>
    void UpdateData()
    {



        if (GlobalDataManager.roleData.occupation == -1)
        {
            SetTagsTransfe();
            OccupationTransfe.gameObject.SetActive(true);
            OccupationAdvance.gameObject.SetActive(false);
            for (int i = 0; i < tagsTransfe.Count; i++)
            {
                UIEventListener.Get(tagsTransfe[i].go).onClick = TouchTagsTransfe;
            }
            // tagsTransfe[0] is the left tab, so this sets nextId to 4 and shows that model.
            TouchTagsTransfe(tagsTransfe[0].go);

            // Here Advanced is a comma list with at least three entries. Index 0 feeds the right
            // icon, 1 the left and 2 the up icon. TouchTagsTransfe picks its ids, 1, 4 and 7, from
            // the tab names and not from this string.
            string[] ocpStr = GlobalDataManager.roleData.Advanced.Split(',');
            OccupationTransfe.FindChild("left/icon").GetComponent<UISprite>().spriteName = GlobalDataManager.roleData.GetIcon(int.Parse(ocpStr[1]));
            OccupationTransfe.FindChild("right/icon").GetComponent<UISprite>().spriteName = GlobalDataManager.roleData.GetIcon(int.Parse(ocpStr[0]));
            OccupationTransfe.FindChild("up/icon").GetComponent<UISprite>().spriteName = GlobalDataManager.roleData.GetIcon(int.Parse(ocpStr[2]));

        }
        else
        {

            //初始化两个按钮
            SetTagsAdvance();
            OccupationTransfe.gameObject.SetActive(false);
            OccupationAdvance.gameObject.SetActive(true);

            for (int i = 0; i < tagsAdvance.Count; i++)
            {
                UIEventListener.Get(tagsAdvance[i].go).onClick = TouchTagsAdvance;
            }

            // tagsAdvance[0] is the left tab: it sets nextId to Advanced and shows the current
            // occupation's model.
            TouchTagsAdvance(tagsAdvance[0].go);





            //Advance 为-1的时候就代表已经达到最高等级
            //转职任务容器隐藏  并且出现已经满阶单字
            if (int.Parse( GlobalDataManager.roleData.Advanced) == -1)
            {
                container.gameObject.SetActive(false);
                txt_max.gameObject.SetActive(true);
                OccupationAdvance.FindChild("left/icon").GetComponent<UISprite>().spriteName = GlobalDataManager.roleData.Icon;
                OccupationAdvance.FindChild("right/icon").GetComponent<UISprite>().spriteName = GlobalDataManager.roleData.Icon;
                txt_max.text = StringUtil.readClientLanguage(10038);
                //取消事件和按钮监听
                for (int i = 0; i < tagsAdvance.Count; i++)
                {
                    // In the maxed view, the tab and confirm clicks stop responding until the next
                    // UpdateData run rewires them.
                    UIEventListener.Get(tagsAdvance[i].go).onClick -= TouchTagsAdvance;
                }
                UIEventListener.Get(btn_change).onClick -= CreateProfession;
            }
            else
            {
                container.gameObject.SetActive(true);
                txt_max.gameObject.SetActive(false);
                //不是最高等级就更新整个界面
                OccupationAdvance.FindChild("left/icon").GetComponent<UISprite>().spriteName = GlobalDataManager.roleData.Icon;
                OccupationAdvance.FindChild("right/icon").GetComponent<UISprite>().spriteName = GlobalDataManager.roleData.GetIcon(int.Parse(GlobalDataManager.roleData.Advanced));

                // Rebuilds the task rows only when there is a next rank.
                OccupationTask();

            }

        }
        StartCoroutine(CheckShowRedPoint());



    }

    /// <summary>
    /// Posts RefreshRolePoint so RolePanel re-evaluates its tab points, then sets the confirm
    /// button's enabled state and red point from CheckRoleChangeOccupation.
    /// </summary>
    IEnumerator CheckShowRedPoint()
    {
        MessageCenter.GetInstance().PostEvent("RefreshRolePoint", null);
        if (FennovoRedPoint.CheckRoleChangeOccupation())
        {
            btn_change.GetComponent<UISpriteSelf>().SetEnabled(false);
            ResouceHelper.AddPoint(btn_change, new Vector2(50, 15));
        }
        else
        {
            btn_change.GetComponent<UISpriteSelf>().SetEnabled(true);
            ResouceHelper.RemovePoint(btn_change);
        }
        yield return 0;
    }

    /// <summary>
    /// Orders unfinished tasks before finished ones. For example, a finished a against an
    /// unfinished b returns 1, so a sorts after b.
    /// </summary>
    private int TaskSort(RoleTask a, RoleTask b)
    {
        if (a.success == b.success)
        {
            return 0;
        }
        else if (a.success == true && b.success == false)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// First destroys rows beyond the new count, then reuses existing rows and creates new ones as
    /// needed. Rows are 120 units apart, so row 2 sits at y = -240. With an empty list, every row
    /// is removed and the scroll view is not reset.
    /// </summary>
    private void OccupationTask()
    {
        infos = GlobalDataManager.roleTaskData.GetTaskData();
        for (int i = infos.Count; i < container.childCount; i++)
        {
            // Destroy takes effect later in the frame, so childCount below still counts these
            // rows. The reuse loop never reaches them, because it stops at infos.Count.
            Destroy(container.GetChild(i).gameObject);
        }

        if (infos.Count > 0)
        {
            infos.Sort(TaskSort);
        }
        else
        {
            return;
        }

        for (int i = 0; i < infos.Count; i++)
        {
            if (i < container.childCount)
            {
                container.GetChild(i).GetComponent<RoleTaskItem>().InitInfo(infos[i]);
                container.GetChild(i).localPosition = new Vector3(0, -120 * i, 0);
            }
            else
            {
                GameObject o = ResouceHelper.AddUIWidget(container.gameObject, "RoleTaskItem", typeof(RoleTaskItem));
                o.GetComponent<RoleTaskItem>().InitInfo(infos[i]);
                o.transform.localPosition = new Vector3(0, -120 * i, 0);
            }
        }
        sv.ResetPosition();
    }

    /// <summary>
    /// 转职按钮点击回调
    /// </summary>
    /// <param name="go"></param>
    void CreateProfession(GameObject go)
    {
        // Captures the current occupation before sending, for use by the reply callback.
        curId = GlobalDataManager.roleData.occupation;
        string taskResult = GlobalDataManager.roleData.TaskId;

        // TaskId "1" is gated only by a level read from the config table. For example, a required
        // 30 with the role at 25 shows the level message and stops.
        if (taskResult == "1")
        {
            int LV;
            LV = int.Parse(ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", taskResult.ToString(), "功能脚本"));
            if (LV > GlobalDataManager.roleData.lv)
            {
                FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(10039,new object[]{LV}), 1f);
                return;
            }
            //点击转职把以前转缺少技能值赋给他
            BattleFormula.SetAtkCacahe = BattleFormula.GetTotalAtk();
            com.talneria.game.logic.messages.PlayerRoleMessage.CmSetOccupation mc = new com.talneria.game.logic.messages.PlayerRoleMessage.CmSetOccupation();
            // Reply id 6 matches the observer that OnEnable registers for
            // CreateProfessionCallBack.
            mc.occupationNew = nextId;
            //发送转职Id
            SocketManager.GetInstance().SendMessage((short)5, 2, mc, (short)6);
        }
        else if (taskResult == "-1")
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(10038), 1f);
        }
        else if (GlobalDataManager.roleTaskData.CheckSuccess(infos))
        {
            //点击转职把以前转缺少技能值赋给他
            BattleFormula.SetAtkCacahe = BattleFormula.GetTotalAtk();
            com.talneria.game.logic.messages.PlayerRoleMessage.CmSetOccupation mc = new com.talneria.game.logic.messages.PlayerRoleMessage.CmSetOccupation();
            mc.occupationNew = nextId;
            //发送转职Id
            SocketManager.GetInstance().SendMessage((short)5, 2, mc, (short)6);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(10040), 1f);
        }


    }

    /// <summary>
    /// On success, the first callback shows the stat change from curId to nextId, and the second
    /// posts UpdateOccupation, which reruns UpdateData. On failure, the server's message is shown.
    /// </summary>
    void CreateProfessionCallBack(SocketMessage sm)
    {
        com.talneria.game.logic.messages.PlayerRoleMessage.SmSetOccupation proto = SocketManager.GetInstance().DeserializeProtoBuf<com.talneria.game.logic.messages.PlayerRoleMessage.SmSetOccupation>(sm.data);
        if (proto.bor)
        {
            ZhuanZhiPanel.instance.ShowRole(curId, nextId,() => { 
                //显示主数值变化
                AtkChangePanel.instance.ShowPanel(curId, nextId);
            }
            ,() => {
                MessageCenter.GetInstance().PostEvent("UpdateOccupation", null);
            },false,4000,18);
        }
        else
        {
            FeedBackPanel.instance.ShowPanel(proto.info, 1f);
        }

    }

    #region 转职标签
    /// <summary>
    /// The chosen icon is drawn at full white and the others are dimmed to 0.33 grey. The id comes
    /// from the tab's name; a name outside the three cases leaves nextId unchanged.
    /// </summary>
    void TouchTagsTransfe(GameObject go)
    {
        for (int i = 0; i < tagsTransfe.Count; i++)
        {
            if (tagsTransfe[i].go == go)
            {
                tagsTransfe[i].hightLight.GetComponent<UISprite>().color = new Color(1f,1f,1f);
            }
            else
            {
                tagsTransfe[i].hightLight.GetComponent<UISprite>().color = new Color(0.33f,0.33f,0.33f);
            }
        }

        if (go.name == "right")
        {
            nextId = 1;
        }
        else if (go.name == "left")
        {
            nextId = 4;
            
        }
        else if (go.name == "up")
        {
            nextId = 7;
            
        }
        OccupationTransfe.FindChild("txt_desc").GetComponent<UILabel>().text = GlobalDataManager.roleData.GetDesc(nextId);
        OccupationTransfe.FindChild("txt_name").GetComponent<UILabel>().text = GlobalDataManager.roleData.GetOccupationName(nextId.ToString());
        // RolePanel.ShowRole receives this id and rebuilds the model if it differs.
        MessageCenter.GetInstance().PostEvent("RefreshRole",nextId);
    }

    /// <summary>
    /// Appends left, right and up in that order; UpdateData relies on index 0 being left.
    /// </summary>
    private void SetTagsTransfe()
    {
        TagSelf info = new TagSelf();
        info.go = transform.FindChild("OccupationNo/left").gameObject;
        info.hightLight = transform.FindChild("OccupationNo/left/icon").gameObject;
        tagsTransfe.Add(info);

        info = new TagSelf();
        info.go = transform.FindChild("OccupationNo/right").gameObject;
        info.hightLight = transform.FindChild("OccupationNo/right/icon").gameObject;
        tagsTransfe.Add(info);

        info = new TagSelf();
        info.go = transform.FindChild("OccupationNo/up").gameObject;
        info.hightLight = transform.FindChild("OccupationNo/up/icon").gameObject;
        tagsTransfe.Add(info);
    }

    /// <summary>
    /// Both sides set nextId to the advanced occupation. The side only decides which model is
    /// shown: left shows the current occupation, right the advanced one.
    /// </summary>
    void TouchTagsAdvance(GameObject go)
    {
        nextId = int.Parse(GlobalDataManager.roleData.Advanced);
        int showId = GlobalDataManager.roleData.occupation;

        if (go.name == "left")
        {
            showId = GlobalDataManager.roleData.occupation;


        }
        else if (go.name == "right")
        {
            showId = int.Parse( GlobalDataManager.roleData.Advanced);
           
        }

        MessageCenter.GetInstance().PostEvent("RefreshRole", showId);
    }

    /// <summary>
    /// No highlight objects are set here, since TouchTagsAdvance never uses them.
    /// </summary>
    private void SetTagsAdvance()
    {
        TagSelf info = new TagSelf();
        info.go = transform.FindChild("OccupationYes/left").gameObject;
        tagsAdvance.Add(info);

        info = new TagSelf();
        info.go = transform.FindChild("OccupationYes/right").gameObject;
        tagsAdvance.Add(info);
    }
    #endregion
}
