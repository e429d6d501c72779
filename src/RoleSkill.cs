/*
 * Drives the role skill page: each child of "grid" is a skill slot named by its slot id, and
 * "btn_lock" opens the skill-study panel. Awake attaches a RoleSkillItem to every slot, then
 * OnEnable wires clicks, registers socket reply handlers and draws the slots from
 * GlobalDataManager's role and skill data. The three reply handlers share one path: on success
 * they store the returned skill set, redraw through UpdateData and post a red-point refresh; on
 * failure they show the server's info text. OnDisable undoes the click and observer registrations.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using com.talneria.game.logic.messages.SkillMessage;

public class RoleSkill : MonoBehaviour
{
    public static RoleSkill instance;
    Transform grid;
    Transform btn_lock;
    UILabel txt_skillsp;
    void Awake()
    {
        grid = transform.FindChild("grid");
        btn_lock = transform.FindChild("btn_lock");
        txt_skillsp = transform.FindChild("skillsp/txt_sp").GetComponent<UILabel>();
        // Awake runs before OnEnable, so the RoleSkillItem components exist by the time UpdateData
        // looks them up with GetComponent.
        for (int i = 0; i < grid.childCount; i++)
        {
            DLLManager.instance.AddComponent(grid.GetChild(i).gameObject,typeof(RoleSkillItem));
        }
        instance = this;
    }
    void OnEnable()
    {
        for (int i = 0; i < grid.childCount; i++)
        {
            // Assignment replaces any earlier click handler on the slot, so each slot has exactly
            // this one.
            UIEventListener.Get(grid.GetChild(i).gameObject).onClick = OpenChangeSkillPanel;
        }
        UIEventListener.Get(btn_lock.gameObject).onClick = OpenLockSkillPanel;
        // Reply ids match the requests sent by RoleSkillItem: 1003 is answered by 1004, 1001 by
        // 1002 and 1005 by 1006.
        MessageCenter.GetInstance().addObsever(1004, 2, UpSkillCallBack);
        MessageCenter.GetInstance().addObsever(1002, 2, StudySkillCallBack);
        MessageCenter.GetInstance().addObsever(1006, 2, ChangeSkillCallBack);
        UpdateData();
    }
    void OnDisable()
    {
        for (int i = 0; i < grid.childCount; i++)
        {
            UIEventListener.Get(grid.GetChild(i).gameObject).onClick -= OpenChangeSkillPanel;
        }
        UIEventListener.Get(btn_lock.gameObject).onClick -= OpenLockSkillPanel;
        // Mirrors each registration made in OnEnable with the same ids and handler.
        MessageCenter.GetInstance().removeObserver(1004, 2, UpSkillCallBack);
        MessageCenter.GetInstance().removeObserver(1002, 2, StudySkillCallBack);
        MessageCenter.GetInstance().removeObserver(1006, 2, ChangeSkillCallBack);
    }
    public void UpdateData()
    {
        MessageCenter.GetInstance().PostEvent("RefreshRole", GlobalDataManager.roleData.occupation);
        txt_skillsp.text = GlobalDataManager.roleSkillData.sp.ToString();
        List<SkillSlotData> slotData = GlobalDataManager.roleSkillData.skillSlotData;
        for (int i = 0; i < grid.childCount; i++)
        {
            // Each slot's row in SkillSlotTemplate is keyed by the child's name, and int.Parse
            // throws if the role-level limit cell is not an integer. Example: child "3" with limit
            // "20" and role level 15 is drawn locked with that row's description.
            string lv = ConfigDataHelper.GetInstance().GetValue("SkillSlotTemplate", grid.GetChild(i).name, "角色等级限制");
            if (GlobalDataManager.roleData.lv < int.Parse(lv))
            {
                RoleSkillItem roleSkill = grid.GetChild(i).GetComponent<RoleSkillItem>();
                string text = ConfigDataHelper.GetInstance().GetValue("SkillSlotTemplate", grid.GetChild(i).name, "描述");
                roleSkill.SetLockState(text);
            }
            else
            {
                bool isFind = false;
                // Linear search for the equipped entry whose slotId, as text, equals the child
                // name; the first match wins.
                for (int j = 0; j < slotData.Count; j++)
                {
                    if (slotData[j].slotId.ToString() == grid.GetChild(i).name)
                    {
                        RoleSkillItem roleSkill = grid.GetChild(i).GetComponent<RoleSkillItem>();
                        roleSkill.InitData(slotData[j], 1, 0);
                        isFind = true;
                        break;
                    }
                }
                if (isFind)
                {
                    ResouceHelper.RemovePoint(grid.GetChild(i).gameObject);
                }
                else
                {
                    // An open but empty slot gets a red point only when the role's skillData list
                    // is non-empty.
                    if (GlobalDataManager.roleSkillData.skillData.Count > 0)
                        ResouceHelper.AddPoint(grid.GetChild(i).gameObject, new Vector2(-160, 27));
                    RoleSkillItem roleSkill = grid.GetChild(i).GetComponent<RoleSkillItem>();
                    roleSkill.SetUnUse();
                }
                
            }
        }
        // The study button's red point is refreshed after every redraw; the coroutine does its
        // check before its single yield, so the point updates in the same frame.
        StartCoroutine(CheckShowRedPoint());
    }

    IEnumerator CheckShowRedPoint()
    {
        if (FennovoRedPoint.CheckRoleStudySkill())
        {
            ResouceHelper.AddPoint(btn_lock.gameObject, new Vector2(57, 15));
        }
        else
        {
            ResouceHelper.RemovePoint(btn_lock.gameObject);
        }
        yield return 0;
    }

    void OpenLockSkillPanel(GameObject go)
    {
        UIManager.instance.showPanel(PanelName.RoleLockSkillPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(RoleLockSkillPanel));
    }
    //打开更换技能界面需要的数据
    public int curSlot;
    void OpenChangeSkillPanel(GameObject go)
    {
        // The slot id comes from the clicked child's name, matching the naming UpdateData relies
        // on; locked slots still store curSlot but open no panel.
        curSlot = int.Parse(go.name);
        RoleSkillItem skillItem = go.GetComponent<RoleSkillItem> ();
        if(!skillItem.isLock)
            UIManager.instance.showPanel(PanelName.RoleChangeSkillPanel, PanelType.SkinPanel, PanelLayer.Top, typeof(RoleChangeSkillPanel));
    }
    void UpSkillCallBack(SocketMessage sm)
    {
        SmUpSkillSlotLv test = SocketManager.GetInstance().DeserializeProtoBuf<SmUpSkillSlotLv>(sm.data);
        // On success the server's skill set replaces the cached one before UpdateData redraws from
        // it.
        if (test.bor) //成功
        {
			GlobalDataManager.roleSkillData.UpdateData(test.playerRoleSkillSetData);
            UpdateData ();
            MessageCenter.GetInstance().PostEvent("RefreshRolePoint", null);
        }
        else
        {
            // 失败 
            FeedBackPanel.instance.ShowPanel(test.info, 1);
        }
    }
    void ChangeSkillCallBack(SocketMessage sm)
    {
        SmUpdateUseSkill test = SocketManager.GetInstance().DeserializeProtoBuf<SmUpdateUseSkill>(sm.data);
        if (test.bor) //成功
        {
            GlobalDataManager.roleSkillData.UpdateData(test.playerRoleSkillSetData);
            UpdateData();
            MessageCenter.GetInstance().PostEvent("RefreshRolePoint", null);
        }
        else
        {
            // 失败 
            FeedBackPanel.instance.ShowPanel(test.info, 1);
        }
    }
    void StudySkillCallBack(SocketMessage sm)
    {
        SmStudySkill test = SocketManager.GetInstance().DeserializeProtoBuf<SmStudySkill>(sm.data);
        if (test.bor) //成功
        {
            GlobalDataManager.roleSkillData.UpdateData(test.playerRoleSkillSetData);
            UpdateData();
            MessageCenter.GetInstance().PostEvent("RefreshRolePoint", null);
            // Learning a skill also rebuilds the study panel through its static instance and shows
            // a client message.
            RoleLockSkillPanel.instance.Init();
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(10020), 1);
        }
        else
        {
            // 失败 
            FeedBackPanel.instance.ShowPanel(test.info, 1);
        }
    }
}
