/*
 * Holds the role's skill points, learned skills and equipped slots as received from the server,
 * and answers slot and skill questions by looking rows up in the skill config tables.
 */
using System.Collections.Generic;
using com.talneria.game.logic.messages.SkillMessage;
public class RoleSkillData
{
    public int sp;
    public List<SkillData> skillData = new List<SkillData>();
    public List<SkillSlotData> skillSlotData = new List<SkillSlotData>();

    public void UpdateData(PlayerRoleSkillSetData data)
    {
        // A null payload leaves all three values untouched; otherwise the lists are replaced with
        // the payload's own list objects.
        if(data != null)
        {
            sp = data.sp;
            skillData = data.skillData;
            skillSlotData = data.skillSlotData;
        }
    }

    #region 技能点数

    /// <summary>
    /// 更新技能点数
    /// </summary>
    /// <param name="spNotify"></param>
    public void UpdateRoleSp(SmSkillSpNotify spNotify)
    {
        if (spNotify != null)
        {
            sp = spNotify.sp;
            // After the points change, listeners are told to refresh the role and red points are
            // recalculated.
            MessageCenter.GetInstance().PostEvent("UpdateRole", null);
            FennovoRedPoint.PostRolePoint();
        }
    }

    #endregion


    //获取安装技能Id数组， 规则为：数组坐标添加1为技能槽Id
    public List<int> GetUseingSkillId()
    {
        List<int> test = new List<int>();
        foreach (SkillSlotData item in skillSlotData)
        {
            // Each equipped slot is resolved by the pair skill id and slot level, so the result
            // follows skillSlotData order, and int.Parse throws if the client id cell is not a
            // number.
            RowData rd = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("SkillLvTemplate", new string[]{
                "技能id",item.skillTemplateId.ToString(),
                "技能槽等级",item.slotLv.ToString()
            });

            string key = ConfigDataHelper.GetInstance().GetValue(rd, "客户端id");
            test.Add(int.Parse(key));
        }
        return test;
    }
    //技能详情
    public RowData GerSkillData(SkillSlotData item)
    {
        RowData rd = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("SkillLvTemplate", new string[]{
                "技能id",item.skillTemplateId.ToString(),
                "技能槽等级",item.slotLv.ToString()
            });
        return rd;
    }
    //技能槽等级升级消耗
    public RowData GerSkillSlotData(SkillSlotData grid)
    {
        RowData rd = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("SkillSlotUpLvTemplate", new string[]{
                "技能槽编号",grid.slotId.ToString(),
                "等级",grid.slotLv.ToString()
            });
        return rd;
    }
    //技能槽升级上限 slotId 技能槽编号
    public int GetSlotUpLv(int slotId)
    {
        List<RowData> rd = ConfigDataHelper.GetInstance().getRowDataByKeyValue("SkillSlotUpLvTemplate", "技能槽编号", slotId.ToString());
        // Takes the level of the last row for the slot, so the rows must be in rising level order;
        // with rows for levels 1 to 10 the cap is 10, and no rows makes the index -1 and throws.
        int lv = int.Parse(ConfigDataHelper.GetInstance().GetValue(rd[rd.Count-1], "等级"));
        return lv;
    }

    public bool CanOpenSkill(int skillTemplateId)
    {
        // Reaching the open level exactly counts: open level 15 and role level 15 returns true.
        if(GlobalDataManager.roleData.lv >= OpenLv(skillTemplateId))
        {
            return true;
        }
        return false;
    }

    public int OpenLv(int id)
    {
        return int.Parse(ConfigDataHelper.GetInstance().GetValue("SkillTemplate",id.ToString(),"等级限制")); 
    }
}
