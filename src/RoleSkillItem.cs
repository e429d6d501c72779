/*
 * Renders one skill entry and sends the skill requests for it. InitData picks a display mode:
 * equipped slot with an upgrade button, candidate skill for swapping into a slot, or skill to
 * learn, while SetLockState and SetUnUse cover slots with nothing to show. Each mode fills the
 * child widgets through the write-only properties at the end and binds the "btn" click to UpSkill,
 * ChangeSkill or StudySkill, whose replies RoleSkill handles. thisData and selectSlot, set by
 * InitData, are the state those handlers read.
 */
using System.Collections.Generic;
using com.talneria.game.logic.messages.SkillMessage;
using UnityEngine;
public class RoleSkillItem : MonoBehaviour
{
    public SkillSlotData thisData;
    /// <summary>
    /// Target slot id used by ChangeSkill; stays 0 unless InitData is given one.
    /// </summary>
    int selectSlot;
    public bool isLock;
    void OnDisable()
    {
        // Removes all three possible click handlers, since which one is bound depends on the last
        // display mode.
        UIEventListener.Get(Btn).onClick -= UpSkill;
        UIEventListener.Get(Btn).onClick -= ChangeSkill;
        UIEventListener.Get(Btn).onClick -= StudySkill;
    }

    public void InitData(SkillSlotData data, int _type = 0, int selectSlot = 0)
    {
        isLock = false;
        thisData = data;
        this.selectSlot = selectSlot;
        Btn.gameObject.SetActive(true);
        if(Lock != null)
            Lock.SetActive(false);
        // Type 1 is the skill page slot, 2 and 3 come from the change and study panels; any other
        // value only resets the lock state, stored data and button without drawing anything.
        switch (_type)
        {
            case 1:
                transform.FindChild("btn/txt_up").gameObject.SetActive(true);
                transform.FindChild("btn/txt_other").gameObject.SetActive(false);
                SetUse(data);
                break;
            //在穿戴界面，没有穿戴的
            case 2:
                transform.FindChild("btn/txt_up").gameObject.SetActive(false);
                transform.FindChild("btn/txt_other").gameObject.SetActive(true);
                SetWaitChange(data);
                break;
            //在技能学习界面
            case 3:
                transform.FindChild("btn/txt_up").gameObject.SetActive(false);
                transform.FindChild("btn/txt_other").gameObject.SetActive(true);
                SetWaitOpne(data);
                break;
        }
    }
    /// <summary>
    /// Locked slots hide the button and show the slot description; isLock true is what makes
    /// RoleSkill skip opening the change panel.
    /// </summary>
    public void SetLockState(string des)
    {
        isLock = true;
        Btn.gameObject.SetActive(false);
        Icon = "tjh";
        Name = des;
        Lv=string.Empty;
        Mp=string.Empty;
        Des=string.Empty;
    }
    public void SetUnUse()
    {
        // Open but empty: drawn like the locked state but isLock stays false, so clicking it still
        // opens the change panel.
        isLock = false;
        Btn.gameObject.SetActive(false);
        Icon = "tjh";
        Name = StringUtil.readClientLanguage(10024);// "空";
        Lv = string.Empty;
        Mp = string.Empty;
        Des = string.Empty;
    }
    public void SetUse(SkillSlotData data)
    {
        RowData config = GlobalDataManager.roleSkillData.GerSkillData(data);
        Icon = ConfigDataHelper.GetInstance().GetValue(config, "技能图标");
        Name = ConfigDataHelper.GetInstance().GetValue(config, "技能名称");
        Lv = StringUtil.readClientLanguage(10025, new object[] { data.slotLv });
        Mp = StringUtil.readClientLanguage(10026,new object[]{ConfigDataHelper.GetInstance().GetValue(config, "魔法消耗")});
        Des = ConfigDataHelper.GetInstance().GetValue(config, "技能描述");
        UpLv = StringUtil.readClientLanguage(10027);//"升级消耗";
        //消耗技能点
        RowData configSlot = GlobalDataManager.roleSkillData.GerSkillSlotData(data);
        // Costs come from the SkillSlotUpLvTemplate row for the current slot level; the branches
        // check full level first, then role level, then skill points. Example: slot level 3 of cap
        // 5, needed role level 20, role level 25, cost 100 and 80 points shows "100" but grays the
        // button with no upgrade click.
        int jinbi = int.Parse(ConfigDataHelper.GetInstance().GetValue(configSlot, "所需技能点"));
        int needLv = int.Parse(ConfigDataHelper.GetInstance().GetValue(configSlot, "所需角色等级"));
        int upLimit = GlobalDataManager.roleSkillData.GetSlotUpLv(data.slotId);
        if (data.slotLv >= upLimit)
        {
            UpLv = StringUtil.readClientLanguage(10028); // "已满级";
            Sp = "0";
            SetNoPoint();
        }
        else if (GlobalDataManager.roleData.lv >= needLv)
        {
            Sp = jinbi.ToString();
            if (GlobalDataManager.roleSkillData.sp >= jinbi)
                SetPoint();
            else
                SetNoPoint();
        }
        else
        {
            Sp = StringUtil.readClientLanguage(10029, new object[] { needLv });
            SetNoPoint();
        }
    }
    void SetNoPoint()
    {
        UIEventListener.Get(Btn).onClick -= UpSkill;
        BtnSprite.SetGray(true);
        SpSprite.SetGray(true);
        ResouceHelper.RemovePoint(Btn);
    }
    void SetPoint()
    {
        BtnSprite.SetGray(false);
        SpSprite.SetGray(false);
        // Assignment replaces any other click handler on the button with UpSkill.
        UIEventListener.Get(Btn).onClick = UpSkill;
        ResouceHelper.AddPoint(Btn, new Vector2(35, 25));
    }

