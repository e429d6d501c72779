/*
 * Static red-dot flags for the role, pack, arena and beast screens, plus helpers that broadcast
 * refresh events. The Post methods only send named events through MessageCenter, with no payload.
 * The Check methods compute each flag from GlobalDataManager data and config tables, store it in
 * the matching static field and return it, stopping at the first condition that holds. Most
 * sub-checks return false first when GotoUitl.checkUICondition rejects the feature's unlock id.
 * IEPostRedPoint sends the same four events as PostRedPoint but spreads them over frames when run
 * as a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.talneria.game.logic;

public class FennovoRedPoint
{
    /// <summary>
    /// 角色
    /// </summary>
    public static bool rolePoint;
    /// <summary>
    /// 背包
    /// </summary>
    public static bool packPoint;
    /// <summary>
    /// 竞技
    /// </summary>
    public static bool competitivePoint;
    /// <summary>
    /// 神兽
    /// </summary>
    public static bool ssPoint;

    public static IEnumerator IEPostRedPoint()
    {
        // Yielding a plain value pauses a Unity coroutine until the next frame, so each event goes
        // out one frame after the previous one, in the order pack, role, arena, beast.
        yield return 1;
        PostPackPoint();
        yield return 1;
        PostRolePoint();
        yield return 1;
        PostCompetitivePoint();
        yield return 1;
        PostSsPoint();
    }


    /// <summary>
    /// This sends the same four events in the same order, all within the current frame.
    /// </summary>
    public static void PostRedPoint()
    {
        PostPackPoint();
        PostRolePoint();
        PostCompetitivePoint();
        PostSsPoint();
    }

    /// <summary>
    /// 发送背包红点消息
    /// </summary>
    public static void PostPackPoint()
    {
        MessageCenter.GetInstance().PostEvent("UpdatePackPoint", null);
    }
    /// <summary>
    /// 发送角色界面红点消息
    /// </summary>
    public static void PostRolePoint()
    {
        MessageCenter.GetInstance().PostEvent("UpdateRolePoint", null);
   
    }

    /// <summary>
    /// 发送竞技场红点消息
    /// </summary>
    public static void PostCompetitivePoint()
    {
        MessageCenter.GetInstance().PostEvent("UpdateCompetitivePoint", null);
    }
    /// <summary>
    /// 发送神兽红点消息
    /// </summary>
    public static void PostSsPoint()
    {
        MessageCenter.GetInstance().PostEvent("UpdateSsPoint", null);
    }


    /// <summary>
    /// 检查背包红点
    /// </summary>
    public static bool CheckPack()
    {
        // A full bag is checked first; the gift check runs only when the bag is not full.
        if (CheckPackIsFull())
        {
            packPoint = true;
            return packPoint;
        }
        if (CheckPackHaveGift())
        {
            packPoint = true;
            return packPoint;
        }
        packPoint = false;
        return packPoint;
    }

    /// <summary>
    /// 检查背包是否满格
    /// </summary>
    /// <returns></returns>
    public static bool CheckPackIsFull()
    {
        ///背包的等级限制
        if (!GotoUitl.checkUICondition(100, false))
        {
            return false;
        }

        // Items of pack type 1 are counted against capacity, and equality already counts as full.
        // For example, 50 items with a capacity of 50 returns true.
        var items = GlobalDataManager.packData.GetItemByPackType(1);
        if (items.Count >= GlobalDataManager.packData.capacity)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 检查背包是否有未开启的礼包
    /// </summary>
    /// <returns></returns>
    public static bool CheckPackHaveGift()
    {
        ///背包的等级限制
        if (!GotoUitl.checkUICondition(100, false))
        {
            return false;
        }
        // Any item of pack type 4 turns the dot on.
        var gifts = GlobalDataManager.packData.GetItemByPackType(4);
        if (gifts.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查角色红点
    /// </summary>
    public static bool CheckRolePoint()
    {
        // Any one true sub-check sets rolePoint and returns at once, so the later checks do not
        // run.
        if (CheckRoleNeedDress())
        {
            rolePoint = true;
            return rolePoint;
        }
        if (CheckRoleStudySkill())
        {
            rolePoint = true;
            return rolePoint;
        }
        if (CheckRoleSkillUp())
        {
            rolePoint = true;
            return rolePoint;
        }
        if (CheckRoleChangeOccupation())
        {
            rolePoint = true;
            return rolePoint;
        }

        if (CheckCanUpSkill())
        {
            rolePoint = true;
            return rolePoint;
        }
        rolePoint = false;
        return rolePoint;
    }

    /// <summary>
    /// 检测角色红点()装备
    /// </summary>
    /// <returns></returns>
    public static bool CheckRoleNeedDress()
    {
        ///角色界面的等级限制
        if (!GotoUitl.checkUICondition(900, false))
        {
            return false;
        }
        var haveEquips = GlobalDataManager.packData.equipGrids;//身上的装备
        // Equipment positions 1 through 8 are checked in turn.
        for (int i = 1; i <= 8; i++)
        {
            var equipsBag = GlobalDataManager.packData.GetEquipByType(i);//背包同类型的装备
            // If the bag holds no equipment of this type, the position is skipped even when
            // nothing is worn there.
            if (equipsBag.Count <= 0)
            {
                continue;
            }
            Item item = null;
            for (int j = 0; j < haveEquips.Count; j++)
            {
                // Grids flagged IsNoDress count as empty, so such a position falls through to item
                // == null, which returns true.
                if (haveEquips[j].IsNoDress)
                {
                    continue;
                }
                if (haveEquips[j].position == i)
                {
                    // The worn item's data is wrapped in an Item so that it can be scored by the
                    // same formula as bag items.
                    item = new Item(haveEquips[j].itemData);
                    break;
                }
            }
            if (item != null)
            {
                // Only the first bag item of the type is compared. For example, a bag score of 320
                // against a worn score of 300 returns true.
                if (BattleFormula.GetEquipAtkFast(equipsBag[0], true) > BattleFormula.GetEquipAtkFast(item, true))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检查角色红点是否学习技能
    /// </summary>
    /// <returns></returns>
    public static bool CheckRoleStudySkill()
    {
        ///角色界面的等级限制
        if (!GotoUitl.checkUICondition(900, false))
        {
            return false;
        }
        ///技能的等级限制
        if (!GotoUitl.checkUICondition(1300, false))
        {
            return false;
        }
        var skillDatas = GlobalDataManager.roleSkillData.skillData;//已学技能
        string stId = GlobalDataManager.roleData.OccupationSkill;
        // OccupationSkill is read as a comma-separated list of skill template ids, and a first
        // entry of "0" means there is nothing to check.
        string[] stIds = stId.Split(',');
        if (stIds[0] == "0")
        {
            return false;
        }
        for (int i = 0; i < stIds.Length; i++)
        {
            bool haveSkill = false;
            // This is a linear search of the learned skills, comparing template ids as strings.
            for (int j = 0; j < skillDatas.Count; j++)
            {
                if (stIds[i] == skillDatas[j].skillTemplateId.ToString())
                {
                    haveSkill = true;
                    break;
                }
            }
            if (!haveSkill)
            {
                // int.Parse throws if the entry is not a number, such as an entry with surrounding
                // spaces.
                int stid = int.Parse(stIds[i]);
                // The first unlearned skill that CanOpenSkill accepts lights the dot.
                if (GlobalDataManager.roleSkillData.CanOpenSkill(stid))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 检查角色是否有技能可升级
    /// </summary>
    /// <returns></returns>
    public static bool CheckRoleSkillUp()
    {
        ///角色界面的等级限制
        if (!GotoUitl.checkUICondition(900, false))
        {
            return false;
        }
        ///技能的等级限制
        if (!GotoUitl.checkUICondition(1300, false))
        {
            return false;
        }
        var datas = GlobalDataManager.roleSkillData.skillSlotData;//已学技能
        for (int i = 0; i < datas.Count; i++)
        {
            // Each learned slot's config row supplies the required skill points and role level.
            // For example, needSp 5 and needLv 30 against role level 32 and 6 skill points returns
            // true.
            var rowSlot = GlobalDataManager.roleSkillData.GerSkillSlotData(datas[i]);
            //技能槽升级需要的技能点数
            int needSp = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowSlot, "所需技能点"));
            // 技能槽需要的角色等级
            int needLv = int.Parse(ConfigDataHelper.GetInstance().GetValue(rowSlot, "所需角色等级"));
            //当前技能等级
            int curskillLv = GlobalDataManager.roleSkillData.GetSlotUpLv(datas[i].slotId);

            if (GlobalDataManager.roleData.lv >= needLv && GlobalDataManager.roleSkillData.sp >= needSp)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 检查角色是否可以转职
    /// </summary>
    /// <returns></returns>
    public static bool CheckRoleChangeOccupation()
    {
        ///角色界面的等级限制
        if (!GotoUitl.checkUICondition(900, false))
        {
            return false;
        }
        ///职业任务的等级限制
        if (!GotoUitl.checkUICondition(1200, false))
        {
            return false;
        }
        var taskId = GlobalDataManager.roleData.TaskId;
        // For TaskId "1", the role level is compared with the task's script column. For example, a
        // requirement of 40 fails at level 39 and passes at level 40. An id of "-1" returns false,
        // and any other id depends on CheckSuccess.
        if (taskId == "1")
        {
            int lv = int.Parse(ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", taskId, "功能脚本"));
            if (lv > GlobalDataManager.roleData.lv)
            {
                return false;
            }
            return true;
        }
        if (taskId == "-1")
        {
            return false;
        }
        if (GlobalDataManager.roleTaskData.CheckSuccess(null))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检测是否有空格子可以开启(is 技能)
    /// </summary>
    /// <returns></returns>
    public static bool CheckCanUpSkill()
    {
        ///角色界面的等级限制
        if (!GotoUitl.checkUICondition(900, false))
        {
            return false;
        }
        ///技能的等级限制
        if (!GotoUitl.checkUICondition(1300, false))
        {
            return false;
        }
        // This counts the config slots whose level limit is strictly below the role level, then
        // compares that count with the slots already held.
        var rows = ConfigDataHelper.GetInstance().GetTable("SkillSlotTemplate").rowList;
        int num = 0;
        for (int i = 0; i < rows.Count; i++)
        {
            // Because the comparison is strict, limits of 1, 10 and 20 at level 15 count 2, while
            // at level 10 only 1 is counted.
            if (GlobalDataManager.roleData.lv > int.Parse(ConfigDataHelper.GetInstance().GetValue(rows[i], "角色等级限制")))
            {
                num++;
            }
        }
        if (num > GlobalDataManager.roleSkillData.skillSlotData.Count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 竞技场红点
    /// </summary>
    /// <returns></returns>
    public static bool CheckCompetitivePoint()
    {
        ///挑战竞技场的等级限制
        if (!GotoUitl.checkUICondition(2300, false))
        {
            return false;
        }
        // After the unlock check, the arena dot depends only on CanChallenge.
        if (GlobalDataManager.competitiveData.CanChallenge())
        {
            competitivePoint = true;
            return competitivePoint;
        }
        competitivePoint = false;
        return competitivePoint;
    }

    /// <summary>
    /// 神兽红点
    /// </summary>
    /// <returns></returns>
    public static bool CheckSsPoint()
    {
        // The || stops at the first true result, in the order Sqzy, Zf, Sj.
        if (CheckSqzyRedPoint()||CheckZfRedPoint()||CheckSjRedPoint())
        {
            ssPoint = true;
            return ssPoint;
        }
        ssPoint = false;
        return ssPoint;
    }

    /// <summary>
    /// 升品总红点
    /// </summary>
    /// <returns></returns>
    public static bool CheckSqzyRedPoint()
    {
        // This check has no unlock condition. Grids already at max are skipped, and a worn grid
        // with enough money and items lights the dot.
        var gridData = GlobalDataManager.packData.equipGrids;
        for (int i = 0; i < gridData.Count; i++)
        {
            if (gridData[i].CheckSqzyIsMax())
            {
                continue;
            }
            if (!gridData[i].IsNoDress && gridData[i].CheckSqzyMoneyIsEnough() && gridData[i].CheckSqzykItemIsEnough())
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 注灵
    /// </summary>
    /// <returns></returns>
    public static bool CheckZfRedPoint()
    {
        //神兽界面的等级限制
        if (!GotoUitl.checkUICondition(1100, false))
        {
            return false;
        }
        //注灵的等级限制
        if (!GotoUitl.checkUICondition(2200, false))
        {
            return false;
        }
        var gridData = GlobalDataManager.packData.equipGrids;
        for (int i = 0; i < gridData.Count; i++)
        {
            // Grids already at max are skipped, and any other grid with enough money and items
            // lights the dot.
            if (gridData[i].CheckZfIsMax())
            {
                continue;
            }
            if (gridData[i].CheckZfMomeyIsEnough() && gridData[i].ChecZfItemIsEnough())
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 神印
    /// </summary>
    /// <returns></returns>
    public static bool CheckSjRedPoint()
    {
        ///神兽界面的等级限制
        if (!GotoUitl.checkUICondition(1100, false))
        {
            return false;
        }
        ///神印界面的等级限制
        if (!GotoUitl.checkUICondition(2100, false))
        {
            return false;
        }
        var gridData = GlobalDataManager.packData.equipGrids;
        for (int i = 0; i < gridData.Count; i++)
        {
            // A grid lights the dot if it can either open or use a seal.
            if (gridData[i].CheckSjCanOpen() || gridData[i].CheckSjCanUse())
            {
                return true;
            }
        }
        return false;
    }
}