    public void SetWaitChange(SkillSlotData data)
    {
        RowData config = GlobalDataManager.roleSkillData.GerSkillData(data);
        Icon = ConfigDataHelper.GetInstance().GetValue(config, "技能图标");
        Name = ConfigDataHelper.GetInstance().GetValue(config, "技能名称");
        Lv = string.Empty;
        Mp = string.Empty;
        Des = ConfigDataHelper.GetInstance().GetValue(config, "技能描述");
        LockOrChange = StringUtil.readClientLanguage(10030);// "更换";
        // Added with +=, so the click gets ChangeSkill alongside whatever handler the button
        // already has.
        UIEventListener.Get(Btn).onClick += ChangeSkill;
    }

    public void SetWaitOpne(SkillSlotData data)
    {
        RowData config = GlobalDataManager.roleSkillData.GerSkillData(data);
        Icon = ConfigDataHelper.GetInstance().GetValue(config, "技能图标");
        Name = ConfigDataHelper.GetInstance().GetValue(config, "技能名称");
        Lv = string.Empty;
        Des = ConfigDataHelper.GetInstance().GetValue(config, "技能描述");
        LockOrChange = StringUtil.readClientLanguage(10031);// "学习";
        int needLv = GlobalDataManager.roleSkillData.OpenLv(data.skillTemplateId);
        // Below the open level no click handler is bound here and the lock overlay is shown when
        // the prefab has one.
        if (GlobalDataManager.roleData.lv >= needLv)
        {
            Mp = StringUtil.readClientLanguage(10032);// "可以开启";
            UIEventListener.Get(Btn).onClick = StudySkill;
        }
        else
        {
            Mp = StringUtil.readClientLanguage(10033, new object[] { needLv });
            if(Lock!=null)
                Lock.SetActive(true);
        }
    }
    //升级技能
    void UpSkill(GameObject go)
    {
        if (thisData == null)
            return;
        CmUpSkillSlotLv _data = new CmUpSkillSlotLv();
        _data.slotId = thisData.slotId;
        // Request 1003 names only the slot; the reply 1004 is handled by
        // RoleSkill.UpSkillCallBack.
        SocketManager.GetInstance().SendMessage((short)1003, 2, _data, (short)1004);
    }
    //更换技能
    void ChangeSkill(GameObject go)
    {
        // Copies the whole equipped set into new UseSkillData objects so the cached slot list is
        // not changed before the server answers.
        List<UseSkillData> useSkillData = new List<UseSkillData>();
        foreach (SkillSlotData item in GlobalDataManager.roleSkillData.skillSlotData)
        {
            UseSkillData ud = new UseSkillData();
            ud.slotId = item.slotId;
            ud.skillTemplateId = item.skillTemplateId;
            useSkillData.Add(ud);
        }
        bool isAdd = false;
        for (int i = 0; i < useSkillData.Count; i++)
        {
            if (useSkillData[i].slotId == selectSlot)
            {
                useSkillData[i].skillTemplateId = thisData.skillTemplateId;
                isAdd = true;
                break;
            }
        }
        // If the target slot holds nothing yet, an entry is appended. Example: equipped {1:A,
        // 2:B}, selectSlot 3 with skill C sends {1:A, 2:B, 3:C}; selectSlot 2 sends {1:A, 2:C}.
        if (!isAdd)
        {
            UseSkillData ud = new UseSkillData();
            ud.slotId = selectSlot;
            ud.skillTemplateId = thisData.skillTemplateId;
            useSkillData.Add(ud);
        }

        CmUpdateUseSkill _data = new CmUpdateUseSkill();
        _data.useSkillData.AddRange(useSkillData);
        SocketManager.GetInstance().SendMessage((short)1005, 2, _data, (short)1006);
        // The change panel is hidden right after sending, without waiting for reply 1006.
        RoleChangeSkillPanel.instance.hide();
    }
    //学习技能
    void StudySkill(GameObject go)
    {
        if (thisData == null)
            return;
        CmStudySkill _data = new CmStudySkill();
        _data.skillTemplateId = thisData.skillTemplateId;
        SocketManager.GetInstance().SendMessage((short)1001, 2, _data, (short)1002);
    }

    #region Widget

    string Icon { set { transform.FindChild("icon").GetComponent<UISprite>().spriteName = value; } }
    string Name { set { transform.FindChild("name").GetComponent<UILabel>().text = value; } }
    string Lv { set { transform.FindChild("lv").GetComponent<UILabel>().text = value; } }
    string Des { set { transform.FindChild("des").GetComponent<UILabel>().text = value; } }
    string Mp { set { transform.FindChild("mp").GetComponent<UILabel>().text = value; } }
    string UpLv { set { transform.FindChild("btn/txt_up").GetComponent<UILabel>().text = value; } }
    string Sp { set { transform.FindChild("btn/txt_up/txt_sp").GetComponent<UILabel>().text = value; } }
    string LockOrChange { set { transform.FindChild("btn/txt_other").GetComponent<UILabel>().text = value; } }

    GameObject Btn { get { return transform.FindChild("btn").gameObject; } }
    UISpriteSelf BtnSprite { get { return Btn.GetComponent<UISpriteSelf>(); } }
    UISpriteSelf SpSprite { get { return Btn.transform.FindChild("txt_up/Sprite").GetComponent<UISpriteSelf>(); } }
    /// <summary>
    /// Each property does its FindChild lookup on every access; Lock yields null when the prefab
    /// has no "lock" child, which callers check.
    /// </summary>
    GameObject Lock { get { return transform.FindChild("lock")?transform.FindChild("lock").gameObject:null; } }
    #endregion
}
